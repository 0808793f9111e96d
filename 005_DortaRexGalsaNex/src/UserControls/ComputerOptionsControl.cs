/*
 * Shows six checkboxes tied to this computer's preferences in AppUserPreferences. The constructor
 * places them, adds them to radPanel1 with a title and a Save button, and then loads each box from
 * its preference. Save first compares the offline and upload cache boxes with the stored values to
 * decide whether a restart is needed, then writes all six back and confirms with a message box.
 * The preferences are read only when the control is built, so a change made elsewhere later does
 * not show here until a new control is created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// The options of this computer (kept in its user preferences, not the facility's): how the
    /// window opens, offline mode (RalteNix), the upload cache, Emergency MAR downloads, a single
    /// running copy and showing alerts by themselves. Save stores them; offline mode and the upload
    /// cache take effect at the next start.
    /// </summary>
    public class ComputerOptionsControl : BaseControl
    {
        private readonly CheckBox chkMaximize = new CheckBox { Text = "Open the window maximized", AutoSize = true };
        private readonly CheckBox chkOffline = new CheckBox { Text = "Enable RalteNix (work offline when the network fails)", AutoSize = true };
        private readonly CheckBox chkUploadCache = new CheckBox { Text = "Keep an upload cache", AutoSize = true };
        private readonly CheckBox chkEmergencyMARs = new CheckBox { Text = "Download Emergency MARs", AutoSize = true };
        private readonly CheckBox chkSingleInstance = new CheckBox { Text = "Allow only one running copy of the program", AutoSize = true };
        private readonly CheckBox chkAutoShowAlerts = new CheckBox { Text = "Show alerts when they come due", AutoSize = true };

        public ComputerOptionsControl()
        {
            var checkBoxes = new[] { chkMaximize, chkOffline, chkUploadCache, chkEmergencyMARs, chkSingleInstance, chkAutoShowAlerts };
            // Stacks the boxes 28 pixels apart from y = 40, so the first sits at 40 and the sixth
            // at 40 + 5 * 28 = 180.
            for (int i = 0; i < checkBoxes.Length; i++)
                checkBoxes[i].Location = new Point(16, 40 + i * 28);
            var lblTitle = new Label { Text = "Computer Options", Location = new Point(12, 8), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            // Save goes 10 pixels below the slot after the last box: 40 + 6 * 28 + 10 = 218.
            var btnSave = new Button { Text = "Save", Location = new Point(16, 40 + checkBoxes.Length * 28 + 10), Size = new Size(90, 30) };
            btnSave.Click += OnSaveClick;
            radPanel1.Controls.Add(lblTitle);
            radPanel1.Controls.AddRange(checkBoxes);
            radPanel1.Controls.Add(btnSave);

            // Loading the boxes here writes nothing back, because only OnSaveClick copies them
            // into the preferences.
            chkMaximize.Checked = AppUserPreferences.MaximizeWindow;
            chkOffline.Checked = AppUserPreferences.OfflineEnabled;
            chkUploadCache.Checked = AppUserPreferences.UseUploadCache;
            chkEmergencyMARs.Checked = AppUserPreferences.DownloadEmergencyMARs;
            chkSingleInstance.Checked = AppUserPreferences.SingleProgramInstance;
            chkAutoShowAlerts.Checked = AppUserPreferences.AutoShowAlerts;
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // This must run before the writes below, because afterwards the stored values equal
            // the boxes and the test would always be false. Only offline mode and the upload cache
            // count, so ticking only Maximize gives the plain message.
            bool restartNeeded = chkOffline.Checked != AppUserPreferences.OfflineEnabled || chkUploadCache.Checked != AppUserPreferences.UseUploadCache;
            AppUserPreferences.MaximizeWindow = chkMaximize.Checked;
            AppUserPreferences.OfflineEnabled = chkOffline.Checked;
            AppUserPreferences.UseUploadCache = chkUploadCache.Checked;
            AppUserPreferences.DownloadEmergencyMARs = chkEmergencyMARs.Checked;
            AppUserPreferences.SingleProgramInstance = chkSingleInstance.Checked;
            AppUserPreferences.AutoShowAlerts = chkAutoShowAlerts.Checked;
            // ParentForm, the form hosting this control, is passed as the owner of the message.
            MessageBoxOK.ShowMessageBox("Computer Options",
                restartNeeded ? "The options are saved. Restart GalsaNex for the changes to take effect." : "The options are saved.",
                ParentForm, MessageBoxIcon.Information);
        }
    }
}
