/*
 * Generic editor base that binds one business item of type T to save, delete, cancel and new
 * buttons. At run-time load it calls OnInitControl and then subscribes to EditButtons, so a
 * subclass must have assigned EditButtons by then for the buttons to respond. Assigning EditItem
 * runs OnEditItem, recomputes button state from the offline flag and the optional Edit, Create and
 * Delete rights, and enables ItemEditControl according to CanEdit. Each button handler runs an
 * overridable before-hook that can cancel, then performs the item operation, and shows any
 * exception in ExceptionDialog while restoring the cursor.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Security;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    public abstract class EditItemBase<T> : Base where T : BusinessBase<T>
    {
        public EditItemBase()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Current item; change it only through EditItem so that button state and the edit control
        /// stay in step.
        /// </summary>
        private T _editItem;
        /// <summary>
        /// Optional display name; null falls back to the type name.
        /// </summary>
        private string _itemName;
        // allow the control to temporarily use a different alc for the purpose of the control
        private AssistedLivingCenter _alc;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsDesignMode)
            {
                // Runs before the button events are wired, so this is where a subclass can create
                // or assign EditButtons.
                OnInitControl();

                if (EditButtons != null)
                {
                    EditButtons.SaveButtonClicked += EditButtons_SaveButtonClicked;
                    EditButtons.DeleteButtonClicked += EditButtons_DeleteButtonClicked;
                    EditButtons.CancelButtonClicked += EditButtons_CancelButtonClicked;
                    EditButtons.NewButtonClicked += EditButtons_NewButtonClicked;
                }
            }
        }
        public abstract void OnEditItem();
        public abstract void OnInitControl();
        public abstract T CreateNewItem();

        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            // Button enablement depends on _offline, so it is recomputed whenever the offline
            // state changes.
            OnSetButtonState();
        }

        public T EditItem
        {
            get
            {
                return _editItem;
            }
            set
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Null is accepted and is how deletion clears the editor, so OnEditItem must
                    // cope with it.
                    _editItem = value;
                    OnEditItem();

                    OnSetButtonState();
                    if (ItemEditControl != null)
                    {
                        ItemEditControl.Enabled = this.CanEdit;
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }
        protected EditorControl EditButtons { get; set; }
        protected string ObjectName
        {
            get
            {
                // Used as the object name in the cannot-save message when validation fails.
                return _itemName ?? typeof(T).Name;
            }
            set
            {
                _itemName = value;
            }
        }
        protected Control ItemEditControl { get; set; }
        protected bool AllowEditOffline { get; set; }

        protected virtual void OnBeforeSaveItem(CancelEventArgs cancelArgs) { }
        protected virtual void OnAfterSaveItem() { }
        protected virtual void OnBeforeDeleteItem(System.ComponentModel.CancelEventArgs cancelArgs) { }
        protected virtual void OnAfterDeleteItem() { }
        protected virtual void OnBeforeNewItem(CancelEventArgs cancelArgs) { }
        protected virtual void OnBeforeCancelItem(CancelEventArgs cancelArgs) { }

        /// <summary>
        /// Offline blocks Save, New and Delete unless AllowEditOffline is set, and a missing right
        /// counts as denied. Delete also needs an item that is not new, while Cancel follows
        /// IsDirty alone, even offline. Example: offline, AllowEditOffline false, dirty item: only
        /// Cancel is enabled. With no item, only New can be enabled.
        /// </summary>
        public virtual void OnSetButtonState()
        {
            bool allowEditAnytime = !_offline || AllowEditOffline;
            if (EditItem == null)
            {
                if (EditButtons != null)
                {
                    EditButtons.SaveButtonEnable = false;
                    EditButtons.NewButtonEnable = allowEditAnytime && CanAddNew;
                    EditButtons.DeleteButtonEnable = false;
                    EditButtons.CancelButtonEnable = false;
                }
            }
            else
            {
                if (EditButtons != null)
                {
                    EditButtons.SaveButtonEnable = allowEditAnytime && CanEdit;
                    EditButtons.NewButtonEnable = allowEditAnytime && CanAddNew;
                    EditButtons.DeleteButtonEnable = allowEditAnytime && CanDelete && !EditItem.IsNew;
                    EditButtons.CancelButtonEnable = EditItem.IsDirty;
                }
            }
        }

        public AssistedLivingCenter CurrentALC
        {
            get
            {
                // Null restores the fallback to the current facility. Every set raises
                // OnAssistedLivingCenterChanged, even when the value is unchanged.
                return _alc ?? EnvironmentInfo.CurrentFacility;
            }    
            set
            {
                _alc = value;
                OnAssistedLivingCenterChanged();
            }
        }

        protected virtual void OnAssistedLivingCenterChanged() { }

        internal static bool IsAllowedAny(SecurityGroup group)
        {
            return UserIdentity.LoggedInUser.IsAllowedAny(group);
        }

        internal static bool IsAllowed(SecurityRight right)
        {
            return UserIdentity.LoggedInUser.IsAllowed(right);
        }

        /// <summary>
        /// A null right makes the matching Can property false.
        /// </summary>
        public SecurityRight? EditRight { get; protected set; }
        public SecurityRight? CreateRight { get; protected set; }
        public SecurityRight? DeleteRight { get; protected set; }

        public bool CanEdit { get { return IsAllowed(EditRight, false); } }
        public bool CanDelete { get { return IsAllowed(DeleteRight, false); } }
        public bool CanAddNew { get { return IsAllowed(CreateRight, false); } }

        /// <summary>
        /// An absent right returns defaultVal, which each caller here passes as false.
        /// </summary>
        private bool IsAllowed(SecurityRight? right, bool defaultVal)
        {
            if (!right.HasValue) return defaultVal;
            return IsAllowed(right.Value);
        }

        #region EditButtons events

        private void EditButtons_NewButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                CancelEventArgs cancelArgs = new CancelEventArgs(false);

                OnBeforeNewItem(cancelArgs);

                if (!cancelArgs.Cancel)
                {
                    // Assigned through the EditItem setter, so OnEditItem and the button state run
                    // for the new item.
                    EditItem = CreateNewItem();

                    OnSetButtonState();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void EditButtons_CancelButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                CancelEventArgs cancelArgs = new CancelEventArgs(false);

                OnBeforeCancelItem(cancelArgs);

                if (!cancelArgs.Cancel)
                {
                    // EditItem is not null-checked here; OnSetButtonState disables Cancel whenever
                    // there is no item.
                    EditItem.CancelEdit();

                    OnSetButtonState();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void EditButtons_DeleteButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                CancelEventArgs cancelArgs = new CancelEventArgs(false);

                OnBeforeDeleteItem(cancelArgs);

                if (!cancelArgs.Cancel)
                {
                    EditItem.Delete();
                    // The editor is cleared through the setter before the after-hook runs, so
                    // OnAfterDeleteItem sees EditItem as null.
                    EditItem = null;

                    OnSetButtonState();

                    OnAfterDeleteItem();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void EditButtons_SaveButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                CancelEventArgs cancelArgs = new CancelEventArgs(false);

                OnBeforeSaveItem(cancelArgs);

                if (!cancelArgs.Cancel)
                {
                    // ApplyEdit commits pending changes before validation. Invalid items are not
                    // saved, and their broken rules are listed instead.
                    EditItem.ApplyEdit();

                    if (EditItem.IsValid)
                    {
                        // Save returns the saved object, which replaces the current item so later
                        // edits apply to it; the assignment runs OnEditItem and the button state
                        // again.
                        EditItem = EditItem.Save();

                        OnAfterSaveItem();
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved(EditItem.BrokenRulesCollection, ObjectName, this.ParentForm);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "Base";
            this.Size = new System.Drawing.Size(224, 134);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
