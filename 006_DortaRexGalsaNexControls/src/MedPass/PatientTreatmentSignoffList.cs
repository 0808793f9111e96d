/*
 * Lists a patient's treatments that need acknowledgement, grouped into discontinued, new and
 * changed panels, and logs one acknowledgement command for all of them when OK is clicked.
 * DisplayPatientTreatments fills both the panels and _signoffTreatments, and btnOK_Click reads
 * that list, so a display call must come before OK. SignoffsCompleted is raised after a successful
 * log and also when a NotSupportedOfflineException is caught.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class PatientTreatmentSignoffList : BaseControls.Base
    {
        public PatientTreatmentSignoffList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until the first display call, and each display call replaces it.
        /// </summary>
        private List<DortaRex.GalsaNex.Objects.Business.Treatment> _signoffTreatments;
        public event EventHandler SignoffsCompleted;

        public void DisplayPatientTreatments(PatientInfo pInfo)
        {
            TreatmentList_Signoffs treatments = TreatmentList_Signoffs.Get(pInfo.PatientGUID);
            DisplayPatientTreatments(pInfo, treatments);
        }
        
        public void DisplayPatientTreatments(PatientInfo pInfo, TreatmentList_Signoffs treatments)
        {
            pnlPageTitle.Text = "Recent order changes from your pharmacy for " + pInfo.FirstName + " " + pInfo.LastName;

            // Clearing the panels first means a repeat call replaces the earlier treatments
            // instead of adding to them.
            BaseControls.Base.ClearChildControls(pnlNew);
            BaseControls.Base.ClearChildControls(pnlChanged);
            BaseControls.Base.ClearChildControls(pnlDiscontinued);
            
            _signoffTreatments = new List<DortaRex.GalsaNex.Objects.Business.Treatment>();

            foreach (TreatmentInfo ti in treatments)
            {
                if (ti.NeedsAcknowledgement)
                {
                    Treatment t = ti.GetItem();
                    _signoffTreatments.Add(t);

                    TreatmentSignoffControl c = new TreatmentSignoffControl();
                    c.DisplayTreatment(t);
                    c.Dock = System.Windows.Forms.DockStyle.Top;

                    // The end-time test runs first, so a treatment ending at or before now goes to
                    // Discontinued even if its ChangeType contains NEW. ToUpper makes the NEW
                    // match case-insensitive, so "New order" also counts.
                    if (t.EndDateTime <= DateTime.Now)
                    {
                        pnlDiscontinued.Controls.Add(c);
                    }
                    else if (!string.IsNullOrEmpty(t.ChangeType) && t.ChangeType.ToUpper().Contains("NEW"))
                    {
                        pnlNew.Controls.Add(c);
                    }
                    else
                    {
                        pnlChanged.Controls.Add(c);
                    }
                }
            }

            // A title is hidden when its panel received no treatments.
            pnlChangedTitle.Visible = pnlChanged.Controls.Count > 0;
            pnlNewTitle.Visible = pnlNew.Controls.Count > 0;
            pnlDiscontinuedTitle.Visible = pnlDiscontinued.Controls.Count > 0;
        }

        public int SignoffCount
        {
            get
            {
                // Each shown treatment adds one control, so this total equals the number of
                // treatments awaiting sign-off.
                return pnlChanged.Controls.Count + pnlNew.Controls.Count + pnlDiscontinued.Controls.Count;
            }
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                List<Guid> guids = new List<Guid>();
                List<int> versions = new List<int>();
                
                // Each GUID and RecordVersion are added at the same index, keeping the two arrays
                // paired for the command.
                foreach (DortaRex.GalsaNex.Objects.Business.Treatment t in _signoffTreatments)
                {
                    guids.Add(t.GUID);
                    versions.Add(t.RecordVersion);
                    t.ClearAcknowledgement();
                }

                // One command covers every listed treatment, and with none listed both arrays are
                // empty.
                DortaRex.GalsaNex.Objects.Commands.TreatmentSignoffCommand.Log(new TreatmentSignoffCommand(guids.ToArray(), versions.ToArray(), "ACKNOWLEDGEMENT", UserIdentity.LoggedInUser.UserName, ""));

                if (this.SignoffsCompleted != null)
                    this.SignoffsCompleted(this, new EventArgs());
            }
            catch (NotSupportedOfflineException)
            {
                // This exception is handled as a completed sign-off, so the caller moves on as it
                // does after a successful log.
                if (this.SignoffsCompleted != null)
                    this.SignoffsCompleted(this, new EventArgs());
            }
            catch (Exception ex)
            {
                global::DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                // Runs on every path, so the wait cursor never stays on.
                this.Cursor = Cursors.Default;
            }
        }            
    }
}
