/*
 * Hosts a contacts editor and a providers editor in one profile tab and forwards loading, patient
 * changes, saving and cancelling to both. The first RefreshData that finds a current facility
 * fetches the Contact and Provider face-sheet field definitions, hands them to the two controls
 * and marks the tab initialized. Later refreshes only switch the patient. Save checks both
 * controls first; if either is invalid, it shows a warning and saves neither.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public class ContactsTab : BaseUserProfileTabControl
    {
        private FaceSheetFields _contacts;
        private FaceSheetFields _providers;
        /// <summary>
        /// Stays false while no current facility is available, so the field lists are fetched on a
        /// later refresh instead.
        /// </summary>
        private bool _initialized;

        #region controls

        private System.ComponentModel.IContainer components;
        private ContactsControl contactsControl;
        private ProvidersControl providersControl;

        #endregion

        public ContactsTab()
        {
            InitializeComponent();
        }

        protected override void InitializeData()
        {
            base.InitializeData();

            contactsControl.Initialize(_contacts);
            providersControl.Initialize(_providers);
        }

        protected override void RefreshData(Guid patientGuid)
        {
            if (!_initialized && EnvironmentInfo.CurrentFacility != null)
            {
                _contacts = EnvironmentInfo.CurrentFacility.GetFaceSheetFields(FaceSheetGroup.Contact);
                _providers = EnvironmentInfo.CurrentFacility.GetFaceSheetFields(FaceSheetGroup.Provider);

                // Called only after both lists are loaded, so the controls receive the fetched
                // definitions.
                InitializeData();
                _initialized = true;
            }

            // Runs on every refresh, including ones where the facility was unavailable and the
            // field lists were not loaded.
            contactsControl.SetPatient(patientGuid);
            providersControl.SetPatient(patientGuid);
        }

        protected override void Save()
        {
            if (!IsValid)
            {
                MessageBoxOK.ShowMessageBox("Resident Contacts", "One of your entries is invalid. Please try again.",
                                            ParentForm, MessageBoxIcon.Exclamation);
                return;
            }

            contactsControl.Save();
            providersControl.Save();
        }

        private bool IsValid
        {
            get
            {
                // The non-short-circuit & evaluates both IsValid getters even when the first one
                // is false.
                return contactsControl.IsValid & providersControl.IsValid;
            }
        }

        protected override void Cancel()
        {
            contactsControl.Cancel();
            providersControl.Cancel();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contactsControl = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.ContactsControl();
            this.providersControl = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.ProvidersControl();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.providersControl);
            this.pnlContent.Controls.Add(this.contactsControl);
            this.pnlContent.Size = new System.Drawing.Size(576, 133);
            // 
            // contactsControl
            // 
            this.contactsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.contactsControl.Location = new System.Drawing.Point(0, 0);
            this.contactsControl.MinimumSize = new System.Drawing.Size(500, 40);
            this.contactsControl.Name = "contactsControl";
            this.contactsControl.Size = new System.Drawing.Size(576, 43);
            this.contactsControl.TabIndex = 0;
            // 
            // providersControl
            // 
            this.providersControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.providersControl.Location = new System.Drawing.Point(0, 43);
            this.providersControl.MinimumSize = new System.Drawing.Size(500, 40);
            this.providersControl.Name = "providersControl";
            this.providersControl.Size = new System.Drawing.Size(576, 49);
            this.providersControl.TabIndex = 1;
            // 
            // ContactsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ContactsTab";
            this.Size = new System.Drawing.Size(576, 186);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
