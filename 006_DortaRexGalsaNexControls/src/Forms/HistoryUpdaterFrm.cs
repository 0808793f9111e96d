/*
 * A dialog that hosts a med pass result control docked at the top, and keeps its own height equal
 * to the control's height plus a fixed margin. It titles itself from the control's mode when
 * loaded. When shown in Insert mode for a non-PRN item, it preselects the scheduled time or asks
 * the user for one. Callers should call InsertNewItem before showing the form, so the scheduled
 * time is in place when Shown fires. The control's close event sets DialogResult and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class HistoryUpdaterFrm : SkinnedFormBase
    {
        /// <summary>
        /// Measured once after InitializeComponent. For example, a form 540 high around a 433-high
        /// control gives 107.
        /// </summary>
        private readonly int _fullsizeDifference;
        /// <summary>
        /// -1 can't equal a real height, so the first size change is always applied.
        /// </summary>
        private int _oldMissedMedInfoHeight = -1;
        private DateTime? _schedTime;
        private Guid? _treatmentGuid;

        public HistoryUpdaterFrm()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // This calculates where the form has changed compared to the user control.
                _fullsizeDifference = Height - missedMedInfoControl1.Height;
            }
                
        }

        public MedPass.MedPassResultInfoControl MedInfo { get { return missedMedInfoControl1; } }

        #region Form Events
        private void HistoryUpdaterFrm_Load(object sender, EventArgs e)
        {
            UpdateFormCaption();
        }

        private void HistoryUpdaterFrm_Shown(object sender, EventArgs e)
        {
            // Prompt the user for the sched time if one isn't passed in --only in "Insert" mode.
            if ((!missedMedInfoControl1.IsPRN) && missedMedInfoControl1.Mode == MedPass.MedPassResultInfoControl.UpdaterMode.Insert)
            {
                // Falls back to the selection UI when no time was passed in, or when the control
                // can't select the given one.
                if (!_schedTime.HasValue || !missedMedInfoControl1.TryToSelectSchedTime(_schedTime.Value))
                {
                    missedMedInfoControl1.DisplaySchedTimeSelection();
                }
            }
        }

        private void UpdateFormCaption()
        {
            // Edit and View share the edit caption; any other mode leaves the caption unchanged.
            switch (missedMedInfoControl1.Mode)
            {
                case MedPass.MedPassResultInfoControl.UpdaterMode.Edit:
                case MedPass.MedPassResultInfoControl.UpdaterMode.View:
                    this.Caption = string.Format(Glossary.ApplyGlossary("Edit $(Pass) - {0}"), missedMedInfoControl1.DrugName);
                    break;
                case MedPass.MedPassResultInfoControl.UpdaterMode.Insert:
                    // Lab and PRN lab treatments use the lab collection wording; every other
                    // display type uses the result wording.
                    string capFormat = missedMedInfoControl1.DisplayType == HistoryGrid.HistoryDisplayType.LabTreatment || 
                        missedMedInfoControl1.DisplayType == HistoryGrid.HistoryDisplayType.PRNLabTreatment ? 
                        "Record Lab Collection for {0}" : "Insert Result for {0}";
                    this.Caption = string.Format(capFormat, missedMedInfoControl1.DrugName);
                    break;
                case MedPass.MedPassResultInfoControl.UpdaterMode.InsertEx:
                    this.Caption = Glossary.ApplyGlossary("Insert Result for Missed Meds");
                    break;
            }
        }
        #endregion

        #region Public Methods
        public override void SetOfflineState(bool offline)
        {
            // The hosted control is switched first, then the base form state.
            missedMedInfoControl1.SetOfflineState(offline);
            base.SetOfflineState(offline);
        }
        #endregion

        #region Events

        #region MedInfoControl Events
        private void missedMedInfoControl1_Resize(object sender, EventArgs e)
        {
            // Ignores size changes that leave the height the same, such as width-only changes.
            if (_oldMissedMedInfoHeight != missedMedInfoControl1.Height)
            {
                this.SuspendLayout();
                // Track the new info height.
                _oldMissedMedInfoHeight = missedMedInfoControl1.Height;
                // The measured difference covers the form around the control.
                // Layout is suspended so the form lays out once.
                int newDisplayHeight =  missedMedInfoControl1.Height + _fullsizeDifference;
                
                // For example, with a margin of 107, a control that grows to 500 makes the form
                // 607 high.
                Size = new System.Drawing.Size(Width, newDisplayHeight);
                this.ResumeLayout();
            }
        }

        private void missedMedInfoControl1_Close(IList<Treatment> treatments, bool notSaved)
        {
            // notSaved maps to Cancel, otherwise OK, before the form closes.
            this.DialogResult = notSaved ? DialogResult.Cancel : DialogResult.OK;
            base.Hide();
            base.Close();
        }
        #endregion

        #endregion

        #region Logic Methods
        /// <summary>
        /// Loads the control for inserting, and keeps the optional scheduled time for the Shown
        /// handler.
        /// </summary>
        public void InsertNewItem(Guid treatmentGuid, Guid? splitGUID, DateTime? schedTime = null)
        {
            missedMedInfoControl1.InsertNewItem(treatmentGuid, splitGUID);
            _schedTime = schedTime;
            _treatmentGuid = treatmentGuid;
        }
        #endregion
    }
}
