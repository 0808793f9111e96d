/*
 * Shows up to six intervention rows, each with an intervention picker, an outcome list, a
 * side-effect list, a medication name box and add/remove buttons, and turns them into treatment
 * result data. _rowIndex marks the last visible row; the add and remove clicks move it, and
 * RefreshControls then switches row visibility and ResizeControl fits the height to the visible
 * rows. LoadDataToControls fills the rows from a TreatmentResult in SeqNo order and sets _rowIndex
 * from the count it loaded. The Behavior setter has to run first so that each picker has its
 * intervention list. Validate or ValidateAndThrowWhenInvalid then checks rows 0 to _rowIndex, and
 * InterventionData or FillInterventionData reads those same rows back, mapping each outcome's list
 * position to an OutcomeType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Utils;
using static DortaRex.GalsaNex.Objects.Business.BehaviorTreatmentResultIntervention;
using static DortaRex.GalsaNex.Objects.Business.Behavior;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    /// <summary>
    /// User control whose six rows are built in InitializeComponent; only rows 0 to _rowIndex take
    /// part in validation and data output.
    /// </summary>
    public class InterventionPanel : Base
    {
        /// <summary>
        /// Matches the six row items built in the constructor and bounds the reset loop in
        /// LoadDataToControls; AddBehaviourClick caps _rowIndex at 5, the last index under this
        /// count.
        /// </summary>
        private const int MaxInterventionsCount = 6;
        /// <summary>
        /// Zero-based index of the last visible row, kept between 0 and 5; every method that reads
        /// or validates rows loops from 0 up to and including this index.
        /// </summary>
        private int _rowIndex;
        /// <summary>
        /// Text of the middle outcome item, so position 1 in each outcome list maps to
        /// OutcomeType.NoChange.
        /// </summary>
        private const string NoChange = "No change";
        private Behavior _behavior;
        /// <summary>
        /// Set to true only in LoadDataToControls; once true, medication rows take their name from
        /// the row's text box instead of the selected DataInfo.
        /// </summary>
        private bool _showMedicationName;

        /// <summary>
        /// Groups the controls of one table row so that the rows can be handled by index.
        /// </summary>
        private class InterventionRowItem
        {
            public Simple.InterventionComboBox Intervention { get; set; }
            public ComboBox Outcome { get; set; }
            public Simple.SideEffectsComboBox SideEffects { get; set; }
            public Panel PicturePanel { get; set; }
            public TextBox MedicationName { get; set; }
            /// <summary>
            /// Only read by the Visible setter; set it before Visible, or the medication box
            /// follows the old value.
            /// </summary>
            public bool ShowMedicationName { private get; set; }

            /// <summary>
            /// Shows or hides the whole row; the medication box is shown only when the row is
            /// visible and ShowMedicationName is true.
            /// </summary>
            public bool Visible
            {
                set
                {
                    Intervention.Visible = value;
                    Outcome.Visible = value;
                    SideEffects.Visible = value;
                    PicturePanel.Visible = value;
                    MedicationName.Visible = value && ShowMedicationName;
                }
            }

            /// <summary>
            /// Empties the row's values and hides its medication box, but leaves the visibility of
            /// the other row controls as it was.
            /// </summary>
            public void Clear()
            {
                Intervention.SelectedIntervention = new DataInfo((string)null);
                Outcome.SelectedItem = null;
                MedicationName.Clear();
                MedicationName.Visible = false;
                SideEffects.SelectedGUID = Guid.Empty;
            }
        }

        /// <summary>
        /// Setting this calls ResizeControl, which applies the header panel's visibility and adds
        /// or removes its height.
        /// </summary>
        [Browsable(false)]
        public bool ShowColumnLabels
        {
            get
            {
                return _showColumnLabels;
            }
            set
            {
                _showColumnLabels = value;
                ResizeControl();
            }
        }

        private bool _showColumnLabels;

        /// <summary>
        /// Current pixel widths of the five columns of the row table.
        /// </summary>
        internal int[] ColumnWidths()
        {
            return tableLayoutPanel1.GetColumnWidths();
        }

        /// <summary>
        /// Raised when a row is added or removed and when an intervention, outcome or side-effect
        /// selection changes.
        /// </summary>
        public event EventHandler OnInterventionDataChanged;

        /// <summary>
        /// Loads the intervention list for the behavior's GUID and resets all six pickers with it,
        /// hidden rows included, so that rows added later already have the list.
        /// </summary>
        public Behavior Behavior
        {
            set
            {
                _behavior = value;
                var all = BehaviorInterventionList.Get(_behavior.GUID);
                foreach (var row in _interventionRowItems)
                {
                    row.Intervention.Reset(all);
                }
            }
        }

        /// <summary>
        /// Six row items in table order; a list index equals the table row and the _rowIndex value.
        /// </summary>
        private List<InterventionRowItem> _interventionRowItems = new List<InterventionRowItem>();

        /// <summary>
        /// InitializeComponent must run before the row items are built, because they hold its
        /// controls. ResizeControl runs with _rowIndex 0, so only the first row's height is
        /// counted, and only row 1 starts out visible.
        /// </summary>
        public InterventionPanel()
        {
            InitializeComponent();
            ResizeControl();

            _interventionRowItems.Add(new InterventionRowItem()
            {
                Intervention = interventionComboBox1,
                Outcome = outcome1,
                SideEffects = side1,
                PicturePanel = pnlPic1,
                MedicationName = medicationName1,
                ShowMedicationName = false,
                Visible = true
            });
            _interventionRowItems.Add(new InterventionRowItem()
            {
                Intervention = interventionComboBox2,
                Outcome = outcome2,
                SideEffects = side2,
                PicturePanel = pnlPic2,
                MedicationName = medicationName2,
                ShowMedicationName = false,
                Visible = false
            });
            _interventionRowItems.Add(new InterventionRowItem()
            {
                Intervention = interventionComboBox3,
                Outcome = outcome3,
                SideEffects = side3,
                PicturePanel = pnlPic3,
                MedicationName = medicationName3,
                ShowMedicationName = false,
                Visible = false
            });
            _interventionRowItems.Add(new InterventionRowItem()
            {
                Intervention = interventionComboBox4,
                Outcome = outcome4,
                SideEffects = side4,
                PicturePanel = pnlPic4,
                MedicationName = medicationName4,
                ShowMedicationName = false,
                Visible = false
            });
            _interventionRowItems.Add(new InterventionRowItem()
            {
                Intervention = interventionComboBox5,
                Outcome = outcome5,
                SideEffects = side5,
                PicturePanel = pnlPic5,
                MedicationName = medicationName5,
                ShowMedicationName = false,
                Visible = false
            });
            _interventionRowItems.Add(new InterventionRowItem()
            {
                Intervention = interventionComboBox6,
                Outcome = outcome6,
                SideEffects = side6,
                PicturePanel = pnlPic6,
                MedicationName = medicationName6,
                ShowMedicationName = false,
                Visible = false
            });
        }

        /// <summary>
        /// Asks for missing medication names and outcomes, and asks the user whether they want to go on with empty interventions.
        /// </summary>
        /// <param name="dosage">No confirmation for empty interventions is asked for a zero dose.</param>
        /// <returns>True, if either all interventions are entered, or the user says they are not needed.</returns>
        public bool Validate(string itemDescription, decimal? dosage)
        {
            // Counts visible rows with neither a text nor an intervention GUID, meaning rows the
            // user left empty.
            int ctrWithNoIntervention = 0;
            for (int i = 0; i <= _rowIndex; i++)
            {
                var selectedIntervention = _interventionRowItems[i].Intervention.SelectedIntervention;
                string resultString = null;
                string question = null;
                // Asks for a name only for medication interventions that have the Prompt flag and
                // no name yet. The answer is stored on the DataInfo itself, where the data getters
                // read it while _showMedicationName is false.
                if (selectedIntervention.IsMed.HasValue
                    && selectedIntervention.IsMed.Value
                    && selectedIntervention.Prompt
                    && String.IsNullOrEmpty(selectedIntervention.MedicationName))
                {
                    // Without an item description the question leaves out the behavior part.
                    if (String.IsNullOrWhiteSpace(itemDescription))
                    {
                        question = "Please enter medication for intervention '" + selectedIntervention.Text + "':";
                    }
                    else
                    {
                        question = "Please enter medication given for Behavior '" + itemDescription +
                                   "' during intervention '" + selectedIntervention.Text + "':";
                    }

                    // Any answer other than OK ends validation with false, and the later rows are
                    // not checked.
                    if (GetInputDialog.ShowMessageBox(
                            "Enter Medication"
                            , question
                            , this.ParentForm
                            , ref resultString) != DialogResult.OK)
                    {
                        return false;
                    }

                    // Writes the answer back into the selected intervention, so the next call to
                    // Validate finds the name and does not ask again.
                    selectedIntervention.MedicationName = resultString;
                }

                // A row with a chosen intervention needs an outcome; validation stops at the first
                // row that has none.
                if (!String.IsNullOrEmpty(selectedIntervention.Text) && _interventionRowItems[i].Outcome.SelectedItem == null)
                {
                    question = "Please select an appropriate Outcome for Behavior '" + itemDescription +
                               "' during intervention '" + selectedIntervention.Text + "':";
                    MessageBoxOK.ShowMessageBox("Outcome Entry Required"
                                            , question
                                            , this.ParentForm);
                    return false;
                }

                if (String.IsNullOrEmpty(selectedIntervention.Text) && !(selectedIntervention.InterventionGUID.HasValue))
                {
                    ctrWithNoIntervention++;
                }
            }

            if (ctrWithNoIntervention > 0)
            {
                // A null dosage compares unequal to 0, so only an exact zero skips the question.
                // For example, dosage 0 with one empty row returns true without asking.
                if (dosage != 0)
                {
                    if (MessageBoxOKCancel.ShowMessageBox(
                       "Missing Intervention"
                       , "One or more interventions have not been entered.\r\n\r\nClick OK to continue anyway, or Cancel to correct the data."
                       , this.ParentForm
                       , MessageBoxIcon.Exclamation
                       ) == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            // Reached when every row passed or the user chose to go on with empty rows.
            return true;
        }

        /// <summary>
        /// Version of Validate that asks nothing and throws an InformationalException at the first
        /// problem. It checks the row's medication text box rather than the DataInfo name, and does
        /// not look at the Prompt flag.
        /// </summary>
        public void ValidateAndThrowWhenInvalid(string itemDescription, decimal? dosage)
        {
            int ctrWithNoIntervention = 0;

            for (int i = 0; i <= _rowIndex; i++)
            {
                DataInfo intervention = _interventionRowItems[i].Intervention.SelectedIntervention;
                // Every medication intervention with an empty text box fails, even while the box
                // is hidden.
                if (intervention.IsMed.GetValueOrDefault() &&
                    String.IsNullOrEmpty(_interventionRowItems[i].MedicationName.Text))
                {
                    throw new InformationalException("Please enter medication during intervention '" + intervention.Text + "'.");
                }

                if (!String.IsNullOrEmpty(intervention.Text) && _interventionRowItems[i].Outcome.SelectedItem == null)
                {
                    throw new InformationalException("Please select an Outcome value for '" + intervention.Text + "'.");
                }

                if (String.IsNullOrEmpty(intervention.Text) && !intervention.InterventionGUID.HasValue)
                {
                    ctrWithNoIntervention++;
                }
            }

            if (ctrWithNoIntervention > 0)
            {
                // As in Validate, a null dosage still counts as nonzero and throws.
                if (dosage != 0)
                {
                    throw new InformationalException("One or more interventions have not been entered.");
                }
            }
        }

        /// <summary>
        /// Gets all Intervention result data with intervention GUIDs/Descriptions and Outcomes ready to be written to the result
        /// 
        /// This would be an alternative way of getting to Treatment Result , instead of the method FillInterventionData
        /// </summary>
        public List<InterventionDataInfo> InterventionData
        {
            // Builds one item for each visible row, empty rows included; SeqNo is the row position
            // plus one.
            get
            {
                List<InterventionDataInfo> interventionDataRes = new List<InterventionDataInfo>();

                for (int i = 0; i <= _rowIndex; i++)
                {
                    InterventionDataInfo interventionData = new InterventionDataInfo();

                    interventionData.InterventionInfo = _interventionRowItems[i].Intervention.SelectedIntervention;
                    interventionData.SeqNo = i + 1;
                    // The outcome list holds three items in a fixed order. With no selection (-1)
                    // the Outcome property keeps whatever InterventionDataInfo gives it by
                    // default.
                    switch (_interventionRowItems[i].Outcome.SelectedIndex)
                    {
                        case (0):
                            interventionData.Outcome = OutcomeType.Improved;
                            break;
                        case (1):
                            interventionData.Outcome = OutcomeType.NoChange;
                            break;
                        case (2):
                            interventionData.Outcome = OutcomeType.Worsened;
                            break;
                        case (-1):
                            break;
                        default:
                            interventionData.Outcome = OutcomeType.NoChange;
                            break;
                    }

                    // Only an index above 0 counts as a chosen side effect; index 0 and no
                    // selection both give null for the text and for the GUID.
                    interventionData.SideEffect = _interventionRowItems[i].SideEffects.SelectedIndex > 0 ?
                        _interventionRowItems[i].SideEffects.Text : null;
                    interventionData.SideEffectGuid =
                        _interventionRowItems[i].SideEffects.SelectedIndex > 0 ?
                        (Guid?)_interventionRowItems[i].SideEffects.SelectedGUID : null;

                    //set the medication name
                    if (interventionData.InterventionInfo.IsMed.GetValueOrDefault() && _showMedicationName)
                    {
                        interventionData.MedicationName = _interventionRowItems[i].MedicationName.Text;
                    }
                    else
                    {
                        interventionData.MedicationName = interventionData.InterventionInfo.MedicationName;
                    }

                    interventionDataRes.Add(interventionData);
                }

                return interventionDataRes;
            }
        }

        /// <summary>
        /// Fills in the treatment result object with intervention data, replacing the interventions it already holds.
        ///  An alternative is to get to InterventionData and use other methods to clear and add (replace) interventions
        /// </summary>
        public bool FillInterventionData(Guid treatmentGUID, TreatmentResult treatmentResult)
        {
            // clear out the current list and the inner list so the interventions are just rewritten
            treatmentResult.InterventionsResultList.Clear();
            // Both lists are cleared first, so calling this again replaces the interventions
            // instead of adding to them.
            treatmentResult.ClearInterventions();

            for (int i = 0; i <= _rowIndex; i++)
            {
                DataInfo intervention = _interventionRowItems[i].Intervention.SelectedIntervention;
                // An intervention is created for every row but added only when the check further
                // down passes.
                var interventionResult = treatmentResult.CreateIntervention();

                interventionResult.SeqNo = i + 1;
                int n = _interventionRowItems[i].Outcome.SelectedIndex;
                // Unlike InterventionData, no selection (-1) falls to the default case and is
                // saved as NoChange.
                switch (n)
                {
                    case (0):
                        interventionResult.Outcome = OutcomeType.Improved;
                        break;
                    case (1):
                        interventionResult.Outcome = OutcomeType.NoChange;
                        break;
                    case (2):
                        interventionResult.Outcome = OutcomeType.Worsened;
                        break;
                    default:
                        interventionResult.Outcome = OutcomeType.NoChange;
                        break;
                }

                // An empty GUID is stored as null, so the add check below treats it as no GUID.
                interventionResult.InterventionGUID = intervention.InterventionGUID == Guid.Empty ? null : intervention.InterventionGUID;
                interventionResult.TreatmentGUID = treatmentGUID;
                interventionResult.Description = intervention.Text;
                interventionResult.IsMed = intervention.IsMed.GetValueOrDefault();
                interventionResult.SideEffect = _interventionRowItems[i].SideEffects.SelectedIndex > 0 ?
                    _interventionRowItems[i].SideEffects.Text : null;
                interventionResult.SideEffectGUID =
                    _interventionRowItems[i].SideEffects.SelectedIndex > 0 ?
                    (Guid?)_interventionRowItems[i].SideEffects.SelectedGUID : null;

                //for data to be saved to admin result, we need the medication name
                if (interventionResult.IsMed && _showMedicationName)
                {
                    interventionResult.MedicationName = _interventionRowItems[i].MedicationName.Text;
                }
                else
                {
                    interventionResult.MedicationName = intervention.MedicationName;
                }

                //we need the intervention name to go into the results even when we don't have it in the behavior-intervention table
                if (interventionResult.InterventionGUID != null || !String.IsNullOrEmpty(interventionResult.Description))
                {
                    treatmentResult.AddInterventionResult(interventionResult);
                }
            }

            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// The result must hold at most six interventions, one for each row; they are placed in
        /// SeqNo order.
        /// </summary>
        public void LoadDataToControls(TreatmentResult _result)
        {
            // fill in the intervention controls.
            int i = 0;

            // From now on the data getters take medication names from the row text boxes.
            _showMedicationName = true;
            foreach (BehaviorTreatmentResultIntervention intervention in _result.InterventionsResultList.OrderBy(
                         intervention => intervention.SeqNo))
            {
                DataInfo dataInfo = new DataInfo(intervention);

                _interventionRowItems[i].Intervention.PromptForMed = false;
                _interventionRowItems[i].Intervention.SelectedIntervention = dataInfo;
                // Set before Visible on the next lines, so the medication box shows only for
                // medication rows.
                _interventionRowItems[i].ShowMedicationName = dataInfo.IsMed.GetValueOrDefault();
                _interventionRowItems[i].MedicationName.Text = dataInfo.MedicationName;
                _interventionRowItems[i].Visible = true;

                // Only the last visible row keeps its add/remove panel, so the panel of the row
                // before it is hidden.
                if (i > 0)
                {
                    _interventionRowItems[i - 1].PicturePanel.Visible = false;
                }

                if (intervention.SideEffectGUID.HasValue)
                {
                    _interventionRowItems[i].SideEffects.SelectedGUID = intervention.SideEffectGUID.Value;
                }

                // Outcome values other than these three leave the list as it was.
                switch (intervention.Outcome)
                {
                    case (OutcomeType.Improved):
                        _interventionRowItems[i].Outcome.SelectedIndex = 0;
                        break;
                    case (OutcomeType.NoChange):
                        _interventionRowItems[i].Outcome.SelectedIndex = 1;
                        break;
                    case (OutcomeType.Worsened):
                        _interventionRowItems[i].Outcome.SelectedIndex = 2;
                        break;
                }

                i++;
            }

            // make sure the remaining controls are reset
            for (int k = i; k < MaxInterventionsCount; k++)
            {
                _interventionRowItems[k].Clear();
                _interventionRowItems[k].Intervention.PromptForMed = false;
                _interventionRowItems[k].Visible = (0 == k);
            }

            // Turns the loaded count into a last index. For example, three loaded rows give
            // _rowIndex 2, and zero loaded rows give 0.
            if (i > 0)
            {
                i--;
            }

            _rowIndex = i;

            ResizeControl();
        }

        /// <summary>
        /// Height is the table's Top plus the row heights for rows 0 to _rowIndex, plus the header
        /// height when labels are shown. For example, Top 0 and _rowIndex 2 give 75, or 88 with the
        /// 13 px header.
        /// </summary>
        public void ResizeControl()
        {
            try
            {
                panelLabels.Visible = ShowColumnLabels;
                // Layout is suspended inside the try block, and the finally block always resumes
                // it, even if reading a row style throws.
                this.SuspendLayout();
                int h = tableLayoutPanel1.Top;
                for (int t = 0; t <= _rowIndex; t++)
                {
                    // Reads the designer row styles, each 25 px absolute, so _rowIndex must stay
                    // within the six defined rows.
                    h += (int)tableLayoutPanel1.RowStyles[t].Height;
                }

                this.Height = h + (ShowColumnLabels ? panelLabels.Height : 0);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// On removal it hides the whole previous row and shows the add/remove panel of the new
        /// last row. On addition it shows the new row, panel included, and hides the previous row's
        /// panel. Listeners are then notified and the height is refitted.
        /// </summary>
        public void RefreshControls(int prevIndex, int newIndex)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (newIndex < prevIndex)
                {
                    _interventionRowItems[prevIndex].Visible = false;
                    _interventionRowItems[newIndex].PicturePanel.Visible = true;
                }
                else
                {
                    _interventionRowItems[newIndex].Visible = true;
                    _interventionRowItems[prevIndex].PicturePanel.Visible = false;
                }

                OnInterventionDataChanged?.Invoke(this, new EventArgs());

                ResizeControl();
            }
            finally
            {
              // Set in finally, so the wait cursor is restored even when an exception is thrown.
              Cursor = Cursors.Default;
            }
        }

        private void AddBehaviourClick(object sender, EventArgs e)
        {
            // Stops at index 5, the sixth and last row.
            if (_rowIndex < 5)
            {
                _rowIndex++;
                RefreshControls(_rowIndex - 1, _rowIndex);
            }
        }

        private void RemoveBehaviourClick(object sender, EventArgs e)
        {
            // Row 0 is never removed.
            if (_rowIndex > 0)
            {
                _rowIndex--;
                RefreshControls(_rowIndex + 1, _rowIndex);
            }
        }

        /// <summary>
        /// Shared by all six intervention pickers. It finds the sender among the visible rows and
        /// shows the medication box only when the chosen intervention is a medication.
        /// </summary>
        private void interventionComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i <= _rowIndex; i++)
            {
                if (sender == _interventionRowItems[i].Intervention)
                {
                    // ShowMedicationName is updated here as well, so a later Visible set on the
                    // row keeps the box in step with the selection.
                    bool isMed = _interventionRowItems[i].Intervention.SelectedIntervention.IsMed.GetValueOrDefault();
                    _interventionRowItems[i].ShowMedicationName = isMed;
                    _interventionRowItems[i].MedicationName.Visible = isMed;

                    break;
                }
            }

            OnInterventionDataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Shared by all outcome and side-effect lists, and only notifies listeners.
        /// </summary>
        private void outcome1_SelectedValueChanged(object sender, EventArgs e)
        {
            OnInterventionDataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip and the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a five-column table with six rows of 25 px. The panel of row 1 has only an add
        /// picture, rows 2 to 5 have both add and remove, and row 6 has only remove, so the count
        /// can neither drop below one nor go above six.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo interventionComboBoxSelectedIntervention1 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo interventionComboBoxSelectedIntervention2 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo interventionComboBoxSelectedIntervention3 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo interventionComboBoxSelectedIntervention4 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo interventionComboBoxSelectedIntervention5 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo interventionComboBoxSelectedIntervention6 = new DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo((string)null);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.side1 = new DortaRex.GalsaNex.Controls.Simple.SideEffectsComboBox();
            this.pnlPic6 = new System.Windows.Forms.Panel();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.pnlPic5 = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pnlPic4 = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pnlPic3 = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.outcome1 = new System.Windows.Forms.ComboBox();
            this.outcome2 = new System.Windows.Forms.ComboBox();
            this.outcome3 = new System.Windows.Forms.ComboBox();
            this.outcome4 = new System.Windows.Forms.ComboBox();
            this.outcome5 = new System.Windows.Forms.ComboBox();
            this.outcome6 = new System.Windows.Forms.ComboBox();
            this.interventionComboBox1 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionComboBox2 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionComboBox3 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionComboBox4 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionComboBox5 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.interventionComboBox6 = new DortaRex.GalsaNex.Controls.Simple.InterventionComboBox();
            this.side2 = new DortaRex.GalsaNex.Controls.Simple.SideEffectsComboBox();
            this.side3 = new DortaRex.GalsaNex.Controls.Simple.SideEffectsComboBox();
            this.side4 = new DortaRex.GalsaNex.Controls.Simple.SideEffectsComboBox();
            this.side5 = new DortaRex.GalsaNex.Controls.Simple.SideEffectsComboBox();
            this.side6 = new DortaRex.GalsaNex.Controls.Simple.SideEffectsComboBox();
            this.pnlPic1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlPic2 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.medicationName1 = new System.Windows.Forms.TextBox();
            this.medicationName2 = new System.Windows.Forms.TextBox();
            this.medicationName3 = new System.Windows.Forms.TextBox();
            this.medicationName4 = new System.Windows.Forms.TextBox();
            this.medicationName5 = new System.Windows.Forms.TextBox();
            this.medicationName6 = new System.Windows.Forms.TextBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.validator = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelLabels = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSideEffects = new System.Windows.Forms.Label();
            this.lblOutcome = new System.Windows.Forms.Label();
            this.lblMedicationName = new System.Windows.Forms.Label();
            this.panelContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPic6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.pnlPic5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.pnlPic4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.pnlPic3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pnlPic1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlPic2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
            this.panelLabels.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.54546F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel1.Controls.Add(this.side1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPic6, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlPic5, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.pnlPic4, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlPic3, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.outcome1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.outcome2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.outcome3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.outcome4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.outcome5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.outcome6, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.interventionComboBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.interventionComboBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.interventionComboBox3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.interventionComboBox4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.interventionComboBox5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.interventionComboBox6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.side2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.side3, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.side4, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.side5, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.side6, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlPic1, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPic2, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.medicationName1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.medicationName2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.medicationName3, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.medicationName4, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.medicationName5, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.medicationName6, 3, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(606, 150);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // side1
            // 
            this.side1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.side1.DisplayMember = "Description";
            this.side1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.side1.FormattingEnabled = true;
            this.side1.Location = new System.Drawing.Point(336, 3);
            this.side1.Name = "side1";
            this.side1.SelectedGUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.side1.Size = new System.Drawing.Size(196, 21);
            this.side1.TabIndex = 3;
            this.side1.ValueMember = "GUID";
            this.side1.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // pnlPic6
            // 
            this.pnlPic6.Controls.Add(this.pictureBox12);
            this.pnlPic6.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPic6.Location = new System.Drawing.Point(539, 127);
            this.pnlPic6.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.pnlPic6.Name = "pnlPic6";
            this.pnlPic6.Size = new System.Drawing.Size(43, 21);
            this.pnlPic6.TabIndex = 28;
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.pictureBox12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox12.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox12.Location = new System.Drawing.Point(23, 0);
            this.pictureBox12.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(20, 21);
            this.pictureBox12.TabIndex = 16;
            this.pictureBox12.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox12, "Remove");
            this.pictureBox12.Click += new System.EventHandler(this.RemoveBehaviourClick);
            // 
            // pnlPic5
            // 
            this.pnlPic5.Controls.Add(this.pictureBox9);
            this.pnlPic5.Controls.Add(this.pictureBox10);
            this.pnlPic5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPic5.Location = new System.Drawing.Point(539, 102);
            this.pnlPic5.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.pnlPic5.Name = "pnlPic5";
            this.pnlPic5.Size = new System.Drawing.Size(43, 21);
            this.pnlPic5.TabIndex = 28;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.pictureBox9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox9.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox9.Location = new System.Drawing.Point(0, 0);
            this.pictureBox9.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(20, 21);
            this.pictureBox9.TabIndex = 17;
            this.pictureBox9.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox9, "Add");
            this.pictureBox9.Click += new System.EventHandler(this.AddBehaviourClick);
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.pictureBox10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox10.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox10.Location = new System.Drawing.Point(23, 0);
            this.pictureBox10.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(20, 21);
            this.pictureBox10.TabIndex = 16;
            this.pictureBox10.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox10, "Remove");
            this.pictureBox10.Click += new System.EventHandler(this.RemoveBehaviourClick);
            // 
            // pnlPic4
            // 
            this.pnlPic4.Controls.Add(this.pictureBox7);
            this.pnlPic4.Controls.Add(this.pictureBox8);
            this.pnlPic4.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPic4.Location = new System.Drawing.Point(539, 77);
            this.pnlPic4.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.pnlPic4.Name = "pnlPic4";
            this.pnlPic4.Size = new System.Drawing.Size(43, 21);
            this.pnlPic4.TabIndex = 28;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox7.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox7.Location = new System.Drawing.Point(0, 0);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(20, 21);
            this.pictureBox7.TabIndex = 17;
            this.pictureBox7.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox7, "Add");
            this.pictureBox7.Click += new System.EventHandler(this.AddBehaviourClick);
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.pictureBox8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox8.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox8.Location = new System.Drawing.Point(23, 0);
            this.pictureBox8.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 21);
            this.pictureBox8.TabIndex = 16;
            this.pictureBox8.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox8, "Remove");
            this.pictureBox8.Click += new System.EventHandler(this.RemoveBehaviourClick);
            // 
            // pnlPic3
            // 
            this.pnlPic3.Controls.Add(this.pictureBox5);
            this.pnlPic3.Controls.Add(this.pictureBox6);
            this.pnlPic3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPic3.Location = new System.Drawing.Point(539, 52);
            this.pnlPic3.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.pnlPic3.Name = "pnlPic3";
            this.pnlPic3.Size = new System.Drawing.Size(43, 21);
            this.pnlPic3.TabIndex = 28;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox5.Location = new System.Drawing.Point(0, 0);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 21);
            this.pictureBox5.TabIndex = 17;
            this.pictureBox5.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox5, "Add");
            this.pictureBox5.Click += new System.EventHandler(this.AddBehaviourClick);
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox6.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox6.Location = new System.Drawing.Point(23, 0);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(20, 21);
            this.pictureBox6.TabIndex = 16;
            this.pictureBox6.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox6, "Remove");
            this.pictureBox6.Click += new System.EventHandler(this.RemoveBehaviourClick);
            // 
            // outcome1
            // 
            this.outcome1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.outcome1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outcome1.FormattingEnabled = true;
            this.outcome1.Items.AddRange(new object[] {
                    "Improved",
                    NoChange,
                    "Worsened"});
            this.outcome1.Location = new System.Drawing.Point(245, 3);
            this.outcome1.Name = "outcome1";
            this.outcome1.Size = new System.Drawing.Size(85, 21);
            this.outcome1.TabIndex = 2;
            this.outcome1.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // outcome2
            // 
            this.outcome2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.outcome2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outcome2.FormattingEnabled = true;
            this.outcome2.Items.AddRange(new object[] {
                    "Improved",
                    NoChange,
                    "Worsened"});
            this.outcome2.Location = new System.Drawing.Point(245, 28);
            this.outcome2.Name = "outcome2";
            this.outcome2.Size = new System.Drawing.Size(85, 21);
            this.outcome2.TabIndex = 7;
            this.outcome2.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // outcome3
            // 
            this.outcome3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.outcome3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outcome3.FormattingEnabled = true;
            this.outcome3.Items.AddRange(new object[] {
                    "Improved",
                    NoChange,
                    "Worsened"});
            this.outcome3.Location = new System.Drawing.Point(245, 53);
            this.outcome3.Name = "outcome3";
            this.outcome3.Size = new System.Drawing.Size(85, 21);
            this.outcome3.TabIndex = 12;
            this.outcome3.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // outcome4
            // 
            this.outcome4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.outcome4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outcome4.FormattingEnabled = true;
            this.outcome4.Items.AddRange(new object[] {
                    "Improved",
                    NoChange,
                    "Worsened"});
            this.outcome4.Location = new System.Drawing.Point(245, 78);
            this.outcome4.Name = "outcome4";
            this.outcome4.Size = new System.Drawing.Size(85, 21);
            this.outcome4.TabIndex = 17;
            this.outcome4.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // outcome5
            // 
            this.outcome5.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.outcome5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outcome5.FormattingEnabled = true;
            this.outcome5.Items.AddRange(new object[] {
                    "Improved",
                    NoChange,
                    "Worsened"});
            this.outcome5.Location = new System.Drawing.Point(245, 103);
            this.outcome5.Name = "outcome5";
            this.outcome5.Size = new System.Drawing.Size(85, 21);
            this.outcome5.TabIndex = 22;
            this.outcome5.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // outcome6
            // 
            this.outcome6.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.outcome6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outcome6.FormattingEnabled = true;
            this.outcome6.Items.AddRange(new object[] {
                    "Improved",
                    NoChange,
                    "Worsened"});
            this.outcome6.Location = new System.Drawing.Point(245, 128);
            this.outcome6.Name = "outcome6";
            this.outcome6.Size = new System.Drawing.Size(85, 21);
            this.outcome6.TabIndex = 27;
            this.outcome6.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // interventionComboBox1
            // 
            this.interventionComboBox1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.interventionComboBox1.Location = new System.Drawing.Point(3, 3);
            this.interventionComboBox1.Name = "interventionComboBox1";
            this.interventionComboBox1.PromptForMed = true;
            this.interventionComboBox1.SelectedIntervention = interventionComboBoxSelectedIntervention1;
            this.interventionComboBox1.Size = new System.Drawing.Size(236, 21);
            this.interventionComboBox1.TabIndex = 1;
            this.interventionComboBox1.SelectedIndexChanged += new System.EventHandler(this.interventionComboBox1_SelectedIndexChanged);
            // 
            // interventionComboBox2
            // 
            this.interventionComboBox2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.interventionComboBox2.Location = new System.Drawing.Point(3, 28);
            this.interventionComboBox2.Name = "interventionComboBox2";
            this.interventionComboBox2.PromptForMed = true;
            this.interventionComboBox2.SelectedIntervention = interventionComboBoxSelectedIntervention2;
            this.interventionComboBox2.Size = new System.Drawing.Size(236, 21);
            this.interventionComboBox2.TabIndex = 6;
            this.interventionComboBox2.SelectedIndexChanged += new System.EventHandler(this.interventionComboBox1_SelectedIndexChanged);
            // 
            // interventionComboBox3
            // 
            this.interventionComboBox3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.interventionComboBox3.Location = new System.Drawing.Point(3, 53);
            this.interventionComboBox3.Name = "interventionComboBox3";
            this.interventionComboBox3.PromptForMed = true;
            this.interventionComboBox3.SelectedIntervention = interventionComboBoxSelectedIntervention3;
            this.interventionComboBox3.Size = new System.Drawing.Size(236, 21);
            this.interventionComboBox3.TabIndex = 11;
            this.interventionComboBox3.SelectedIndexChanged += new System.EventHandler(this.interventionComboBox1_SelectedIndexChanged);
            // 
            // interventionComboBox4
            // 
            this.interventionComboBox4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.interventionComboBox4.Location = new System.Drawing.Point(3, 78);
            this.interventionComboBox4.Name = "interventionComboBox4";
            this.interventionComboBox4.PromptForMed = true;
            this.interventionComboBox4.SelectedIntervention = interventionComboBoxSelectedIntervention4;
            this.interventionComboBox4.Size = new System.Drawing.Size(236, 21);
            this.interventionComboBox4.TabIndex = 16;
            this.interventionComboBox4.SelectedIndexChanged += new System.EventHandler(this.interventionComboBox1_SelectedIndexChanged);
            // 
            // interventionComboBox5
            // 
            this.interventionComboBox5.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.interventionComboBox5.Location = new System.Drawing.Point(3, 103);
            this.interventionComboBox5.Name = "interventionComboBox5";
            this.interventionComboBox5.PromptForMed = true;
            this.interventionComboBox5.SelectedIntervention = interventionComboBoxSelectedIntervention5;
            this.interventionComboBox5.Size = new System.Drawing.Size(236, 21);
            this.interventionComboBox5.TabIndex = 21;
            this.interventionComboBox5.SelectedIndexChanged += new System.EventHandler(this.interventionComboBox1_SelectedIndexChanged);
            // 
            // interventionComboBox6
            // 
            this.interventionComboBox6.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.interventionComboBox6.Location = new System.Drawing.Point(3, 128);
            this.interventionComboBox6.Name = "interventionComboBox6";
            this.interventionComboBox6.PromptForMed = true;
            this.interventionComboBox6.SelectedIntervention = interventionComboBoxSelectedIntervention6;
            this.interventionComboBox6.Size = new System.Drawing.Size(236, 21);
            this.interventionComboBox6.TabIndex = 26;
            this.interventionComboBox6.SelectedIndexChanged += new System.EventHandler(this.interventionComboBox1_SelectedIndexChanged);
            // 
            // side2
            // 
            this.side2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.side2.DisplayMember = "Description";
            this.side2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.side2.FormattingEnabled = true;
            this.side2.Location = new System.Drawing.Point(336, 28);
            this.side2.Name = "side2";
            this.side2.SelectedGUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.side2.Size = new System.Drawing.Size(196, 21);
            this.side2.TabIndex = 8;
            this.side2.ValueMember = "GUID";
            this.side2.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // side3
            // 
            this.side3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.side3.DisplayMember = "Description";
            this.side3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.side3.FormattingEnabled = true;
            this.side3.Location = new System.Drawing.Point(336, 53);
            this.side3.Name = "side3";
            this.side3.SelectedGUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.side3.Size = new System.Drawing.Size(196, 21);
            this.side3.TabIndex = 13;
            this.side3.ValueMember = "GUID";
            this.side3.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // side4
            // 
            this.side4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.side4.DisplayMember = "Description";
            this.side4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.side4.FormattingEnabled = true;
            this.side4.Location = new System.Drawing.Point(336, 78);
            this.side4.Name = "side4";
            this.side4.SelectedGUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.side4.Size = new System.Drawing.Size(196, 21);
            this.side4.TabIndex = 18;
            this.side4.ValueMember = "GUID";
            this.side4.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // side5
            // 
            this.side5.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.side5.DisplayMember = "Description";
            this.side5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.side5.FormattingEnabled = true;
            this.side5.Location = new System.Drawing.Point(336, 103);
            this.side5.Name = "side5";
            this.side5.SelectedGUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.side5.Size = new System.Drawing.Size(196, 21);
            this.side5.TabIndex = 23;
            this.side5.ValueMember = "GUID";
            this.side5.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // side6
            // 
            this.side6.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.side6.DisplayMember = "Description";
            this.side6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.side6.FormattingEnabled = true;
            this.side6.Location = new System.Drawing.Point(336, 128);
            this.side6.Name = "side6";
            this.side6.SelectedGUID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.side6.Size = new System.Drawing.Size(196, 21);
            this.side6.TabIndex = 28;
            this.side6.ValueMember = "GUID";
            this.side6.SelectedValueChanged += new System.EventHandler(this.outcome1_SelectedValueChanged);
            // 
            // pnlPic1
            // 
            this.pnlPic1.Controls.Add(this.pictureBox1);
            this.pnlPic1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPic1.Location = new System.Drawing.Point(539, 2);
            this.pnlPic1.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.pnlPic1.Name = "pnlPic1";
            this.pnlPic1.Size = new System.Drawing.Size(43, 21);
            this.pnlPic1.TabIndex = 27;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 21);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox1, "Add");
            this.pictureBox1.Click += new System.EventHandler(this.AddBehaviourClick);
            // 
            // pnlPic2
            // 
            this.pnlPic2.Controls.Add(this.pictureBox3);
            this.pnlPic2.Controls.Add(this.pictureBox4);
            this.pnlPic2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPic2.Location = new System.Drawing.Point(539, 27);
            this.pnlPic2.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.pnlPic2.Name = "pnlPic2";
            this.pnlPic2.Size = new System.Drawing.Size(43, 21);
            this.pnlPic2.TabIndex = 28;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox3.Location = new System.Drawing.Point(0, 0);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 21);
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox3, "Add");
            this.pictureBox3.Click += new System.EventHandler(this.AddBehaviourClick);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox4.Location = new System.Drawing.Point(23, 0);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 21);
            this.pictureBox4.TabIndex = 16;
            this.pictureBox4.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox4, "Remove");
            this.pictureBox4.Click += new System.EventHandler(this.RemoveBehaviourClick);
            // 
            // medicationName1
            // 
            this.medicationName1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medicationName1.Location = new System.Drawing.Point(535, 4);
            this.medicationName1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.medicationName1.Name = "medicationName1";
            this.medicationName1.Size = new System.Drawing.Size(1, 20);
            this.medicationName1.TabIndex = 4;
            // 
            // medicationName2
            // 
            this.medicationName2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medicationName2.Location = new System.Drawing.Point(535, 29);
            this.medicationName2.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.medicationName2.Name = "medicationName2";
            this.medicationName2.Size = new System.Drawing.Size(1, 20);
            this.medicationName2.TabIndex = 9;
            // 
            // medicationName3
            // 
            this.medicationName3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medicationName3.Location = new System.Drawing.Point(535, 54);
            this.medicationName3.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.medicationName3.Name = "medicationName3";
            this.medicationName3.Size = new System.Drawing.Size(1, 20);
            this.medicationName3.TabIndex = 13;
            // 
            // medicationName4
            // 
            this.medicationName4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medicationName4.Location = new System.Drawing.Point(535, 79);
            this.medicationName4.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.medicationName4.Name = "medicationName4";
            this.medicationName4.Size = new System.Drawing.Size(1, 20);
            this.medicationName4.TabIndex = 19;
            // 
            // medicationName5
            // 
            this.medicationName5.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medicationName5.Location = new System.Drawing.Point(535, 104);
            this.medicationName5.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.medicationName5.Name = "medicationName5";
            this.medicationName5.Size = new System.Drawing.Size(1, 20);
            this.medicationName5.TabIndex = 23;
            // 
            // medicationName6
            // 
            this.medicationName6.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medicationName6.Location = new System.Drawing.Point(535, 129);
            this.medicationName6.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.medicationName6.Name = "medicationName6";
            this.medicationName6.Size = new System.Drawing.Size(1, 20);
            this.medicationName6.TabIndex = 29;
            // 
            // validator
            // 
            this.validator.ContainerControl = this;
            // 
            // panelLabels
            // 
            this.panelLabels.Controls.Add(this.tableLayoutPanel2);
            this.panelLabels.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLabels.Location = new System.Drawing.Point(0, 0);
            this.panelLabels.Name = "panelLabels";
            this.panelLabels.Size = new System.Drawing.Size(606, 13);
            this.panelLabels.TabIndex = 13;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.54546F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel2.Controls.Add(this.lblSideEffects, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblOutcome, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblMedicationName, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(606, 17);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // lblSideEffects
            // 
            this.lblSideEffects.AutoSize = true;
            this.lblSideEffects.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSideEffects.Location = new System.Drawing.Point(336, 0);
            this.lblSideEffects.Name = "lblSideEffects";
            this.lblSideEffects.Size = new System.Drawing.Size(64, 13);
            this.lblSideEffects.TabIndex = 2;
            this.lblSideEffects.Text = "Side Effects";
            // 
            // lblOutcome
            // 
            this.lblOutcome.AutoSize = true;
            this.lblOutcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutcome.Location = new System.Drawing.Point(245, 0);
            this.lblOutcome.Name = "lblOutcome";
            this.lblOutcome.Size = new System.Drawing.Size(50, 13);
            this.lblOutcome.TabIndex = 1;
            this.lblOutcome.Text = "Outcome";
            // 
            // lblMedicationName
            // 
            this.lblMedicationName.AutoSize = true;
            this.lblMedicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMedicationName.Location = new System.Drawing.Point(3, 0);
            this.lblMedicationName.Name = "lblMedicationName";
            this.lblMedicationName.Size = new System.Drawing.Size(96, 13);
            this.lblMedicationName.TabIndex = 0;
            this.lblMedicationName.Text = "Interventions Used";
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tableLayoutPanel1);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 13);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(606, 153);
            this.panelContent.TabIndex = 14;
            // 
            // InterventionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.panelLabels);
            this.Name = "InterventionPanel";
            this.Size = new System.Drawing.Size(606, 166);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPic6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.pnlPic5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.pnlPic4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.pnlPic3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pnlPic1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlPic2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
            this.panelLabels.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Control Declarations
        /// <summary>
        /// Designer controls; the constructor groups them by row into InterventionRowItem objects.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlPic6;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.Panel pnlPic5;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Panel pnlPic4;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Panel pnlPic3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Panel pnlPic1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox outcome1;
        private System.Windows.Forms.ComboBox outcome2;
        private System.Windows.Forms.ComboBox outcome3;
        private System.Windows.Forms.ComboBox outcome4;
        private System.Windows.Forms.ComboBox outcome5;
        private System.Windows.Forms.ComboBox outcome6;
        private Simple.InterventionComboBox interventionComboBox1;
        private Simple.InterventionComboBox interventionComboBox2;
        private Simple.InterventionComboBox interventionComboBox3;
        private Simple.InterventionComboBox interventionComboBox4;
        private Simple.InterventionComboBox interventionComboBox5;
        private Simple.InterventionComboBox interventionComboBox6;
        private Simple.SideEffectsComboBox side1;
        private Simple.SideEffectsComboBox side2;
        private Simple.SideEffectsComboBox side3;
        private Simple.SideEffectsComboBox side4;
        private Simple.SideEffectsComboBox side5;
        private Simple.SideEffectsComboBox side6;
        private System.Windows.Forms.TextBox medicationName1;
        private System.Windows.Forms.TextBox medicationName2;
        private System.Windows.Forms.TextBox medicationName3;
        private System.Windows.Forms.TextBox medicationName4;
        private System.Windows.Forms.TextBox medicationName5;
        private System.Windows.Forms.TextBox medicationName6;
        private System.Windows.Forms.Panel pnlPic2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ErrorProvider validator;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelLabels;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblSideEffects;
        private System.Windows.Forms.Label lblOutcome;
        private System.Windows.Forms.Label lblMedicationName;
        private System.Windows.Forms.Panel panelContent;
        #endregion
    }
}
