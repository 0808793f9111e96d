/*
 * ShowDialog loads the schedule into the settings control and keeps it for btnOK_Click. There the
 * control validates its settings against that schedule and, only when they are valid, applies them
 * and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// A schedule's additional settings (how many days early it shows and may be completed on the
    /// med pass); OK writes them to the schedule when they are valid.
    /// </summary>
    public class AdditionalScheduleSettingsDialog : SkinnedFormBase
    {
        private TreatmentSchedule _schedule;
        private AdditionalScheduleSettingsControl settingsControl;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AdditionalScheduleSettingsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Use this overload: the plain ShowDialog leaves _schedule unset and the control
        /// uninitialised.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, TreatmentSchedule schedule)
        {
            _schedule = schedule;
            settingsControl.InitBySchedule(schedule);
            return ShowDialog(parentForm);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Invalid settings return with DialogResult unset, so the dialog stays open and the
            // schedule is left unchanged.
            if (!settingsControl.IsSettingsValidForSchedule(_schedule))
            {
                return;
            }
            settingsControl.ApplySettingsToSchedule(_schedule);
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.settingsControl = new DortaRex.GalsaNex.Controls.Simple.AdditionalScheduleSettingsControl();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsControl
            // 
            this.settingsControl.Location = new System.Drawing.Point(4, 4);
            this.settingsControl.Name = "settingsControl";
            this.settingsControl.Size = new System.Drawing.Size(380, 200);
            this.settingsControl.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(228, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(309, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.settingsControl);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AdditionalScheduleSettingsDialog
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Additional Schedule Settings";
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "AdditionalScheduleSettingsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
