/*
 * Shows a "Record:" check box beside a VitalSignEntry box that displays, as comma-joined text, the
 * vitals to record and the required charting type. Setting either business object unsubscribes
 * from the old one, refreshes the view with the check box recomputed, hands the object to the
 * entry box and then subscribes to its PropertyChanged. Changes on either object recompute
 * RecordData and refresh the text, while toggling the check box writes back to the objects. A
 * shared _updating flag stops RefreshView and the check-box handler from reacting to changes this
 * control makes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class VitalDataToCollectControl : UserControl
    {
        public VitalDataToCollectControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Vitals object whose PropertyChanged this control listens to; it is also passed on to
        /// tbVitals.
        /// </summary>
        private IVitalsToRecordObject _vitalsToObject;

        [DesignOnly(false)]
        public IVitalsToRecordObject VitalsToObject
        {
            get => _vitalsToObject;
            set
            {
                // Detach from the previous object first so the handler does not stay attached to
                // an object no longer shown.
                if (VitalsToObject != null)
                {
                    VitalsToObject.PropertyChanged -= OnPropertyChanged;
                }

                _vitalsToObject = value;
                // Passing true makes the check state come from the new object rather than from the
                // user's last click.
                RefreshView(true);
                tbVitals.VitalsToObject = value;

                if (VitalsToObject != null)
                {
                    VitalsToObject.PropertyChanged += OnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// When this is set, the check box no longer writes RecordData directly (see
        /// OnRecordStateChanged and HideCheckBox).
        /// </summary>
        private IRequiredChartingToRecordObject _chartingToObject;

        [DesignOnly(false)]
        public IRequiredChartingToRecordObject ChartingToObject
        {
            get => _chartingToObject;
            set
            {
                if (_chartingToObject != null)
                {
                    _chartingToObject.PropertyChanged -= OnPropertyChanged;
                }

                _chartingToObject = value;
                RefreshView(true);
                tbVitals.ChartingToObject = value;

                if (_chartingToObject != null)
                {
                    _chartingToObject.PropertyChanged += OnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Shared by both objects. RecordData follows whether any non-null data to record remains,
        /// so clearing the last value makes it false. The check box is left as is because
        /// RefreshView gets false.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (VitalsToObject != null)
            {
                VitalsToObject.RecordData = VitalsToObject.GetNotNullDataToRecords().Any();
            }

            RefreshView(false);
        }

        /// <summary>
        /// Set while this control changes the check box or text, so CheckedChanged and RefreshView
        /// ignore changes they caused.
        /// </summary>
        private bool _updating;

        private bool _hideCheckBox;

        public bool HideCheckBox
        {
            get => _hideCheckBox;
            set
            {
                if (_hideCheckBox != value)
                {
                    try
                    {
                        _updating = true;
                        _hideCheckBox = value;
                        // When true, the entry box is docked to fill the panel; otherwise it keeps
                        // its designer place to the right of the check box.
                        tbVitals.Dock = _hideCheckBox ? DockStyle.Fill : DockStyle.None;
                        // Turning HideCheckBox on forces recording on, and turning it off keeps
                        // the current state. _updating suppresses OnRecordStateChanged here, so
                        // RecordData is written directly below.
                        chkbxRecord.Checked = _hideCheckBox || chkbxRecord.Checked;
                        if (VitalsToObject != null && ChartingToObject == null)
                        {
                            VitalsToObject.RecordData = chkbxRecord.Checked;
                        }
                    }
                    finally
                    {
                        _updating = false;
                    }

                    RefreshView(false);
                }
            }
        }

        /// <summary>
        /// Entry box visibility always follows the check box. setCheckBox also recomputes the check
        /// state from the objects.
        /// </summary>
        private void RefreshView(bool setCheckBox)
        {
            if (_updating)
            {
                return;
            }

            try
            {
                _updating = true;
                tbVitals.Visible = chkbxRecord.Checked;
                tbVitals.Text = ConvertDataToRecordsToString();

                if (setCheckBox)
                {
                    // Checked if RecordData is true or a nonzero RequiredCharting is set. For
                    // example, RecordData false with a charting type chosen still gives true.
                    var record = VitalsToObject?.RecordData == true || ChartingToObject != null && ChartingToObject.RequiredCharting != 0;
                    chkbxRecord.Checked = record;
                    tbVitals.Visible = record;
                }
            }
            finally
            {
                _updating = false;
            }
        }

        /// <summary>
        /// If the vitals join to "A, B" and a charting type is set, the result is "A, B, " followed
        /// by its description. With no vitals text, only the description is returned.
        /// </summary>
        private string ConvertDataToRecordsToString()
        {
            var results = string.Join(", ", VitalsToObject.GetNotNullDataToRecords());
            if (ChartingToObject != null && ChartingToObject.RequiredCharting != 0)
            {
                var description = ChartingToObject.RequiredCharting.Description();
                return string.IsNullOrWhiteSpace(results) ?
                    description : 
                    string.Join(", ", results, description);
            }

            return results;
        }

        /// <summary>
        /// Handles user toggles. Unchecking clears the vitals and resets RequiredCharting to 0, and
        /// checking opens the entry popup. RecordData mirrors the box only without a charting
        /// object, since otherwise OnPropertyChanged derives it.
        /// </summary>
        private void OnRecordStateChanged(object sender, EventArgs e)
        {
            if (_updating)
            {
                return;
            }

            try
            {
                _updating = true;
                if (VitalsToObject != null)
                {
                    if (ChartingToObject == null)
                    {
                        VitalsToObject.RecordData = chkbxRecord.Checked;
                    }

                    if (!chkbxRecord.Checked)
                    {
                        VitalsToObject.ClearDataToRecords();
                    }
                }

                if (ChartingToObject != null && !chkbxRecord.Checked)
                {
                    ChartingToObject.RequiredCharting = 0;
                }

                if (chkbxRecord.Checked)
                {
                    tbVitals.ShowPopupControl();
                }
            }
            finally
            {
                _updating = false;
            }

            // Runs after _updating is cleared so its own guard does not skip it.
            RefreshView(false);
        }

        private IContainer components;

        private Panel pnlContent;

        private CheckBox chkbxRecord;

        private VitalSignEntry tbVitals;

        /// <summary>
        /// Detach the handlers so the business objects' event lists no longer reference this
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_vitalsToObject != null)
                {
                    _vitalsToObject.PropertyChanged -= OnPropertyChanged;
                }

                if (_chartingToObject != null)
                {
                    _chartingToObject.PropertyChanged -= OnPropertyChanged;
                }
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pnlContent = new Panel();
            tbVitals = new VitalSignEntry();
            chkbxRecord = new CheckBox();
            pnlContent.SuspendLayout();
            SuspendLayout();

            pnlContent.Controls.Add(tbVitals);
            pnlContent.Controls.Add(chkbxRecord);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new Size(310, 22);
            pnlContent.TabIndex = 0;

            tbVitals.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbVitals.BackColor = Color.DimGray;
            tbVitals.Location = new Point(72, 1);
            tbVitals.Name = "tbVitals";
            tbVitals.Padding = new Padding(1);
            tbVitals.Size = new Size(237, 20);
            tbVitals.TabIndex = 1;

            chkbxRecord.AutoSize = true;
            chkbxRecord.Location = new Point(0, 3);
            chkbxRecord.Name = "chkbxRecord";
            chkbxRecord.Size = new Size(64, 17);
            chkbxRecord.TabIndex = 0;
            chkbxRecord.Text = "Record:";
            chkbxRecord.UseVisualStyleBackColor = true;
            chkbxRecord.CheckedChanged += OnRecordStateChanged;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlContent);
            Name = "VitalDataToCollectControl";
            Size = new Size(310, 22);
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            ResumeLayout(false);
        }
    }
}
