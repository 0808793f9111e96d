using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Utilities;
using System.Collections;
using System.Configuration;
using DortaRex.GalsaNex.Controls;
using localization = DortaRex.GalsaNex.Controls.Localization;


namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// Displays a dialog form for a Configuration
    /// </summary>
    public partial class ConfigDialog : SkinnedFormBase
    {
        #region Member Variables
        /// <summary>
        /// When true, the lists offer an all-carts entry and OK never blocks on an empty selection.
        /// </summary>
        private readonly bool _useAllCartsValue;
        private readonly bool _displayMedCartsOnly;
        private Guid? _selectedMedCartGuid;
        private Guid? _selectedTreatmentCartGuid;
        private Guid? _selectedADLCartGuid;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a new instance of the ConfigDialog form
        /// </summary>
        public ConfigDialog(bool useAllCartsValue, bool showOnlyMedCarts, Guid? selectedMedCartGuid, Guid? selectedTreatmentCartGuid, Guid? selectedADLCartGuid)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Cancel's result is set in its handler (Mono's dialog closes as soon as a button's result is set, before the handler runs).
            btnCancel.DialogResult = DialogResult.None;
            _useAllCartsValue = useAllCartsValue;
            _displayMedCartsOnly = showOnlyMedCarts;
            _selectedMedCartGuid = selectedMedCartGuid;
            _selectedTreatmentCartGuid = selectedTreatmentCartGuid;
            _selectedADLCartGuid = selectedADLCartGuid;
            //
            // Perform additional initialization
            //
            Initialize();
        }
        #endregion

        #region Properties
        public Guid? SelectedMedCartGuid
        {
            get { return _selectedMedCartGuid; }
        }


        public Guid? SelectedTreatmentCartGuid
        {
            get { return _selectedTreatmentCartGuid; }
        }


        public Guid? SelectedADLCartGuid
        {
            get { return _selectedADLCartGuid; }
        }

        #endregion

        #region OnClick handlers
        private void OKButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                //
                // Validate the selected cart before closing the form
                //
                _selectedMedCartGuid = (Guid?)cbMedCart.SelectedValue;
                // The treatment and ADL values are read only when their setting is on and their list
                // is shown, so a disabled or hidden list keeps the Guid passed to the constructor.
                if (MainForm.CurrentInstance.ALC.SepTreatmentCart && !_displayMedCartsOnly)
                {
                    // Skipped when the panel is hidden because only med carts were requested,
                    // since the never-bound list has no selection of its own.
                    _selectedTreatmentCartGuid = (Guid?)cbTreatmentCart.SelectedValue;
                }
                if (MainForm.CurrentInstance.ALC.ADLCartsEnabled && !_displayMedCartsOnly)
                {
                    _selectedADLCartGuid = (Guid?)cbADLCart.SelectedValue;
                }
                //
                // If the "All Carts" option is enabled - we know for sure we have a valid cart.
                // However - if the all carts option is disabled - we have to ensure a cart was specifically selected.
                //
                if (!_useAllCartsValue)
                {
                    // Only blocks when every shown list is still on Guid.Empty; a disabled
                    // treatment or ADL list counts as empty, so one real cart in any enabled list
                    // is enough to close.
                    if ((_selectedMedCartGuid == Guid.Empty) && 
                        (!MainForm.CurrentInstance.ALC.SepTreatmentCart || _displayMedCartsOnly || (_selectedTreatmentCartGuid == Guid.Empty)) && 
                        (!MainForm.CurrentInstance.ALC.ADLCartsEnabled || _displayMedCartsOnly || (_selectedADLCartGuid == Guid.Empty)))
                    {
                        MessageBoxOK.ShowMessageBox("Invalid $(Cart) selected", "You must select a valid $(Cart) before you are able to perform a $(Med Pass).", this, MessageBoxIcon.Warning);
                        // Returning before the result is set keeps the dialog open.
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Set here, not on the OK button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            //
            // If the current user preferences does not have a valid selected cart guid - prompt the user to
            // confirm they want to leave the form without making a cart selection.
            //
            if ((AppUserPreferences.CartGuid == Guid.Empty) && (MessageBoxOKCancel.ShowMessageBox("No $(Cart) selected", "You must select a valid $(Cart) before you are able to perform a $(Med Pass).\r\nAre you sure you want to continue without selecting a $(Cart)?", this, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Warning) == DialogResult.No))
            {
                // Answering No keeps the dialog open; with a saved cart no prompt is shown.
                return;
            }
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            InitializeCartsList(bsMedCarts, cbMedCart, _useAllCartsValue, CartGroup.Med, _selectedMedCartGuid);
            // Hidden lists are never bound, so their combo boxes stay empty unless shown here.
            if (MainForm.CurrentInstance.ALC.SepTreatmentCart && !_displayMedCartsOnly)
            {
                pnlTreatmentCart.Visible = true;
                InitializeCartsList(bsTreatmentCarts, cbTreatmentCart, _useAllCartsValue, CartGroup.Treatment, _selectedTreatmentCartGuid);

            }
            if(MainForm.CurrentInstance.ALC.ADLCartsEnabled && !_displayMedCartsOnly)
            {
                pnlADLCart.Visible = true;
                InitializeCartsList(bsADLCart, cbADLCart, _useAllCartsValue, CartGroup.ADL, _selectedADLCartGuid);
            }

        }

        /// <summary>
        /// Binds one cart group to a combo box and preselects the cart whose Guid equals
        /// selectedCartGuid.
        /// </summary>
        private static void InitializeCartsList(BindingSource bs, ComboBox cb, bool useAllCartsValue, CartGroup group, Guid? selectedCartGuid)
        {

            // With useAllCartsValue set, the list is built with the glossary "All $(Carts)" text
            // as an extra entry, which the OK check treats as a valid choice.
            IEnumerable<CartInfoView> carts = CartInfoView.ConvertFromModel2View((IEnumerable<CartInfo>)DataCache.GetCartList(MainForm.CurrentInstance.ALC, group), useAllCartsValue, GalsaNex.Controls.Localization.Glossary.ApplyGlossary("All $(Carts)"));
            bs.DataSource = carts;

            // A null or unmatched Guid selects nothing here, leaving the combo box on whatever
            // binding chose first; with duplicate Guids the last match wins.
            foreach (CartInfoView cart in carts)
            {
                if (cart.CartGuid == selectedCartGuid)
                    cb.SelectedItem = cart;
            }
        }
        #endregion

    }
}
