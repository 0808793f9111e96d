/*
 * Shows one time slot as an editable row: a name box and start and end time pickers bound to the
 * slot through a binding source. The row does not add, remove or re-time slots itself; it raises
 * events for its container to handle. The container builds one row per slot and passes the whole
 * sorted list, so each row can tell whether it is last, and only the last row shows the add and
 * remove buttons. Any property change clears the overlap highlight and forwards start or end edits
 * as events, and Check reports the first problem that blocks saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
    public class MedPassTimeSlotControl : Base
    {
        /// <summary>
        /// BackColor doubles as the overlap state, because HasNotOverlappedControls compares it
        /// with this value, so changing either colour changes what Check treats as overlapping.
        /// </summary>
        private static readonly System.Drawing.Color _defaultBackColor = System.Drawing.Color.Transparent;
        private static readonly System.Drawing.Color _overlappedBackColor = System.Drawing.Color.Yellow;
        /// <summary>
        /// The disabled images are computed once for the type and shared by every row.
        /// </summary>
        private static readonly System.Drawing.Image _disabledAddImage = ControlsCommon.ConvertIconToDisabled(Properties.Resources.new2);
        private static readonly System.Drawing.Image _disabledDeleteImage = ControlsCommon.ConvertIconToDisabled(Properties.Resources.delete3);

        /// <summary>
        /// The sequence this row was built from, read only by UpdateControls at construction, so
        /// button state reflects the list as it was when the row was created.
        /// </summary>
        private readonly IEnumerable<MedPassTimeSlot> _timeSlots;

        private MedPassTimeSlotControl () : base()
        {
          InitializeComponent();
          // Replaces the designer's fixed time format with the localized short time format.
          dtpFrom.CustomFormat = DateFormat.ShortTimeFormat;
          dtpTo.CustomFormat = DateFormat.ShortTimeFormat;
          tooltip.SetToolTip(picAdd, Glossary.ApplyGlossary("Add a $(Med Pass)"));
          tooltip.SetToolTip(picRemove, Glossary.ApplyGlossary("Remove a $(Med Pass)"));
        }

        /// <summary>
        /// Create new instance of MedPassTimeSlotControl
        /// </summary>
        /// <param name="timeSlot"></param>
        /// <param name="timeSlots"></param>
        public MedPassTimeSlotControl(MedPassTimeSlot timeSlot, IEnumerable<MedPassTimeSlot> timeSlots) : this()
        {
            TimeSlot = timeSlot;
            _timeSlots = timeSlots;

            // UpdateControls reads both TimeSlot and _timeSlots, so they must be assigned before
            // this call.
            UpdateControls();
            TimeSlot.PropertyChanged += PropertyChanged;
            bindingSourceMPTS.DataSource = TimeSlot;
        }

        /// <summary>
        /// Gets timeslot
        /// </summary>
        public MedPassTimeSlot TimeSlot { get; }

        /// <summary>
        /// Change overlaped state of control
        /// </summary>
        /// <param name="isOverlaped"></param>
        public void ChangeOverlapedState(bool isOverlaped)
        {
            BackColor = isOverlaped ? _overlappedBackColor : _defaultBackColor;
        }

        private void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property edit, including the caption, clears the highlight; for start and end
            // edits the container's handlers then recompute overlap and mark the rows again.
            ChangeOverlapedState(false);
            if (e.PropertyName == MedPassTimeSlot.StartTimePropertyName)
                StartTimeChanged(this);
            else if (e.PropertyName == MedPassTimeSlot.EndTimePropertyName)
                EndTimeChanged(this);
        }

        private void OnAddMedPassClick(object sender, EventArgs e)
        {
            AddButtonClick(this);
        }

        private void OnRemoveMedPassClick(object sender, EventArgs e)
        {
            RemoveButtonClick(this);
        }

        /// <summary>
        /// Update controls state
        /// </summary>
        private void UpdateControls()
        {
            // Example: with 3 slots only the row at index 2 shows the buttons. A slot missing from
            // the list gives index -1, which matches only when the list is empty.
            int index = IndexOfTimeSlot(_timeSlots, TimeSlot);
            int count = _timeSlots.Count();
            pnlButtons.Visible = index == count - 1;

            if (pnlButtons.Visible)
            {
                // Add is enabled below 8 slots and remove above 1, so these buttons keep the list
                // between 1 and 8 entries; with 8 slots only remove works.
                picAdd.Enabled = count < 8;
                picAdd.BackgroundImage = picAdd.Enabled ? Properties.Resources.new2 : _disabledAddImage;
                picRemove.Enabled = count > 1;
                picRemove.BackgroundImage = picRemove.Enabled ? Properties.Resources.delete3 : _disabledDeleteImage;
            }
        }

        /// <summary>
        /// Linear search comparing with ==, returning the position of the first match, or -1 for a
        /// null list or no match.
        /// </summary>
        private static int IndexOfTimeSlot(IEnumerable<MedPassTimeSlot> timeSlots, MedPassTimeSlot timeSlot)
        {
            if (timeSlots == null)
                return -1;

            int index = 0;
            foreach (var slot in timeSlots)
            {
                if (slot == timeSlot)
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Reads the overlap state back from BackColor, which ChangeOverlapedState sets.
        /// </summary>
        private bool HasNotOverlappedControls()
        {
            return BackColor == _defaultBackColor;
        }

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nothing is subscribed.
        /// </summary>
        public event MedPassControlEventHandler StartTimeChanged = delegate { };
        public event MedPassControlEventHandler EndTimeChanged = delegate { };
        public event MedPassControlEventHandler AddButtonClick = delegate { };
        public event MedPassControlEventHandler RemoveButtonClick = delegate { };

        public bool Check()
        {
            // The checks run in order and return at the first failure, so at most one message box
            // appears: error text on lblError, then the overlap colour, then the slot's own
            // validity.
            if (!string.IsNullOrEmpty(errorProvider.GetError(lblError)))
            {
                MessageBoxOK.ShowMessageBox("Cannot Save", $"Cannot save the $(Pass) times:\r\n{ errorProvider.GetError(lblError)}", ParentForm);
                return false;
            }

            if (!HasNotOverlappedControls())
            {
                MessageBoxOK.ShowMessageBox("Cannot Save", "Cannot save the $(Pass) times:\r\nOne or more times overlap.", ParentForm);
                return false;
            }

            if (!TimeSlot.IsValid)
            {
                MessageBoxOK.ShowObjectCannotBeSaved(TimeSlot, "Time Slot", ParentForm);
                return false;
            }

            return true;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceMPTS = new System.Windows.Forms.BindingSource(this.components);
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbCaption = new System.Windows.Forms.TextBox();
            this.picAdd = new System.Windows.Forms.PictureBox();
            this.picRemove = new System.Windows.Forms.PictureBox();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMPTS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRemove)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSourceMPTS
            // 
            this.bindingSourceMPTS.DataSource = typeof(Objects.MedPassTimeSlot);
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "h:mm tt";
            this.dtpTo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceMPTS, "EndTime", true));
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(159, 3);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.ShowUpDown = true;
            this.dtpTo.Size = new System.Drawing.Size(72, 20);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.Value = new System.DateTime(1900, 1, 1, 10, 29, 0, 0);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "h:mm tt";
            this.dtpFrom.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSourceMPTS, "StartTime", true));
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(81, 3);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.ShowUpDown = true;
            this.dtpFrom.Size = new System.Drawing.Size(72, 20);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tbCaption
            // 
            this.tbCaption.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMPTS, "DisplayName", true));
            this.tbCaption.Location = new System.Drawing.Point(3, 3);
            this.tbCaption.MaxLength = 50;
            this.tbCaption.Name = "tbCaption";
            this.tbCaption.Size = new System.Drawing.Size(72, 20);
            this.tbCaption.TabIndex = 0;
            // 
            // picAdd
            // 
            this.picAdd.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.picAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.picAdd.Location = new System.Drawing.Point(0, 1);
            this.picAdd.Margin = new System.Windows.Forms.Padding(0);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new System.Drawing.Size(28, 24);
            this.picAdd.TabIndex = 15;
            this.picAdd.TabStop = false;
            this.picAdd.Click += new System.EventHandler(this.OnAddMedPassClick);
            // 
            // picRemove
            // 
            this.picRemove.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.picRemove.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picRemove.Dock = System.Windows.Forms.DockStyle.Right;
            this.picRemove.Location = new System.Drawing.Point(28, 1);
            this.picRemove.Margin = new System.Windows.Forms.Padding(0);
            this.picRemove.Name = "picRemove";
            this.picRemove.Size = new System.Drawing.Size(29, 24);
            this.picRemove.TabIndex = 14;
            this.picRemove.TabStop = false;
            this.picRemove.Click += new System.EventHandler(this.OnRemoveMedPassClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.picAdd);
            this.pnlButtons.Controls.Add(this.picRemove);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons.Location = new System.Drawing.Point(240, 0);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.pnlButtons.Size = new System.Drawing.Size(57, 26);
            this.pnlButtons.TabIndex = 10;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(233, 6);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 13);
            this.lblError.TabIndex = 17;
            // 
            // MedPassTimeSlotControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.tbCaption);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.lblError);
            this.Name = "MedPassTimeSlotControl";
            this.Size = new System.Drawing.Size(297, 26);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMPTS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRemove)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.BindingSource bindingSourceMPTS;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TextBox tbCaption;
        private System.Windows.Forms.PictureBox picAdd;
        private System.Windows.Forms.PictureBox picRemove;
        private System.Windows.Forms.ToolTip tooltip;


        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label lblError;

    }
}
