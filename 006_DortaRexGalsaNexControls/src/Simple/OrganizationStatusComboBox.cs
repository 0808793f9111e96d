/*
 * Offers the names of the OrganizationStatus enum as fixed choices and exposes the pick as an enum
 * through SelectedStatus for data binding. The list is filled once, lazily, the first time the
 * control's Enabled or Visible state changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class OrganizationStatusComboBox : ComboBox
    {
        private bool _initialized;

        public OrganizationStatusComboBox()
        {
            InitializeComponent();
        }
		public void Init()
		{
			if (_initialized == false)
			{
				_initialized = true;
				// A string selected before filling is saved and selected again after the list is
				// replaced with the enum names.
				var cursel = this.SelectedItem as string;
				this.Items.Clear();
				this.Items.AddRange(Enum.GetNames(typeof(OrganizationStatus)));
				if (!string.IsNullOrEmpty(cursel))
					this.SelectedItem = cursel;
			}
		}
        public void Reset()
        { }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Init();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            Init() ;
        }

        // Mono's ComboBox in DropDownList style raises no TextChanged as an item is picked, so a binding of its Text
        // never wrote the pick.
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnTextChanged(e);
        }
        [Bindable(true)]
        public OrganizationStatus SelectedStatus
        {
            get
            {
                // No selection, as before Init has filled the list, reads as Active. Otherwise the
                // item text is parsed as an enum name, ignoring case.
                if (string.IsNullOrEmpty(this.SelectedItem as string))
                    return OrganizationStatus.Active;// default to active
                else
                    return (OrganizationStatus)Enum.Parse(typeof(OrganizationStatus), this.SelectedItem as string, true);
            }
            set
            {
                this.SelectedItem = value.ToString();
            }
        }
    }
}
