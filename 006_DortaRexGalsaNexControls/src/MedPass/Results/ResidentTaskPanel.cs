/*
 * Edits one resident task result in a WinForms panel through four labelled rows: task name, due
 * time, reminder offset and notes. The constructor builds the rows, hands them to the flexible
 * layout base, then fills the reminder list and sets up spell checking on the notes. Setting
 * AdminResult rebinds every input two-way to the new result. RegisterTheControls and ResetControls
 * let a caller put the task-name label into a warning state and clear it again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class ResidentTaskPanel : FlexibleColumnLayout, IPanelExtention
    {
        /// <summary>
        /// Reminder offsets in minutes from the due time: negative values fire before it, 0 at it,
        /// positive after it. Only the entries titled "after" are positive. The list is static, and
        /// each panel binds its own copy of it as its data source.
        /// </summary>
        private static List<DurationItem> _reminders = new List<DurationItem>
        {
            new DurationItem(0, "0 minutes"),
            new DurationItem(-5, "5 minutes"),
            new DurationItem(-10, "10 minutes"),
            new DurationItem(-15, "15 minutes"),
            new DurationItem(-30, "30 minutes"),
            new DurationItem(-60, "1 hour"),
            new DurationItem(-120, "2 hours"),
            new DurationItem(-180, "3 hours"),
            new DurationItem(-240, "4 hours"),
            new DurationItem(-300, "5 hours"),
            new DurationItem(-360, "6 hours"),
            new DurationItem(-420, "7 hours"),
            new DurationItem(-480, "8 hours"),
            new DurationItem(-540, "9 hours"),
            new DurationItem(-600, "10 hours"),
            new DurationItem(-660, "11 hours"),
            new DurationItem(-720, "12 hours"),
            new DurationItem(30, "30 minutes after"),
            new DurationItem(60, "1 hour after")
        };

        private IContainer components;
        private Label lblReminder;
        private MandatoryFieldLabel lblCaption;
        private Label lblDueTime;
        private Label lblNotes;
        private TableLayoutPanel tlpCaption;
        private TableLayoutPanel tlpDueTime;
        private TableLayoutPanel tlpReminder;
        private TableLayoutPanel tlpNotes;
        private DurationComboBox cboReminder;
        private DateTimePickerWithBounds dtpDueTime;
        private RadTextBox txtNotes;
        private RadTextBox txtCaption;

        #region Construction
        public ResidentTaskPanel()
        {
            InitializeComponent();


            // Rows are registered in display order, each followed by a breaker carrying a layout
            // style; notes is the last row and gets none.
            RegisterCommonCtl(tlpCaption);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpDueTime);
            AddBreaker(LayoutStyle.TwoColumn);

            RegisterCommonCtl(tlpReminder);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpNotes);
            
            // Runs after all four rows are registered.
            ConvertPanelToFlowLayout();
            

            PrepareControls();
            IsHiddenFromView = false;
        }
        #endregion

        #region Properties
        private ResidentTaskResult _adminResult;

        public BaseAdminResult AdminResult
        {
            get { return _adminResult; }
            internal set
            {
                // A value of any other type becomes null here.
                _adminResult = value as ResidentTaskResult;

                BindControls(_adminResult);
            }
        }
        #endregion

        #region private methods

        private void PrepareControls()
        {
            SpellCheckHelper.SetupSpellChecker(txtNotes);
                       
            // The combo gets its own list copied from the static one, so the two are not the same
            // list object.
            cboReminder.DataSource = new List<DurationItem>(_reminders);
            // With Duration as the value member, SelectedValue is the offset in minutes, which is
            // what the ReminderMinutes binding reads and writes; for example, ReminderMinutes =
            // -15 selects "15 minutes".
            cboReminder.ValueMember = "Duration";
            cboReminder.DisplayMember = "Title";
        }

        
        /// <summary>
        /// Each input is bound two-way with formatting enabled, and OnPropertyChanged writes edits
        /// back to the result on every change rather than on validation.
        /// </summary>
        private void BindControls(ResidentTaskResult residentTaskResult)
        {
            // Clearing first is needed when AdminResult is set again, since WinForms rejects a
            // second binding to the same control property.
            txtNotes.DataBindings.Clear();
            txtNotes.DataBindings.Add(new Binding("Text", residentTaskResult
                , "Notes", true, DataSourceUpdateMode.OnPropertyChanged));

            cboReminder.DataBindings.Clear();
            cboReminder.DataBindings.Add(new Binding("SelectedValue", residentTaskResult
                , "ReminderMinutes", true, DataSourceUpdateMode.OnPropertyChanged));

            txtCaption.DataBindings.Clear();
            txtCaption.DataBindings.Add(new Binding("Text", residentTaskResult
                , "TaskName", true, DataSourceUpdateMode.OnPropertyChanged));
            
            dtpDueTime.DataBindings.Clear();
            // The minimum comes from this result's due time and is set before the Value binding is
            // added, so the bound time is applied against it rather than against a minimum left
            // from an earlier result.
            dtpDueTime.MinDate = residentTaskResult.TaskDueTime.RoundDownToHour();
            dtpDueTime.DataBindings.Add(new Binding("Value", residentTaskResult
                , "TaskDueTime", true, DataSourceUpdateMode.OnPropertyChanged));            

            
        }
        
        #endregion

        /// <summary>
        /// MissedField.Name is paired with the caption box and an action that turns its label to
        /// Warning; IDictionary.Add does not replace a key that is already present.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, System.Action>> typeToControl)
        {
            typeToControl.Add(MissedField.Name, new KeyValuePair<Control, System.Action>(txtCaption,
                                                                                          () =>
                                                                                          lblCaption.Status = MandatoryFieldLabel.StatusType.Warning));
        }

        /// <summary>
        /// Undoes the warning set by the action registered above.
        /// </summary>
        public void ResetControls()
        {
            lblCaption.Status = MandatoryFieldLabel.StatusType.Normal;
        }

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Only the designer components container is disposed here; the base class handles the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each row is a two-column table with a fixed 100-pixel label column and an input filling
        /// the rest; the tables go into the base class's pnlForReplacingOnTheFlowLayaout, and the
        /// notes box spans both rows of its table and accepts Return and Tab.
        /// </summary>
        private void InitializeComponent()
        {
            lblReminder = new Label();
            lblDueTime = new Label();
            lblNotes = new Label();
            dtpDueTime = new DateTimePickerWithBounds();
            lblCaption = new MandatoryFieldLabel();
            cboReminder = new DurationComboBox();
            tlpCaption = new TableLayoutPanel();
            tlpDueTime = new TableLayoutPanel();
            tlpReminder = new TableLayoutPanel();
            tlpNotes = new TableLayoutPanel();
            txtNotes = new RadTextBox();
            txtCaption = new RadTextBox();
            pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            ((ISupportInitialize)dtpDueTime).BeginInit();
            tlpCaption.SuspendLayout();
            tlpDueTime.SuspendLayout();
            tlpReminder.SuspendLayout();
            tlpNotes.SuspendLayout();
            ((ISupportInitialize)txtNotes).BeginInit();
            ((ISupportInitialize)txtCaption).BeginInit();
            SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            pnlForReplacingOnTheFlowLayaout.Controls.Add(tlpCaption);
            pnlForReplacingOnTheFlowLayaout.Controls.Add(tlpDueTime);
            pnlForReplacingOnTheFlowLayaout.Controls.Add(tlpReminder);
            pnlForReplacingOnTheFlowLayaout.Controls.Add(tlpNotes);
            pnlForReplacingOnTheFlowLayaout.Size = new Size(724, 589);
            pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(tlpNotes, 0);
            pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(tlpReminder, 0);
            pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(tlpDueTime, 0);
            pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(tlpCaption, 0);
            pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(pnlStarter, 0);
            // 
            // lblReminder
            // 
            lblReminder.AutoSize = true;
            lblReminder.Dock = DockStyle.Fill;
            lblReminder.Location = new Point(189, 0);
            lblReminder.Name = "lblReminder";
            lblReminder.Size = new Size(108, 34);
            lblReminder.TabIndex = 0;
            lblReminder.Text = "Reminder:";
            lblReminder.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDueTime
            // 
            lblDueTime.AutoSize = true;
            lblDueTime.Dock = DockStyle.Fill;
            lblDueTime.Location = new Point(3, 0);
            lblDueTime.Name = "lblTime";
            lblDueTime.Size = new Size(74, 34);
            lblDueTime.TabIndex = 1;
            lblDueTime.Text = "Due Time:";
            lblDueTime.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNotes
            // 
            lblNotes.AutoSize = true;
            lblNotes.Dock = DockStyle.Fill;
            lblNotes.Location = new Point(3, 0);
            lblNotes.Name = "lblNotes";
            lblNotes.Size = new Size(74, 55);
            lblNotes.TabIndex = 0;
            lblNotes.Text = "Description:";
            lblNotes.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cboReminder
            // 
            cboReminder.DrawMode = DrawMode.OwnerDrawFixed;
            cboReminder.FormattingEnabled = true;
            cboReminder.BackColor = Color.White;
            cboReminder.Dock = DockStyle.Bottom;
            cboReminder.DropDownStyle = ComboBoxStyle.DropDownList;
            cboReminder.Location = new Point(83, 3);
            cboReminder.Name = "cboReminder";
            cboReminder.Size = new Size(214, 20);
            cboReminder.TabIndex = 0;
            // 
            // dtpDueTime
            // 
            dtpDueTime.CustomFormat = "g";
            dtpDueTime.Dock = DockStyle.Bottom;
            dtpDueTime.Format = DateTimePickerFormat.Custom;
            dtpDueTime.ImeMode = ImeMode.NoControl;
            dtpDueTime.Location = new Point(83, 3);
            dtpDueTime.Name = "dtpTime";
            dtpDueTime.Size = new Size(216, 18);
            dtpDueTime.TabIndex = 1;
            dtpDueTime.TabStop = false;
            // 
            // lblCaption
            // 
            lblCaption.AutoSize = true;
            lblCaption.Dock = DockStyle.Fill;
            lblCaption.Location = new Point(3, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(74, 34);
            lblCaption.TabIndex = 0;
            lblCaption.Text = "Task Name:";
            lblCaption.TextAlign = ContentAlignment.MiddleRight;
            lblCaption.RelatedControl = txtCaption;
            // 
            // tlpCaption
            // 
            tlpCaption.ColumnCount = 2;
            tlpCaption.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpCaption.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpCaption.Controls.Add(lblCaption, 0, 0);
            tlpCaption.Controls.Add(txtCaption, 1, 0);
            tlpCaption.Location = new Point(21, 26);
            tlpCaption.Margin = new Padding(0);
            tlpCaption.Name = "tlpCaption";
            tlpCaption.RowCount = 1;
            tlpCaption.RowStyles.Add(new RowStyle());
            tlpCaption.Size = new Size(300, 30);
            tlpCaption.TabIndex = 0;
            // 
            // txtCaption
            // 
            txtCaption.Enabled = true;
            txtCaption.AcceptsReturn = false;
            txtCaption.AcceptsTab = false;
            txtCaption.AutoScroll = false;
            txtCaption.AutoSize = true;
            txtCaption.Dock = DockStyle.Bottom;
            txtCaption.Location = new Point(83, 3);
            txtCaption.Multiline = false;
            txtCaption.Name = "txtCaption";
            txtCaption.Size = new Size(102, 18);
            txtCaption.TabIndex = 3;
            // 
            // tlpDueTime
            // 
            tlpDueTime.ColumnCount = 2;
            tlpDueTime.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpDueTime.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpDueTime.Controls.Add(lblDueTime, 0, 0);
            tlpDueTime.Controls.Add(dtpDueTime, 1, 0);
            tlpDueTime.Location = new Point(18, 147);
            tlpDueTime.Margin = new Padding(0);
            tlpDueTime.Name = "tlpDueTime";
            tlpDueTime.RowCount = 1;
            tlpDueTime.RowStyles.Add(new RowStyle());
            tlpDueTime.Size = new Size(302, 30);
            tlpDueTime.TabIndex = 1;
            // 
            // tlpReminder
            // 
            tlpReminder.ColumnCount = 2;
            tlpReminder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpReminder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpReminder.Controls.Add(lblReminder, 0, 0);
            tlpReminder.Controls.Add(cboReminder, 1, 0);
            tlpReminder.Location = new Point(18, 284);
            tlpReminder.Margin = new Padding(0);
            tlpReminder.Name = "tlpReminder";
            tlpReminder.RowCount = 1;
            tlpReminder.RowStyles.Add(new RowStyle());
            tlpReminder.Size = new Size(300, 30);
            tlpReminder.TabIndex = 1;
            // 
            // tlpNotes
            // 
            tlpNotes.ColumnCount = 2;
            tlpNotes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpNotes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpNotes.Controls.Add(lblNotes, 0, 0);
            tlpNotes.Controls.Add(txtNotes, 1, 0);
            tlpNotes.Location = new Point(18, 483);
            tlpNotes.Margin = new Padding(0);
            tlpNotes.Name = "tlpNotes";
            tlpNotes.RowCount = 2;
            tlpNotes.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpNotes.RowStyles.Add(new RowStyle());
            tlpNotes.Size = new Size(200, 66);
            tlpNotes.TabIndex = 1;
            // 
            // txtNotes
            // 
            txtNotes.AcceptsReturn = true;
            txtNotes.AcceptsTab = true;
            txtNotes.AutoScroll = true;
            txtNotes.AutoSize = false;
            txtNotes.Dock = DockStyle.Fill;
            txtNotes.Location = new Point(83, 3);
            txtNotes.Multiline = true;
            txtNotes.Name = "txtNotes";
            tlpNotes.SetRowSpan(txtNotes, 2);
            txtNotes.ScrollBars = ScrollBars.Vertical;
            txtNotes.Size = new Size(102, 56);
            txtNotes.TabIndex = 3;
            // 
            // ResidentTaskPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ResidentTaskPanel";
            Size = new Size(724, 589);
            pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            ((ISupportInitialize)dtpDueTime).EndInit();
            tlpCaption.ResumeLayout(false);
            tlpCaption.PerformLayout();
            tlpDueTime.ResumeLayout(false);
            tlpDueTime.PerformLayout();
            tlpReminder.ResumeLayout(false);
            tlpReminder.PerformLayout();
            tlpNotes.ResumeLayout(false);
            tlpNotes.PerformLayout();
            ((ISupportInitialize)txtNotes).EndInit();
            ((ISupportInitialize)txtCaption).EndInit();
            ResumeLayout(false);
        }
    }
}
