using System;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls.Simple.ResponsibleParty
{
    /// <summary>
    /// Shows who gives a self-administered order (type and, for family, home health, hospice or
    /// other, a description) and lets the user change it in a ResponsiblePartyPopup.
    /// </summary>
    public class ResponsiblePartyControl : MultiSelectEntry
    {
        private ResponsiblePartyType? _type;
        private string _description;

        public event EventHandler ResponsiblePartyChanged;

        /// <summary>
        /// An old record may keep the former "Self, HH or Nurse" choice, which the popup then offers.
        /// </summary>
        public bool IsOldRecord { get; set; }

        public ResponsiblePartyType? Type
        {
            get { return _type; }
            set
            {
                _type = value;
                ShowSelection();
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                ShowSelection();
            }
        }

        public void ShowPopup()
        {
            var popup = new ResponsiblePartyPopup(IsOldRecord, _type ?? ResponsiblePartyType.Self, _description)
            {
                ParentControl = this,
                Title = "Given by",
                Width = Math.Max(Width, 260)
            };
            popup.OnSelectedItemChanged += OnPopupSelectedItemChanged;
            popup.Show();
        }

        protected override void OnPopup()
        {
            ShowPopup();
        }

        private void OnPopupSelectedItemChanged(object sender, ResponsiblePartyPopup.SelectedTypeEventArgs e)
        {
            _type = e.Type;
            _description = e.Description;
            ShowSelection();
            ResponsiblePartyChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// "Family: Jane Doe", or the type alone when there is no description.
        /// </summary>
        private void ShowSelection()
        {
            if (_type == null)
            {
                Text = string.Empty;
                return;
            }

            Text = string.IsNullOrWhiteSpace(_description)
                ? _type.Value.Description()
                : _type.Value.Description() + ": " + _description.Trim();
        }
    }
}
