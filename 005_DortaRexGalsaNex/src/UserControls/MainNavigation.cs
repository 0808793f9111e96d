/*
 * Builds a navigation screen of eleven Telerik buttons placed on the radPanel1 panel inherited
 * from BaseControl, and routes a click on the "Manage Residents" button to MainForm's
 * patient-management view. Of these buttons, only that one has a Click handler attached here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Forms;


namespace DortaRex.GalsaNex.UserControls
{
   public class MainNavigation : BaseControl
   {
      private IContainer components;
      private Telerik.WinControls.UI.RadButton manageResidentsButton;
      private Telerik.WinControls.UI.RadButton passMedsButton;
      private Telerik.WinControls.UI.RadButton messageCenterButton;
      private Telerik.WinControls.UI.RadButton administrativeOptionsButton;
      private Telerik.WinControls.UI.RadButton manageOrdersButton;
      private Telerik.WinControls.UI.RadButton cycleFillButton;
      private Telerik.WinControls.UI.RadButton shiftChange;
      private Telerik.WinControls.UI.RadButton destroyMedsButton;
      private Telerik.WinControls.UI.RadButton reportsButton;
      private Telerik.WinControls.UI.RadButton logOffButton;
      private Telerik.WinControls.UI.RadButton alertsButton;

      public MainNavigation()
      {
         InitializeComponent();
      }

      private void manageResidentsButton_Click(object sender, EventArgs e)
      {
         // This goes through the static MainForm.CurrentInstance, so a MainForm instance must
         // already be assigned there before the user clicks.
         MainForm.CurrentInstance.ShowPatientManagement();
      }

      protected override void Dispose(bool disposing)
      {
         // When disposing is false, the call comes from the finalizer path, so managed components
         // are left alone.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Layout is suspended and each button is wrapped in BeginInit/EndInit, so all sizes and
      /// positions are applied as one batch before the panel lays them out.
      /// </summary>
      private void InitializeComponent()
      {
         manageResidentsButton = new Telerik.WinControls.UI.RadButton();
         manageOrdersButton = new Telerik.WinControls.UI.RadButton();
         administrativeOptionsButton = new Telerik.WinControls.UI.RadButton();
         messageCenterButton = new Telerik.WinControls.UI.RadButton();
         passMedsButton = new Telerik.WinControls.UI.RadButton();
         alertsButton = new Telerik.WinControls.UI.RadButton();
         logOffButton = new Telerik.WinControls.UI.RadButton();
         reportsButton = new Telerik.WinControls.UI.RadButton();
         destroyMedsButton = new Telerik.WinControls.UI.RadButton();
         shiftChange = new Telerik.WinControls.UI.RadButton();
         cycleFillButton = new Telerik.WinControls.UI.RadButton();
         radPanel1.SuspendLayout();
         ((ISupportInitialize)manageResidentsButton).BeginInit();
         ((ISupportInitialize)manageOrdersButton).BeginInit();
         ((ISupportInitialize)administrativeOptionsButton).BeginInit();
         ((ISupportInitialize)messageCenterButton).BeginInit();
         ((ISupportInitialize)passMedsButton).BeginInit();
         ((ISupportInitialize)alertsButton).BeginInit();
         ((ISupportInitialize)logOffButton).BeginInit();
         ((ISupportInitialize)reportsButton).BeginInit();
         ((ISupportInitialize)destroyMedsButton).BeginInit();
         ((ISupportInitialize)shiftChange).BeginInit();
         ((ISupportInitialize)cycleFillButton).BeginInit();
         SuspendLayout();
         radPanel1.Controls.Add(cycleFillButton);
         radPanel1.Controls.Add(shiftChange);
         radPanel1.Controls.Add(destroyMedsButton);
         radPanel1.Controls.Add(reportsButton);
         radPanel1.Controls.Add(logOffButton);
         radPanel1.Controls.Add(alertsButton);
         radPanel1.Controls.Add(passMedsButton);
         radPanel1.Controls.Add(messageCenterButton);
         radPanel1.Controls.Add(administrativeOptionsButton);
         radPanel1.Controls.Add(manageOrdersButton);
         radPanel1.Controls.Add(manageResidentsButton);
         manageResidentsButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         manageResidentsButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         manageResidentsButton.Location = new System.Drawing.Point(74, 175);
         manageResidentsButton.Name = "manageResidentsButton";
         manageResidentsButton.Size = new System.Drawing.Size(192, 55);
         manageResidentsButton.TabIndex = 0;
         manageResidentsButton.Text = "Manage Residents";
         manageResidentsButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         manageResidentsButton.TextImageRelation = TextImageRelation.Overlay;
         manageResidentsButton.Click += new System.EventHandler(manageResidentsButton_Click);
         manageOrdersButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         manageOrdersButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         manageOrdersButton.Location = new System.Drawing.Point(74, 278);
         manageOrdersButton.Name = "manageOrdersButton";
         manageOrdersButton.Size = new System.Drawing.Size(192, 55);
         manageOrdersButton.TabIndex = 1;
         manageOrdersButton.Text = "Manage Orders";
         manageOrdersButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         manageOrdersButton.TextImageRelation = TextImageRelation.Overlay;
         administrativeOptionsButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         administrativeOptionsButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         administrativeOptionsButton.Location = new System.Drawing.Point(74, 376);
         administrativeOptionsButton.Name = "administrativeOptionsButton";
         administrativeOptionsButton.Size = new System.Drawing.Size(192, 55);
         administrativeOptionsButton.TabIndex = 2;
         administrativeOptionsButton.Text = "Administrative Options";
         administrativeOptionsButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         administrativeOptionsButton.TextImageRelation = TextImageRelation.Overlay;
         messageCenterButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         messageCenterButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         messageCenterButton.Location = new System.Drawing.Point(74, 473);
         messageCenterButton.Name = "messageCenterButton";
         messageCenterButton.Size = new System.Drawing.Size(192, 55);
         messageCenterButton.TabIndex = 3;
         messageCenterButton.Text = "Message Center";
         messageCenterButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         messageCenterButton.TextImageRelation = TextImageRelation.Overlay;
         passMedsButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         passMedsButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         passMedsButton.Location = new System.Drawing.Point(316, 229);
         passMedsButton.Name = "passMedsButton";
         passMedsButton.Size = new System.Drawing.Size(192, 142);
         passMedsButton.TabIndex = 4;
         passMedsButton.Text = "$(Pass Meds)";
         passMedsButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         passMedsButton.TextImageRelation = TextImageRelation.Overlay;
         alertsButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         alertsButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         alertsButton.Location = new System.Drawing.Point(316, 428);
         alertsButton.Name = "alertsButton";
         alertsButton.Size = new System.Drawing.Size(192, 55);
         alertsButton.TabIndex = 5;
         alertsButton.Text = "Alerts";
         alertsButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         alertsButton.TextImageRelation = TextImageRelation.Overlay;
         logOffButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         logOffButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         logOffButton.Location = new System.Drawing.Point(317, 509);
         logOffButton.Name = "logOffButton";
         logOffButton.Size = new System.Drawing.Size(192, 55);
         logOffButton.TabIndex = 6;
         logOffButton.Text = "Log Off";
         logOffButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         logOffButton.TextImageRelation = TextImageRelation.Overlay;
         reportsButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         reportsButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         reportsButton.Location = new System.Drawing.Point(567, 175);
         reportsButton.Name = "reportsButton";
         reportsButton.Size = new System.Drawing.Size(192, 55);
         reportsButton.TabIndex = 7;
         reportsButton.Text = "Reports";
         reportsButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         reportsButton.TextImageRelation = TextImageRelation.Overlay;
         destroyMedsButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         destroyMedsButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         destroyMedsButton.Location = new System.Drawing.Point(567, 278);
         destroyMedsButton.Name = "destroyMedsButton";
         destroyMedsButton.Size = new System.Drawing.Size(192, 55);
         destroyMedsButton.TabIndex = 8;
         destroyMedsButton.Text = "$(Med Disposition)";
         destroyMedsButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         destroyMedsButton.TextImageRelation = TextImageRelation.Overlay;
         shiftChange.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         shiftChange.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         shiftChange.Location = new System.Drawing.Point(567, 376);
         shiftChange.Name = "shiftChange";
         shiftChange.Size = new System.Drawing.Size(192, 55);
         shiftChange.TabIndex = 9;
         shiftChange.Text = "$(Shift Change)";
         shiftChange.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         shiftChange.TextImageRelation = TextImageRelation.Overlay;
         cycleFillButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
         cycleFillButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         cycleFillButton.Location = new System.Drawing.Point(567, 473);
         cycleFillButton.Name = "cycleFillButton";
         cycleFillButton.Size = new System.Drawing.Size(192, 55);
         cycleFillButton.TabIndex = 10;
         cycleFillButton.Text = "$(Cycle Fill)";
         cycleFillButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         cycleFillButton.TextImageRelation = TextImageRelation.Overlay;
         AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
         Name = "MainNavigation";
         radPanel1.ResumeLayout(false);
         radPanel1.PerformLayout();
         ((ISupportInitialize)manageResidentsButton).EndInit();
         ((ISupportInitialize)manageOrdersButton).EndInit();
         ((ISupportInitialize)administrativeOptionsButton).EndInit();
         ((ISupportInitialize)messageCenterButton).EndInit();
         ((ISupportInitialize)passMedsButton).EndInit();
         ((ISupportInitialize)alertsButton).EndInit();
         ((ISupportInitialize)logOffButton).EndInit();
         ((ISupportInitialize)reportsButton).EndInit();
         ((ISupportInitialize)destroyMedsButton).EndInit();
         ((ISupportInitialize)shiftChange).EndInit();
         ((ISupportInitialize)cycleFillButton).EndInit();
         ResumeLayout(false);
      }
   }
}
