/*
 * Lets the user choose roles for a facility from a popup and keeps them in RoleList as a
 * comma-joined string of role keys, while the control's text shows the matching role titles.
 * ShowPopup fills a MultiSelectPopup from the facility's roles with the current keys preselected.
 * Its ItemsSelected callback writes RoleList back and raises UserRolesChanged if the string
 * changed. The facility is the current one from EnvironmentInfo unless CurrentALC is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Simple {
    /// <summary>
    /// Represents a User control that displays a list of user roles based on the current facility.
    /// The new value will be heldin a comma deliminated string
    /// </summary>
    public class UserRolesControl : MultiSelectEntry {
        /// <summary>
        /// Starts with an empty handler, so it is never null when raised.
        /// </summary>
        public event EventHandler UserRolesChanged = delegate { };

        AssistedLivingCenter _currentAlc;
        string _roleList;
        private System.ComponentModel.IContainer components;

        public UserRolesControl() {
            InitializeComponent();
        }

        public AssistedLivingCenter CurrentALC {
            get {
                return _currentAlc ?? EnvironmentInfo.CurrentFacility;
            }
            set {
                _currentAlc = value;
            }
        }

        [Bindable(true)]
        public string RoleList {
            get {
                return _roleList;
            }
            set {
                // An equal value skips the work. Otherwise each key is shown as the title of the
                // role whose Role matches it, or as the key itself if none does. Example: "A,B"
                // where only A has the title "Admin" shows "Admin,B".
                if (_roleList != value) {
                    _roleList = value;
                    // need to set the text to the selected items from the list
                    List<string> roles = new List<string>();
                    List<RoleInfo> availRoles = new List<RoleInfo>(this.AllRoles);
                    foreach (string roleId in this.SelectedRoles) {
                        RoleInfo role = availRoles.Find(delegate(RoleInfo x) { return x.Role == roleId; });
                        roles.Add(role != null ? role.Title : roleId);
                    }
                    this.Text = string.Join(",", roles.ToArray());
                }
            }
        }

        /// <summary>
        /// A fresh array on each call, from the data cache for CurrentALC, or an empty one when
        /// there is no facility.
        /// </summary>
        private RoleInfo[] AllRoles {
            get {
                if (CurrentALC != null) {
                    return new List<RoleInfo>(DataCache.GetALCRoles(CurrentALC)).ToArray();
                }
                else {
                    return new RoleInfo[0];
                }
            }
        }
        private string[] SelectedRoles {
            get {
                // null is treated as an empty string, which splits into one empty key rather than
                // none.
                return (_roleList ?? "").Split(',');
            }
        }

        private void OnUserRolesClick(object sender, EventArgs e) {
            this.ShowPopup();
        }
        /// <summary>
        /// The base class's popup request opens the same role picker.
        /// </summary>
        protected override void OnPopup() {
            this.ShowPopup();
        }

        public void ShowPopup() {
            // Each call builds a new popup holding the full role list with the current keys
            // preselected.
            MultiSelectPopup popup = new MultiSelectPopup() { ParentControl = this };
            popup.AllItems = AllRoles;
            popup.SelectedKeys = this.SelectedRoles;
            popup.Title = "Select Roles";
            popup.ItemsSelected += new MultiSelectPopup.ItemsSelectedEventHandler(popup_ItemsSelected);
            popup.Show();
        }

        private void popup_ItemsSelected(MultiSelectPopup sender, ref bool cancel) {
            string before = this.RoleList;
            // An empty selection stores null rather than an empty string.
            this.RoleList = (sender.SelectedKeys.Length != 0) ? string.Join(",", sender.SelectedKeys) : null;
            // The event fires only when the stored string actually changed.
            if (this.UserRolesChanged != null && before != this.RoleList) {
                this.UserRolesChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // UserRolesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserRolesControl";
            this.Size = new System.Drawing.Size(252, 22);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
