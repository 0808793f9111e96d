/*
 * A popup with a vitals sub-control and a column of radio buttons that pick a ChartingType for a
 * charting object. The constructor reads the current facility and hides the category combo and
 * every radio button. OnLoad then runs PrepareControls, which shows what the facility settings
 * enable and resizes the popup, followed by BindControls, which turns on the button matching
 * RequiredCharting and wires the toggles. Choosing a button writes its type to the charting
 * object, and the category combo is bound two-way to RequiredChartingRefId. With the parameterless
 * constructor both objects are null, so the vitals part is hidden and nothing is bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class VitalDataToCollectPopup : SelectionPopup
    {
        private IVitalsToRecordObject _vitalsToObject;

        private IRequiredChartingToRecordObject _chartingToObject;

        /// <summary>
        /// Each button's Tag holds its ChartingType, which BindControls and OnChartingChanged read.
        /// </summary>
        private IEnumerable<RadRadioButton> _radioButtons;

        private AssistedLivingCenter _alc;

        public VitalDataToCollectPopup()
        {
            InitializeComponent();

            // In the designer, the facility lookup and hiding are skipped and _radioButtons stays
            // null.
            if (!DesignMode)
            {
                _alc = EnvironmentInfo.CurrentFacility;
                _radioButtons = new[]
                {
                    btnNoCharting,
                    btnCharting,
                    btnWoundObservation,
                    btnIntake,
                    btnOutput,
                    btnBowelActivity,
                };

                cboChartingNoteCategories.Visible = false;
                foreach (var radioButton in _radioButtons)
                {
                    radioButton.Visible = false;
                }
            }
        }

        public VitalDataToCollectPopup(IVitalsToRecordObject vitalsToObject, IRequiredChartingToRecordObject chartingToObject) :
            this()
        {
            _vitalsToObject = vitalsToObject;
            _chartingToObject = chartingToObject;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            PrepareControls();
            BindControls();
        }

        private void PrepareControls()
        {
            // Without vitals the popup becomes 250x180, and without charting it becomes 122x180.
            // When both are null, the later size wins.
            if (_vitalsToObject == null)
            {
                ctrVitalDataToCollect.Visible = false;
                ClientSize = new Size(250, 180);
            }
            else
            {
                ctrVitalDataToCollect.Treatment = _vitalsToObject;
            }

            if (_chartingToObject == null)
            {
                ClientSize = new Size(122, 180);
            }
            else
            {
                btnNoCharting.Visible = true;
                btnCharting.Visible = _alc.ChartingNotesEnabled;
                cboChartingNoteCategories.Visible = btnCharting.Visible;
                cboChartingNoteCategories.Enabled = _chartingToObject.RequiredCharting == ChartingType.ChartingNote;
                var chartNoteCatetories = DataCache.GetChartNoteCategories(_alc, true);
                cboChartingNoteCategories.Items.Clear();
                // This placeholder carries Guid.Empty, so an unchosen category reads as Guid.Empty
                // rather than null.
                cboChartingNoteCategories.Items.Add(new RadListDataItem("--SELECT--", Guid.Empty));
                foreach (var chartNoteCategory in chartNoteCatetories)
                {
                    cboChartingNoteCategories.Items.Add(
                        new RadListDataItem(chartNoteCategory.CategoryTitle, chartNoteCategory.GUID));
                }

                cboChartingNoteCategories.SelectedIndex = 0;
                btnWoundObservation.Visible = _alc.EnableWoundManagement;
                // The wound button can be visible yet disabled when the order is not a wound
                // order.
                btnWoundObservation.Enabled = _chartingToObject.IsWoundOrder;
                btnIntake.Visible = _alc.EnableIntakeOutput;
                btnOutput.Visible = _alc.EnableIntakeOutput;

                var patientInfo = DataCache.GetPatientInfo(_chartingToObject.PatientGuid);
                // When no patient info is found, bowel tracking counts as on, so the facility flag
                // alone decides.
                btnBowelActivity.Visible = _alc.EnableBowelHealthMonitoring && (patientInfo?.TrackBowelHealth ?? true);
            }
        }

        private void BindControls()
        {
            if (_chartingToObject == null)
            {
                return;
            }

            // A button matching the current RequiredCharting is turned on and made visible even if
            // facility settings hid it, so an existing value stays shown. The handler is attached
            // after the initial state is set, so this setup does not write back.
            foreach (var radioButton in _radioButtons)
            {
                var value = (ChartingType?)radioButton.Tag;
                var bind = value == _chartingToObject.RequiredCharting;
                radioButton.ToggleState = bind ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                radioButton.Visible = radioButton.Visible || bind;
                radioButton.ToggleStateChanged += OnChartingChanged;
            }

            cboChartingNoteCategories.Visible = btnCharting.Visible;
            if (btnCharting.Visible)
            {
                cboChartingNoteCategories.DataBindings.Clear();
                // Formatting is on and the value is pushed on each change, keeping the chosen
                // category and RequiredChartingRefId in step.
                cboChartingNoteCategories.DataBindings.Add(
                    new Binding(
                        "SelectedValue",
                        _chartingToObject,
                        "RequiredChartingRefId",
                        true,
                        DataSourceUpdateMode.OnPropertyChanged));
            }
        }

        /// <summary>
        /// Off events are ignored, so only the newly selected button writes. Senders without a
        /// ChartingType Tag are also ignored.
        /// </summary>
        private void OnChartingChanged(object sender, StateChangedEventArgs args)
        {
            if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.Off)
            {
                return;
            }

            var button = sender as RadRadioButton;

            var value = button?.Tag as ChartingType?;
            if (!value.HasValue)
            {
                return;
            }

            cboChartingNoteCategories.Enabled = value == ChartingType.ChartingNote;
            if (value == ChartingType.ChartingNote)
            {
                // The ref id is written before the type, so listeners to the RequiredCharting
                // change see the category already set. Choosing a charting note while "--SELECT--"
                // is still selected stores Guid.Empty.
                _chartingToObject.RequiredChartingRefId = (Guid?)cboChartingNoteCategories.SelectedValue;
            }

            _chartingToObject.RequiredCharting = value.Value;
        }

        private IContainer components;

        private RadRadioButton btnNoCharting;

        private RadRadioButton btnCharting;

        private RadRadioButton btnWoundObservation;

        private RadRadioButton btnIntake;

        private RadRadioButton btnOutput;

        private RadRadioButton btnBowelActivity;

        private TableLayoutPanel tlpMain;

        private TableLayoutPanel tlpCharting;

        private RadDropDownList cboChartingNoteCategories;

        private VitalDataToCollectPopupControl ctrVitalDataToCollect;

        private ToolTip toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            cboChartingNoteCategories = new RadDropDownList();
            tlpMain = new TableLayoutPanel();
            tlpCharting = new TableLayoutPanel();
            ctrVitalDataToCollect = new VitalDataToCollectPopupControl();
            btnNoCharting = new RadRadioButton();
            btnCharting = new RadRadioButton();
            btnWoundObservation = new RadRadioButton();
            btnIntake = new RadRadioButton();
            btnOutput = new RadRadioButton();
            btnBowelActivity = new RadRadioButton();
            toolTip = new ToolTip(components);
            pnlContents.SuspendLayout();
            tlpMain.SuspendLayout();
            tlpCharting.SuspendLayout();
            ((ISupportInitialize)cboChartingNoteCategories).BeginInit();
            ((ISupportInitialize)btnNoCharting).BeginInit();
            ((ISupportInitialize)btnCharting).BeginInit();
            ((ISupportInitialize)btnWoundObservation).BeginInit();
            ((ISupportInitialize)btnIntake).BeginInit();
            ((ISupportInitialize)btnOutput).BeginInit();
            ((ISupportInitialize)btnBowelActivity).BeginInit();
            SuspendLayout();

            cboChartingNoteCategories.AutoSize = false;
            cboChartingNoteCategories.Margin = new Padding(3, 5, 3, 3);
            cboChartingNoteCategories.BackColor = Color.White;
            cboChartingNoteCategories.Dock = DockStyle.Fill;
            cboChartingNoteCategories.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
            cboChartingNoteCategories.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cboChartingNoteCategories.Location = new Point(0, 0);
            cboChartingNoteCategories.Name = "cboChartingNoteType";
            cboChartingNoteCategories.Size = new Size(50, 20);
            cboChartingNoteCategories.TabIndex = 0;

            pnlContents.Controls.Add(tlpMain);
            pnlContents.Size = new Size(358, 197);

            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new ColumnStyle());
            tlpMain.ColumnStyles.Add(new ColumnStyle());
            tlpMain.Controls.Add(ctrVitalDataToCollect, 0, 0);
            tlpMain.Controls.Add(tlpCharting, 1, 0);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 1;
            tlpMain.RowStyles.Add(new RowStyle());
            tlpMain.Size = new Size(350, 180);

            tlpCharting.ColumnCount = 2;
            tlpCharting.ColumnStyles.Add(new ColumnStyle());
            tlpCharting.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tlpCharting.Controls.Add(btnNoCharting, 0, 0);
            tlpCharting.Controls.Add(btnCharting, 0, 1);
            tlpCharting.Controls.Add(btnWoundObservation, 0, 2);
            tlpCharting.Controls.Add(btnIntake, 0, 3);
            tlpCharting.Controls.Add(btnOutput, 0, 4);
            tlpCharting.Controls.Add(btnBowelActivity, 0, 5);
            tlpCharting.Controls.Add(cboChartingNoteCategories, 1, 1);
            tlpCharting.Dock = DockStyle.Fill;
            tlpCharting.Location = new Point(0, 0);
            tlpCharting.Name = "tlpCharting";
            tlpCharting.RowCount = 7;
            tlpCharting.RowStyles.Add(new RowStyle());
            tlpCharting.RowStyles.Add(new RowStyle());
            tlpCharting.RowStyles.Add(new RowStyle());
            tlpCharting.RowStyles.Add(new RowStyle());
            tlpCharting.RowStyles.Add(new RowStyle());
            tlpCharting.RowStyles.Add(new RowStyle());
            tlpCharting.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpCharting.Size = new Size(240, 180);
            tlpCharting.TabIndex = 0;

            ctrVitalDataToCollect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ctrVitalDataToCollect.Dock = DockStyle.Fill;
            ctrVitalDataToCollect.Location = new Point(0, 0);
            ctrVitalDataToCollect.Name = "ctrVitalDataToCollect";
            ctrVitalDataToCollect.Size = new Size(104, 160);
            ctrVitalDataToCollect.TabIndex = 0;
            ctrVitalDataToCollect.Treatment = null;

            btnNoCharting.AutoSize = false;
            btnNoCharting.CheckState = CheckState.Checked;
            btnNoCharting.Dock = DockStyle.Fill;
            btnNoCharting.Location = new Point(0, 0);
            btnNoCharting.Name = "btnNoCharting";
            btnNoCharting.Size = new Size(100, 18);
            btnNoCharting.TabIndex = 1;
            btnNoCharting.Text = "No Additional Charting";
            tlpCharting.SetColumnSpan(btnNoCharting, 2);
            btnNoCharting.Tag = ChartingType.Undefined;
            btnNoCharting.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            btnNoCharting.ButtonElement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);

            btnCharting.AutoSize = false;
            btnCharting.Dock = DockStyle.Fill;
            btnCharting.Location = new Point(0, 0);
            btnCharting.Name = "btnCharting";
            btnCharting.Size = new Size(100, 18);
            btnCharting.TabIndex = 2;
            btnCharting.TabStop = false;
            btnCharting.Text = "Charting Note";
            btnCharting.Tag = ChartingType.ChartingNote;
            btnCharting.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            btnCharting.ButtonElement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);

            btnWoundObservation.AutoSize = false;
            btnWoundObservation.Dock = DockStyle.Fill;
            btnWoundObservation.Location = new Point(0, 0);
            btnWoundObservation.Name = "btnWoundObservation";
            btnWoundObservation.Size = new Size(100, 18);
            btnWoundObservation.TabIndex = 2;
            btnWoundObservation.TabStop = false;
            btnWoundObservation.Text = "Wound Observation";
            tlpCharting.SetColumnSpan(btnWoundObservation, 2);
            btnWoundObservation.Tag = ChartingType.WoundObservation;
            btnWoundObservation.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            btnWoundObservation.ButtonElement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);

            btnIntake.AutoSize = false;
            btnIntake.Dock = DockStyle.Fill;
            btnIntake.Location = new Point(0, 0);
            btnIntake.Name = "btnIntake";
            btnIntake.Size = new Size(100, 18);
            btnIntake.TabIndex = 2;
            btnIntake.TabStop = false;
            btnIntake.Text = "Intake";
            tlpCharting.SetColumnSpan(btnIntake, 2);
            btnIntake.Tag = ChartingType.Intake;
            btnIntake.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            btnIntake.ButtonElement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);

            btnOutput.AutoSize = false;
            btnOutput.Dock = DockStyle.Fill;
            btnOutput.Location = new Point(0, 0);
            btnOutput.Name = "btnOutput";
            btnOutput.Size = new Size(100, 18);
            btnOutput.TabIndex = 2;
            btnOutput.TabStop = false;
            btnOutput.Text = "Output";
            tlpCharting.SetColumnSpan(btnOutput, 2);
            btnOutput.Tag = ChartingType.Output;
            btnOutput.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            btnOutput.ButtonElement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);

            btnBowelActivity.AutoSize = true;
            btnBowelActivity.Dock = DockStyle.Fill;
            btnBowelActivity.Location = new Point(0, 0);
            btnBowelActivity.Name = "btnBowelActivity";
            btnBowelActivity.Size = new Size(100, 18);
            btnBowelActivity.TabIndex = 2;
            btnBowelActivity.TabStop = false;
            btnBowelActivity.Text = "Bowel Activity";
            tlpCharting.SetColumnSpan(btnBowelActivity, 2);
            btnBowelActivity.Tag = ChartingType.BowelActivity;
            btnBowelActivity.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            btnBowelActivity.ButtonElement.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);

            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(360, 180);
            Name = "VitalDataToCollectPopup";
            pnlContents.ResumeLayout(false);
            tlpMain.ResumeLayout(false);
            tlpCharting.ResumeLayout(false);
            ((ISupportInitialize)btnNoCharting).EndInit();
            ((ISupportInitialize)btnCharting).EndInit();
            ((ISupportInitialize)btnWoundObservation).EndInit();
            ((ISupportInitialize)btnIntake).EndInit();
            ((ISupportInitialize)btnOutput).EndInit();
            ((ISupportInitialize)btnBowelActivity).EndInit();
            ((ISupportInitialize)cboChartingNoteCategories).EndInit();
            ResumeLayout(false);
        }
    }
}
