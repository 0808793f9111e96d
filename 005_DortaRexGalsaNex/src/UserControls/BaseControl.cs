/*
 * Serves as a base for the application's user controls. At construction it records whether it runs
 * in the designer. On Load, outside design mode, it syncs offline state with OfflineMonitor,
 * subscribes to connection changes and localizes itself. Connection events are marshalled onto the
 * UI thread before SetOfflineState, which subclasses override, is called. Static helpers forward
 * permission checks to the logged-in user, and others fill list boxes or dispose child controls.
 * Dispose detaches from the static monitor event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using ListBox=System.Windows.Forms.ListBox;

namespace DortaRex.GalsaNex.UserControls
{
    public class BaseControl : UserControl
    {
        /// <summary>
        /// Last value passed to SetOfflineState; true means offline, and subclasses read it.
        /// </summary>
        protected bool _offline;

        public BaseControl()
        {
            InitializeComponent();
            // DesignMode is not yet reliable inside a constructor because the site is not
            // assigned, so the license context is checked instead.
            IsInDesign = LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime;
            Load += BaseControlLoad;
        }

        internal static bool IsAllowedAny(SecurityGroup group)
        {
            return UserIdentity.LoggedInUser.IsAllowedAny(group);
        }

        internal static bool IsAllowed(SecurityRight right)
        {
            return UserIdentity.LoggedInUser.IsAllowed(right);
        }

        internal static bool IsAllowed(SecurityRight right, PatientInfo patient)
        {
            return UserIdentity.LoggedInUser.IsAllowed(right, patient);
        }

        protected virtual string ScannedBarCode
        {
            // The base ignores the value; subclasses override the setter to receive a scan.
            set { }
        }

        public bool IsInDesign { get; }

        private void BaseControlLoad(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                if (OfflineMonitor.OfflineEnabled)
                {
                    SetOfflineState(OfflineMonitor.CurrentlyOffline);
                    OfflineMonitor.ConnectionStateChanged += OfflineMonitorConnectionStateChanged;
                }
                Base.LocalizeControl(this);
            }
        }

        private void OfflineMonitorConnectionStateChanged(OfflineMonitor sender, bool connected)
        {
            // The monitor may raise this from another thread, so the call is re-posted to the UI
            // thread and this pass returns without acting.
            if (InvokeRequired)
            {
                BeginInvoke(new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitorConnectionStateChanged), sender, connected);
                return;
            }
            if (OfflineMonitor.OfflineEnabled)
            {
                // A restored connection (connected true) clears the offline state, and a lost one
                // sets it.
                SetOfflineState(!connected);
            }
        }

        protected void FillObjectListBox<T>(IEnumerable<T> items, ListBox listBox)
        {
            listBox.Items.Clear();
            if (items != null)
            {
                foreach (T o in items)
                {
                    listBox.Items.Add(o);
                }
            }
        }

        protected static void ClearChildControls(Control parentControl)
        {
            // The children are copied first because Clear only detaches them; the array keeps the
            // references so each can still be disposed afterwards.
            Control[] tempControls = new Control[parentControl.Controls.Count];
            parentControl.Controls.CopyTo(tempControls, 0);
            parentControl.Controls.Clear();
            foreach (Control t in tempControls)
            {
                t.Dispose();
            }
        }

        protected static void RemoveControl(Control ctl)
        {
            // Parent must be set, or this line throws.
            ctl.Parent.Controls.Remove(ctl);
            ctl.Dispose();
        }

        public virtual void SetOfflineState(bool offline)
        {
            _offline = offline;
        }


        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the static event stops referencing this
            // control; removing a handler that was never added has no effect.
            OfflineMonitor.ConnectionStateChanged -= OfflineMonitorConnectionStateChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radPanel1 = new System.Windows.Forms.Panel();
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.Color.White;
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.radPanel1.Size = new System.Drawing.Size(333, 265);
            this.radPanel1.TabIndex = 0;
            // 
            // BaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radPanel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "BaseControl";
            this.Size = new System.Drawing.Size(333, 265);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Docked fill panel that derived controls put their content into.
        /// </summary>
        protected System.Windows.Forms.Panel radPanel1;
        private DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
        private IContainer components;
        #endregion
    }
}
