/*
 * Gates parts of the UI by the edition's feature list. Each AddControl overload acts only when
 * EnvironmentInfo.FeatureList does not support the feature. It then marks the element with the pro
 * image or a tooltip, usually disables it, and may hide or remove it. CheckFeature performs the
 * same test on demand and shows an upgrade message. The shared ttInfo tooltip is created inside
 * components in InitializeComponent and is disposed with them. Disabled controls are held disabled
 * by ctl_EnabledChanged, which sets Enabled back to false whenever it changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.Util
{
    public class FeatureGUI : Component
    {
        private IContainer components;
        private ToolTip ttInfo;

        public FeatureGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Check if feature is available and display message if not
        /// </summary>
        /// <param name="feature">Feature</param>
        /// <returns>False if feature not available</returns>
        public bool CheckFeature(FeatureItemEnum feature, Form parentForm)
        {
            // The message is shown before false is returned; callers are expected to stop the
            // action on false.
            if (!EnvironmentInfo.FeatureList.IsSupported(feature))
            {
                MessageBoxOK.ShowMessageBox("Upgrade Required", "This feature is not available in this version of GalsaNex." + Environment.NewLine + Environment.NewLine +  "You can take advantage of this feature by upgrading GalsaNex Pro", parentForm);
                return false;
            }
            return true;
        }

        public FeatureGUI(IContainer container)
        {
            // Adding this component to the container means disposing the container also disposes
            // this component and its tooltip.
            container.Add(this);
            InitializeComponent();
        }

        public void AddControl(Control ctl, FeatureItemEnum feature, bool hideControl = false)
        {
            if (!EnvironmentInfo.FeatureList.IsSupported(feature))
            {
                // The Paint handler overlays the pro image on every repaint of the control.
                ctl.Paint += ctl_Paint;
                // The handler is attached before Enabled is set to false. The resulting
                // EnabledChanged call sets false again, which is no change and raises nothing
                // further.
                ctl.EnabledChanged += ctl_EnabledChanged;
                this.ttInfo.SetToolTip(ctl, "Available in GalsaNex Pro");
                ctl.Enabled = false;
                // Visibility here follows the hideControl argument, not the
                // HideUnsupportedFeatures setting used by the other overloads.
                ctl.Visible = !hideControl;
            }
        }

        /// <summary>
        /// Any attempt to re-enable is undone: setting Enabled to true raises EnabledChanged, and
        /// this handler sets it back to false.
        /// </summary>
        void ctl_EnabledChanged(object sender, EventArgs e)
        {
            ((Control)sender).Enabled = false;
        }

        public void AddControl(RadMenuItem menu, FeatureItemEnum feature)
        {
            if (!EnvironmentInfo.FeatureList.IsSupported(feature))
            {
                // Menu items are only marked and optionally collapsed; they are not disabled.
                menu.Image = Resources.pro_feature_short;
                menu.ToolTipText = "Available in GalsaNex Pro";
                if (EnvironmentInfo.FeatureList.HideUnsupportedFeatures)
                {
                    menu.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                }
            }
        }

        public void AddControl(RadPageViewPage tab, FeatureItemEnum feature)
        {
            if (!EnvironmentInfo.FeatureList.IsSupported(feature))
            {
                tab.ImageAlignment = ContentAlignment.TopRight;
                tab.TextImageRelation = TextImageRelation.TextBeforeImage;
                tab.Image = Resources.pro_feature_short;
                tab.ToolTipText = "Available in GalsaNex Pro";

                // Each direct child of the page is disabled and locked by ctl_EnabledChanged; the
                // page itself stays selectable unless removed below.
                foreach (Control ctl in tab.Controls)
                {
                    ctl.Enabled = false;
                    ctl.EnabledChanged += ctl_EnabledChanged;
                }

                if (EnvironmentInfo.FeatureList.HideUnsupportedFeatures)
                {
                    // A page without an owner cannot be removed, so it stays in place even when
                    // hiding is requested.
                    if (tab.Owner != null)
                    {
                        tab.Owner.Pages.Remove(tab);
                    }
                }
            }
        }

        public void AddControl(GroupBox grpCtl, FeatureItemEnum feature)
        {
            if (!EnvironmentInfo.FeatureList.IsSupported(feature))
            {
                grpCtl.Paint += new PaintEventHandler(grpCtl_Paint);
                grpCtl.EnabledChanged += new EventHandler(ctl_EnabledChanged);
                this.ttInfo.SetToolTip(grpCtl, "Available in GalsaNex Pro");
                grpCtl.Enabled = false;
                if (EnvironmentInfo.FeatureList.HideUnsupportedFeatures)
                {
                    grpCtl.Visible = false;
                }
            }
        }

        void ctl_Paint(object sender, PaintEventArgs e)
        {
            Control ctl = (Control)sender;
            // The 30x16 image sits 32 pixels from the right edge and 2 from the top; a 200-wide
            // control draws it at x 168.
            var pt = new Point(ctl.Width - 32, 2);
            e.Graphics.DrawImage(Resources.pro_feature_short, new Rectangle(pt, new Size(30, 16)));
        }

        void grpCtl_Paint(object sender, PaintEventArgs e)
        {
            GroupBox ctl = (GroupBox)sender;
            // The image is placed just after the caption: a caption measuring 80 wide puts it at x
            // 86. A y of -1 lays it over the top border line.
            int lblWidth = (int)e.Graphics.MeasureString(ctl.Text, ctl.Font).Width + 6;
            var pt = new Point(lblWidth, -1);
            e.Graphics.DrawImage(Resources.pro_feature_short, new Rectangle(pt, new Size(30, 16)));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds ttInfo, so the tooltip is disposed here.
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
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
        }
        #endregion
    }

}
