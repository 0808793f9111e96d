/*
 * Profile tab that stacks three field-list controls (identifying info, health, insurance) in one
 * table and relays refresh, save and cancel to each. Field definitions are fetched from the
 * current facility once, on the first refresh that finds a facility set, and are then handed to
 * the child controls. Every refresh, including that first one, passes the patient to all three
 * children.
 */
using System;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class InfoTab : BaseUserProfileTabControl
    {
        private FaceSheetFields _personalInfos;
        private FaceSheetFields _healthInfos;
        private FaceSheetFields _insurers;
        /// <summary>
        /// Set only after the three field sets are loaded and given to the children, so later
        /// refreshes skip refetching and reinitializing.
        /// </summary>
        private bool _initialized;

        public InfoTab() : base()
        {
            InitializeComponent();
        }

        protected override void InitializeData()
        {
            base.InitializeData();

            personalsControl.Initialize(_personalInfos);
            healthsControl.Initialize(_healthInfos);
            insurersControl.Initialize(_insurers);
        }

        protected override void RefreshData(Guid patientGuid)
        {
            // With no facility set, the fields stay unloaded and the children stay uninitialized,
            // yet SetPatient is still called on them below.
            if (!_initialized && EnvironmentInfo.CurrentFacility != null)
            {
                _personalInfos = EnvironmentInfo.CurrentFacility.GetFaceSheetFields(FaceSheetGroup.Personal);
                _healthInfos = EnvironmentInfo.CurrentFacility.GetFaceSheetFields(FaceSheetGroup.Health);
                _insurers = EnvironmentInfo.CurrentFacility.GetFaceSheetFields(FaceSheetGroup.Insurance);

                // Must run after the three fields are assigned, because it passes them to the
                // child controls' Initialize.
                InitializeData();

                _initialized = true;
            }

            personalsControl.SetPatient(patientGuid);
            healthsControl.SetPatient(patientGuid);
            insurersControl.SetPatient(patientGuid);
        }

        protected override void Save()
        {
            personalsControl.Save();
            healthsControl.Save();
            insurersControl.Save();
        }

        protected override void Cancel()
        {
            personalsControl.Cancel();
            healthsControl.Cancel();
            insurersControl.Cancel();
        }
    }
}
