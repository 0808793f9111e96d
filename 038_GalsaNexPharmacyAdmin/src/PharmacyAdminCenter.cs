/*
 * Builds the pharmacy admin home screen, a grid of buttons that hand navigation to the running
 * AdminForm instance. The constructor shows the current pharmacy's logo and enables buttons from
 * the logged-in user's rights. Each click handler sets a wait cursor, calls one AdminForm method
 * and reports any failure in an exception dialog. SynchronizeReportsMenu copies an existing
 * Reports menu onto the drop-down button. Each copied leaf keeps the source item in its Tag, so a
 * click on the copy is replayed on the original.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls;
using Telerik.WinControls.UI;

using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNexPharmacyAdmin
{
    public partial class PharmacyAdminCenter : Base
    {
        #region Constructor
        public PharmacyAdminCenter()
        {
            InitializeComponent();
            OrganizationBase currentPharmacy = EnvironmentInfo.CurrentPharmacy;

            // The logo is replaced only when both the pharmacy and its logo exist; otherwise the
            // picture box keeps no image.
            if (currentPharmacy != null)
            {
                if (currentPharmacy.CompanyLogo != null)
                {
                    this.picPharmacyLogo.Image = currentPharmacy.CompanyLogo;
                }
            }

            ///////////////////////////////////
            // ACL

            // New Home Screen Button for Dashboard
            this.btnDashboard.Enabled = UserIdentity.LoggedInUser.IsAllowed(GalsaNex.Security.SecurityRight.ViewPharmacyDashboard);

            // Only the Dashboard and Interface buttons are gated on a right here; the Pharmacy and
            // Facilities buttons stay enabled for every user.
            this.btnInterface.Enabled = UserIdentity.LoggedInUser.IsAllowed(GalsaNex.Security.SecurityRight.SetupInterface);
        }
        #endregion

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Localization runs after base.OnLoad, once the control is about to be shown rather
            // than in the constructor.
            this.LocalizeControl();
        }


        private void FacilitiesButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The navigation call runs on the UI thread, so the wait cursor stays until it
                // returns; the finally block restores it even when an exception is shown.
                this.Cursor = Cursors.WaitCursor;
                AdminForm.CurrentInstance.ShowALCAdmin();
            }
            catch (Exception ex)
            {
                // Errors are shown with the parent form as the dialog owner instead of reaching
                // the application-wide handler.
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void PharmacyConfigButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                AdminForm.CurrentInstance.ShowPharmacyAdmin();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        private void DataUpdateButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                AdminForm.CurrentInstance.ShowInterface();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void OnDashboardClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                AdminForm.CurrentInstance.ShowDashboard();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the other handlers there is no catch here, so an exception from Close goes to the
        /// application's thread exception handler after the cursor is reset.
        /// </summary>
        private void lblLogOut_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                AdminForm.CurrentInstance.Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Generate ReportsMenu By Syncing With MAW
        /// <summary>
        /// Called by AdminForm, after reporting engine is loaded
        /// </summary>
        public void SynchronizeReportsMenu(RadItemOwnerCollection menuCol)
        {
            // Items are appended without clearing the button's list first, so a second call adds a
            // second copy of the menu.
            this.SynchrnizeChildMenu(menuCol, this.btnReportsDropDown.Items);
        }

        /// <summary>
        /// Called recursively to iterate through the Reports menu structure, and replicate it on the smart button
        /// </summary>
        private void SynchrnizeChildMenu(IEnumerable<RadItem> menuCol, RadItemOwnerCollection items)
        {
            // The foreach casts every entry to RadMenuItemBase, so any other item type throws;
            // entries that are neither RadMenuItem nor separator are skipped.
            foreach (RadMenuItemBase item in menuCol)
            {
                if (item is RadMenuItem)
                {
                    RadMenuItem baseMenu = (RadMenuItem)item;
                    // Only two levels are copied: a top item with children becomes a parent, and
                    // each child becomes a leaf even if it has children of its own.
                    if (baseMenu.Items.Count > 0)
                    {
                        // Parents are created with handleEvents false, so they get no Tag and no
                        // click handler and act only as containers.
                        RadMenuItem dropDownMenu = this.CreateNewChildMenu(baseMenu, false);
                        items.Add(dropDownMenu);

                        foreach (RadItem child in baseMenu.Items)
                        {
                            RadMenuItemBase childMenu = (RadMenuItemBase)child;
                            if (childMenu is RadMenuSeparatorItem)
                            {
                                dropDownMenu.Items.Add(new RadMenuSeparatorItem());
                            }
                            else
                            {
                                // Every non-separator child is cast to RadMenuItem, so another
                                // RadMenuItemBase type here would throw.
                                dropDownMenu.Items.Add(this.CreateNewChildMenu((RadMenuItem)childMenu, true));
                            }
                        }
                    }
                    else
                    {
                        // A top item with no children becomes a clickable leaf directly on the
                        // button.
                        RadMenuItem note = this.CreateNewChildMenu(baseMenu, true);

                        items.Add(note);
                    }
                }
                else if (item is RadMenuSeparatorItem)
                {
                    items.Add(new RadMenuSeparatorItem());
                }

            }
        }

        /// <summary>
        /// Used when syncing MAW menu structure with Smart menu structure. This creates a new RadMenuItem which replicates 
        /// the MAW menu. 
        /// NOTE: when creativng the dropdown items, handleEvents will be false (since they are parent (not leafs)). 
        ///        We must also avoid handling nested drop downs (for now) as there are some glitches
        ///        
        /// Also - see MAWCustomActivityInvoker.cs for comparison.....
        /// </summary>
        private RadMenuItem CreateNewChildMenu(RadMenuItem baseMenu, bool handleEvents)
        {
            // Text, description, tooltip, visibility and enabled state are read once here; later
            // changes to the source item do not reach the copy.
            RadMenuItem newChild = new RadMenuItem
            {
                BorderThickness = new Padding(1),
                Class = "RadMenuItem",
                DescriptionText = baseMenu.DescriptionText,
                IsMainMenuItem = false,
                Text = baseMenu.Text,
                TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText,
                ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off,
                Visibility = baseMenu.Visibility,
                ToolTipText = baseMenu.ToolTipText,
                Enabled = baseMenu.Enabled
            };

            if (handleEvents)
            {
                // The Tag keeps the source item for ChildMenu_Click, which needs it to replay the
                // click.
                newChild.Tag = baseMenu;
                newChild.Click += new EventHandler(this.ChildMenu_Click);
            }

            return newChild;
        }

        /// <summary>
        /// Invokes Click method for the appropriate report.
        /// </summary>
        private void ChildMenu_Click(object sender, EventArgs e)
        {
            // Only leaves created with handleEvents true are wired here, so the Tag always holds
            // the source RadMenuItem.
            RadMenuItem childMenu = (RadMenuItem)sender;
            RadMenuItem reportMenu = (RadMenuItem)childMenu.Tag;
            // PerformClick raises the source item's Click event, so whatever handlers it has do
            // the work instead of this control.
            reportMenu.PerformClick();      // calls method MAWCusomActivityInvoker
        }

        #endregion
    }
}
