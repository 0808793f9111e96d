/*
 * Edits the carts of one cart group, one cart at a time. On Load the collection for CartGroup is
 * fetched into _carts and listed, picking a list item copies that cart into the input fields, and
 * New adds an unsaved cart to the collection. Every input change calls ToggleButtons, which
 * enables Save, Cancel, New and Delete by comparing the fields with the values stored on _cart.
 * Save and Delete call Save on the whole collection, replace _carts with its result and rebind the
 * list. CartGroup must be set before Load, because that is the only point where the carts are
 * fetched.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Facility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.UserControls.Controls
{
    public partial class CartsControl : BaseControl
    {
        #region Constructors
        public CartsControl()
        {
            InitializeComponent();
            // _cart is still null here, so only New is enabled and the name box is disabled until
            // Load runs.
            ToggleButtons();
        }
        #endregion
        #region Fields
        /// <summary>
        /// The cart shown in the fields, or null when none is selected; it can be a new, unsaved
        /// cart already added to _carts.
        /// </summary>
        private Cart _cart;
        private CartGroup _cartGroup;
        /// <summary>
        /// Stays null when MainForm.CurrentInstance is null at Load.
        /// </summary>
        private Carts _carts;
        #endregion
        #region Properties
        /// <summary>
        /// Read at Load to choose which carts to fetch and in the cannot-be-saved messages; setting
        /// it after Load does not reload the list.
        /// </summary>
        public CartGroup CartGroup
        {
            get { return _cartGroup; }
            set { _cartGroup = value; }
        }
        #endregion

        #region Methods
        private void BindCartList()
        {
            // When no collection was loaded, null is passed on to FillObjectListBox.
            FillObjectListBox(_carts == null ? null : _carts.OrderBy(cart => cart.CartName), lbCart);
            lbCart.Sorted = true;
        }

        private void BindCart()
        {
            // With no cart the fields are not filled here; ToggleCartProperties below then blanks
            // and disables them.
            if (_cart != null)
            {
                tbCartName.Text = _cart.CartName;
                chkIsDefaultCart.Checked = _cart.IsDefault;
                tbMinRoomNumber.Text = _cart.MinRoomNumber;
                tbMaxRoomNumber.Text = _cart.MaxRoomNumber;
                edtCartExternalID.Text = _cart.ExternalId;
            }
            ToggleCartProperties();
        }

        private void AddCart()
        {
            // The cart joins the collection at once, so Cancel and picking another list item must
            // remove it if it is never saved.
            _cart = _carts.Add();
            tbCartName.Text = null;
            chkIsDefaultCart.Checked = false;
            tbMinRoomNumber.Text = null;
            tbMaxRoomNumber.Text = null;
            edtCartExternalID.Text = null;
            ToggleCartProperties();
        }

        /// <summary>
        /// Also blanks the fields when there is no cart, so values from the previous cart cannot
        /// stay visible.
        /// </summary>
        private void ToggleCartProperties()
        {
            if (_cart == null)
            {
                tbCartName.Enabled = false;
                tbCartName.Text = null;
                chkIsDefaultCart.Enabled = false;
                chkIsDefaultCart.Checked = false;
                tbMinRoomNumber.Enabled = false;
                tbMinRoomNumber.Text = null;
                tbMaxRoomNumber.Enabled = false;
                tbMaxRoomNumber.Text = null;
                edtCartExternalID.Enabled = false;
                edtCartExternalID.Text = null;
            }
            else
            {
                tbCartName.Enabled = true;
                chkIsDefaultCart.Enabled = true;
                tbMinRoomNumber.Enabled = true;
                tbMaxRoomNumber.Enabled = true;
                edtCartExternalID.Enabled = true;
            }
        }

        private void ToggleButtons()
        {
            if (_cart != null)
            {
                // The name must hold at least one non-blank character; "   " trims to length 0, so
                // Save stays disabled.
                Boolean nameValid =
                    (!string.IsNullOrEmpty(tbCartName.Text)) &&
                    (tbCartName.Text.Trim().Length > 0);
                // Null range and external ID values are compared as "", so a cart whose fields
                // were never set does not count as changed while its boxes are empty.
                Boolean cartChanged =
                    (_cart.CartName != tbCartName.Text) ||
                    _cart.IsDefault != chkIsDefaultCart.Checked ||
                    (_cart.MinRoomNumber ?? "") != tbMinRoomNumber.Text ||
                    (_cart.MaxRoomNumber ?? "") != tbMaxRoomNumber.Text ||
                    (_cart.ExternalId ?? "") != edtCartExternalID.Text;
                ecCart.SaveButtonEnable = nameValid && cartChanged;
                // New and Delete stay off while the cart is unsaved, and Cancel stays on for a new
                // cart so it can be discarded even when nothing was typed.
                ecCart.NewButtonEnable = !_cart.IsNew;
                ecCart.DeleteButtonEnable = !_cart.IsNew;
                ecCart.CancelButtonEnable = _cart.IsNew || cartChanged;
                tbCartName.Enabled = true;
            }
            else
            {
                ecCart.NewButtonEnable = true;
                ecCart.DeleteButtonEnable = false;
                ecCart.CancelButtonEnable = false;
                ecCart.SaveButtonEnable = false;
                tbCartName.Enabled = false;
            }
        }

        #endregion

        #region Events
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            AddCart();
            ToggleButtons();
            tbCartName.Focus();
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // The range is checked only when both bounds are filled; a positive result from
            // Cart.CompareRoomNumber rejects the save and leaves the cart open for editing.
            if (!string.IsNullOrEmpty(tbMinRoomNumber.Text) && !string.IsNullOrEmpty(tbMaxRoomNumber.Text))
            {
                if (Cart.CompareRoomNumber(tbMinRoomNumber.Text, tbMaxRoomNumber.Text) > 0)
                {
                    MessageBoxOK.ShowMessageBox("Invalid Room Numbers", "Min room number must precede max room number.", ParentForm);
                    return;
                }
            }

            // Only one cart may be the default: when this cart newly becomes default, the current
            // default is cleared first so both flags go into the same save. It is cleared only
            // after the room-range check above, so a rejected save leaves it untouched.
            if (chkIsDefaultCart.Checked && !_cart.IsDefault)
            {
                Cart defaultCart = _carts.FindDefaultCart();
                if (defaultCart != null)
                    defaultCart.IsDefault = false;
            }

            // The name is stored trimmed, so "  A1 " is saved as "A1".
            _cart.CartName = tbCartName.Text.Trim();
            _cart.IsDefault = chkIsDefaultCart.Checked;
            _cart.MinRoomNumber = tbMinRoomNumber.Text;
            _cart.MaxRoomNumber = tbMaxRoomNumber.Text;
            _cart.ExternalId = edtCartExternalID.Text;
            // ApplyEdit runs before IsSavable is read, so the check covers the values just copied
            // in.
            _carts.ApplyEdit();
            if (_carts.IsSavable)
            {
                // Save returns a new collection, which replaces _carts; the editor is then cleared
                // instead of keeping a cart from the collection that existed before the save.
                _carts = _carts.Save();
                BindCartList();

                _cart = null;
                ToggleButtons();
                ToggleCartProperties();
            }
            else
            {
                // The edits stay on the cart and the fields stay open, so the user can correct
                // them and retry.
                MessageBoxOK.ShowObjectCannotBeSaved(CartGroup.ToString() + " $(Cart) List", ParentForm);
            }
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            if (_cart != null)
            {
                //确认没有关联的、正在使用的cart
                if (_cart.ContainsActivePatients(MainForm.CurrentInstance.ALC.EnableAltMedCart))
                {
                    MessageBoxOK.ShowMessageBox("Cannot delete $(Cart)", "There are existing active patients attached to the $(Cart).", ParentForm, MessageBoxIcon.Error);
                    return;
                }

                // The cart is removed in memory before the savable check, and _cart is cleared
                // whether or not the save runs.
                _carts.Remove(_cart);
                if (_carts.IsSavable)
                {
                    _carts.ApplyEdit();
                    _carts = _carts.Save();
                    BindCartList();
                }
                else
                {
                    MessageBoxOK.ShowObjectCannotBeSaved(CartGroup.ToString() + " $(Cart) List", ParentForm);
                }
                _cart = null;
                ToggleCartProperties();
            }
            ToggleButtons();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // A new cart is removed from the collection before its edit is cancelled; the fields
            // then show the list selection, which may be null and leave them disabled.
            if (_cart.IsNew)
                _carts.Remove(_cart);

            _cart.CancelEdit();
            _cart = (Cart)lbCart.SelectedItem;
            BindCart();
            ToggleButtons();
        }

        private void lbCart_SelectedValueChanged(object sender, EventArgs e)
        {
            // With an empty list there is nothing to select, so the current cart is kept and only
            // the buttons are refreshed.
            if (lbCart.Items.Count > 0)
            {
                // An unsaved new cart is dropped when another cart is picked, as Cancel drops it.
                if (_cart != null && _cart.IsNew)
                    _carts.Remove(_cart);
                _cart = (Cart)lbCart.SelectedItem;
                BindCart();
                ToggleCartProperties();
            }

            ToggleButtons();
        }

        private void CartManagerControlLoad(object sender, EventArgs e)
        {
            // Without a MainForm instance _carts stays null and the list is filled empty.
            if (MainForm.CurrentInstance != null)
                _carts = MainForm.CurrentInstance.ALC.GetCarts(CartGroup);

            BindCartList();
            ToggleCartProperties();
            ToggleButtons();
        }

        /// <summary>
        /// This and the four handlers below it only refresh the button states, which compare every
        /// field with the stored cart values.
        /// </summary>
        private void CartNameTextBoxTextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void chkIsDefaultCart_CheckedChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void tbMinRoomNumber_TextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void tbMaxRoomNumber_TextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void edtCartExternalID_TextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }
        #endregion
   }
}
