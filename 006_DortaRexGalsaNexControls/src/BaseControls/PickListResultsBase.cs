/*
 * Provides the base row control for pick-list results. It holds one PickListItem, shows the item's
 * instructions in a balloon tooltip on an info icon, and manages icons for adding, editing and
 * removing the item's result note. Setting Item builds the tooltip text, switches between the
 * controlled and normal icon style, sets the back color and then calls UpdateNoteIcon. The note
 * click handlers open AddResultNoteDialog or clear the note, then refresh the icons. The column
 * Display methods do nothing here, the width constants and ComputeDropDownWidth help subclasses
 * size their columns, and _typeToControl lets callers move focus to a field's control. Item must
 * be set before UpdateNoteIcon runs or a note icon is clicked, because both read _item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Properties;
using System.Drawing;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
	public class PickListResultsBase : Base
	{
		#region Display Constants
		// if changing column widths, adjust 
		public const int BODY_LOCATION_WIDTH = 83;		// PickListResultsForPhysicalAssessments, PickListResultsForAreaAssessments
		public const int FOLLOW_UP_WIDTH = 156;			// PickListResultsForAdls
		public const int RESULT_NOW_WIDTH = 48;			// PickListResultsForAdls, PickListResultsForPhysicalAssessments
		public const int UNIT_WIDTH = 50;				// PickListResultsForTreatments for GalsaNex, PickListResultsForAdls to accommodate (in)
		public const int NON_PHARM_INTERVENTIONS_WIDTH = 146;	// PickListResultsForTreatments, PickListResultsForAdls
		public const int EXCEPTION_WIDTH = 80;					// PickListResultsForNurseTasks, PickListResultsForTreatments
        public const int EBOX_WIDTH = 57;                       // PickListResultsForDrawerUnlock
		#endregion

		internal enum FollowUpState {DontUse, PromtCreation, UseDefaultValues, UseCustomTime, ImmediatelyResult}
        private PickListItem _item;
		private System.ComponentModel.IContainer components;

        protected System.Windows.Forms.PictureBox picInfo;
		protected System.Windows.Forms.ToolTip ttInstructions;
		protected PictureBox picNote;
		protected ToolTip ttNormal;
        protected ErrorProvider errorProvider1;
		protected PictureBox picEditNote;

		/// <summary>
		/// Maps each MissedField to an action that focuses its control; the dictionary starts
		/// empty, so a field must be added before SetFocusTo asks for it.
		/// </summary>
		protected Dictionary<MissedField, System.Action> _typeToControl = new Dictionary<MissedField, Action>();

		public PickListResultsBase() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each column flag below returns a fixed value and each Display method does nothing, so a
		/// subclass that shows or hides a column overrides both the flag and the method.
		/// </summary>
		public virtual bool BodyLocationDisplayed => true;

		public virtual void DisplayBodyLocationColumn(bool display)
		{
			
		}

        public virtual void DisplayVitalResultColumn(bool display)
        {

        }

		public virtual bool VitalResultDisplayed 
		{
			get { return true; }
			private set {  }
		}

		public virtual bool UnitsDisplayed => false;

		public virtual void DisplayUnits(bool display)
		{
			
		}

		public virtual bool FollowUpDisplayed => false;

		public virtual void DisplayFollowUp(bool display)
		{

		}

		public virtual bool NonPharmInterventionsDisplayed => false;

		public virtual void DisplayNonPharmInterventions(bool display)
		{
			
		}

		public virtual bool ExceptionDisplayed => true;

		public virtual void DisplayException(bool display)
		{
			
		}

        public virtual bool EBoxIsDisplayed => false;

		public virtual void DisplayEBoxColumn(bool display)
		{
			
		}

        // Sets focus to the control corresponding to the value passed in 
        public void SetFocusTo(MissedField field)
        {
            // The dictionary indexer throws KeyNotFoundException for a field with no registered
            // action.
            this._typeToControl[field]();
        }

		public virtual PickListItem Item
		{
			get { return this._item; }
			set
			{
				// The item is stored first so that UpdateNoteIcon, called at the end, reads the
				// new item; value must not be null, since the next line dereferences it.
				this._item = value;

				string instructionText = value.Instructions;
				// For example, instructions "Take with food" and facility note "X" become "Take
				// with food", a blank line, then "NOTE: X".
				if (!string.IsNullOrEmpty(value.FacilityNote))
					instructionText += "\r\n\r\nNOTE: " + value.FacilityNote;

				// The average duration line, and the two-person line after it, are added only for
				// ADL items.
				if (value.IsADL)
				{
					// Display the Average Duration time for ADL cards on hover over of the information icon.
					instructionText += Environment.NewLine + "Average duration " + value.AvgDurationMinutes + " minutes";

                    // Notify pill carts that the medication card requires two people.
                    if (value.RequireTwoPeople)
                    {
                        instructionText += Environment.NewLine + "Requires two people";
                    }
				}

                ttInstructions.SetToolTip(this.picInfo, instructionText);

				// Both branches set the title, icon and image, because the same tooltip and
				// picture box are reused whenever Item changes, and a controlled item's warning
				// style must not carry over to the next item.
				if (value.IsControlled)
				{
					ttInstructions.ToolTipTitle = "Controlled Medication";
					ttInstructions.ToolTipIcon = ToolTipIcon.Warning;
					picInfo.BackgroundImage = Resources.controlledImage;
					picInfo.BackgroundImageLayout = ImageLayout.Zoom;
					BackColor = Color.White;
				}
				else
				{
					ttInstructions.ToolTipTitle = "";
					ttInstructions.ToolTipIcon = ToolTipIcon.None;
					picInfo.BackgroundImage = Resources.info_small;
					picInfo.BackgroundImageLayout = ImageLayout.Center;
					BackColor = Color.White;
				}

				// The final color depends only on RequireSecondSignature, and it replaces the
				// white set in either branch above.
				BackColor = value.RequireSecondSignature ? System.Drawing.Color.Plum : System.Drawing.Color.White;

				UpdateNoteIcon();
			}
		}

		/// <summary>
		/// The note icon is hidden for tasks. With no note it shows the add image, or the light
		/// variant when the icon is disabled, and hides the edit icon. With a note, clicking
		/// picNote removes the note and the edit icon appears, and both tooltips include the note
		/// text.
		/// </summary>
		public virtual void UpdateNoteIcon()
		{
			picNote.Visible = !this._item.IsTask;

			// Short-circuit order matters: when ResultLoaded is false, Result is never read.
			if (!this._item.ResultLoaded || string.IsNullOrEmpty(this._item.Result.AdditionalComments))
			{
				picNote.BackgroundImage = picNote.Enabled ? Resources.note_add : Resources.note_add_light;
				picEditNote.Visible = false; // no note to edit
				this.ttNormal.SetToolTip(picNote, "Add Note");
			}
			else
			{
				picNote.BackgroundImage = Resources.note_edit_remove;
				string toolTipText = "Click to Remove Note:\r\n\r\n" + this._item.Result.AdditionalComments;
				this.ttNormal.SetToolTip(this.picNote, toolTipText);

				picEditNote.Visible = true; // allow editing
				toolTipText = "Click to Edit Note:\r\n\r\n" + this._item.Result.AdditionalComments;
				this.ttNormal.SetToolTip(this.picEditNote, toolTipText);
			}
		}

		private void ToolTipMouseEnter(Object sender, EventArgs e)
		{
			// Both tooltips are passed to FixToolTip whenever the pointer enters any of the three
			// icons.
			FixToolTip(this.ttNormal);
			FixToolTip(this.ttInstructions);
		}

        public virtual int[] ColumnWidths
        {
            // A null value means this base class supplies no column widths.
            get { return null; }
        }

        /// <summary>
        /// Adds together the widest item text measured in the combo's font, a vertical scroll bar
        /// width when there are more items than DefaultItemsCountInDropDown, and 25. For example, a
        /// widest text of 120 with the scroll bar needed gives 120 + scroll bar + 25, and an empty
        /// list gives 25.
        /// </summary>
        public static int ComputeDropDownWidth(RadDropDownList comboBox)
        {
            int maxWidth = 0;
            foreach (RadListDataItem item in comboBox.Items)
            {
                int width = TextRenderer.MeasureText(item.Text, comboBox.Font).Width;
                if (width > maxWidth)
                    maxWidth = width;
            }

            // Calculate to see if a vertical scroll bar is needed, and if so, add its width to the result.
            int vertScrollBarWidth = (comboBox.Items.Count > comboBox.DefaultItemsCountInDropDown) ?
                                      System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0;

            // The 25 is a bit of "magic," but works well.  Feel free to change as needed or desired.
            return maxWidth + vertScrollBarWidth + 25;
        }

        protected virtual void PickListResultsBaseLoad(object sender, EventArgs e)
        {
            // BringToFront puts the icons at the top of the z-order, so they draw above the child
            // controls the row also holds.
            this.picInfo.BringToFront();
			this.picNote.BringToFront();
			this.picEditNote.BringToFront();

			// This prevents overlapping in some screens (Eg Treatments)
			this.picNote.Location = new System.Drawing.Point(this.Width - picNote.Width, 0); // Default Add Note Icon on right
			this.picEditNote.Location = new System.Drawing.Point(this.picNote.Left, this.picNote.Height/2); // place edit note icon in middle right.
        }

		private void PicNoteClick(Object sender, EventArgs e)
		{
			// AdministerTreatment(false) is called when Result is null because the next step reads
			// Result.AdditionalComments.
			if (this._item.Result == null)
				this._item.AdministerTreatment(false);

			// The click toggles the note: an empty note opens the dialog to add one, and an
			// existing note is cleared.
			if (string.IsNullOrEmpty(this._item.Result.AdditionalComments))
				new AddResultNoteDialog().ShowDialog(this.ParentForm, new PickListItem[] { this._item });
			else
				this._item.Result.AdditionalComments = null;

			UpdateNoteIcon();
		}

		private void PicEditNote_Click(Object sender, EventArgs e)
		{
			// The edit icon always opens the dialog, whatever the current note, and then refreshes
			// the icons.
			new AddResultNoteDialog().ShowDialog(this.ParentForm, new PickListItem[] { this._item });

			UpdateNoteIcon();
		}

		/// <summary>
		/// Only ttInstructions raises this event. A balloon wider than the working area of the
		/// parent form's screen is narrowed to that width minus 25, with its height unchanged; with
		/// no parent form, nothing changes.
		/// </summary>
		private void OnTooltipPopup(Object sender, PopupEventArgs e)
		{
			Form form = this.ParentForm;
			if (form != null)
			{
				Rectangle bounds = Screen.FromControl(form).WorkingArea;

				if (e.ToolTipSize.Width > bounds.Width)
					e.ToolTipSize = new Size(bounds.Width - 25, e.ToolTipSize.Height);
			}
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The right padding of 22 reserves the icon column: picNote at x 785 plus its width of 22
		/// equals the control width of 807. The edit icon starts hidden until UpdateNoteIcon finds
		/// a note.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.picInfo = new System.Windows.Forms.PictureBox();
			this.ttInstructions = new System.Windows.Forms.ToolTip(this.components);
			this.picNote = new System.Windows.Forms.PictureBox();
			this.ttNormal = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.picEditNote = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picNote)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picEditNote)).BeginInit();
			this.SuspendLayout();
			// 
			// picInfo
			// 
			this.picInfo.BackgroundImage = Properties.Resources.info_small;
			this.picInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picInfo.Location = new System.Drawing.Point(0, 0);
			this.picInfo.Name = "picInfo";
			this.picInfo.Size = new System.Drawing.Size(22, 22);
			this.picInfo.TabIndex = 8;
			this.picInfo.TabStop = false;
			this.picInfo.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
			// 
			// ttInstructions
			// 
			this.ttInstructions.AutoPopDelay = 15000;
			this.ttInstructions.InitialDelay = 500;
			this.ttInstructions.IsBalloon = true;
			this.ttInstructions.ReshowDelay = 100;
			this.ttInstructions.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.ttInstructions.ToolTipTitle = "Instructions";
			this.ttInstructions.Popup += new System.Windows.Forms.PopupEventHandler(this.OnTooltipPopup);
			// 
			// picNote
			// 
			this.picNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picNote.BackgroundImage = Properties.Resources.note_add;
			this.picNote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picNote.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picNote.Location = new System.Drawing.Point(785, 0);
			this.picNote.Name = "picNote";
			this.picNote.Size = new System.Drawing.Size(22, 22);
			this.picNote.TabIndex = 9;
			this.picNote.TabStop = false;
			this.ttNormal.SetToolTip(this.picNote, "Attach Note");
			this.picNote.Click += new System.EventHandler(this.PicNoteClick);
			this.picNote.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
			// 
			// ttNormal
			// 
			this.ttNormal.AutoPopDelay = 15000;
			this.ttNormal.InitialDelay = 500;
			this.ttNormal.ReshowDelay = 100;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// picEditNote
			// 
			this.picEditNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picEditNote.BackgroundImage = Properties.Resources.note_edit_remove_half;
			this.picEditNote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picEditNote.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picEditNote.Location = new System.Drawing.Point(763, 11);
			this.picEditNote.Name = "picEditNote";
			this.picEditNote.Size = new System.Drawing.Size(22, 11);
			this.picEditNote.TabIndex = 10;
			this.picEditNote.TabStop = false;
			this.picEditNote.Visible = false;
			this.picEditNote.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
			this.picEditNote.Click += new System.EventHandler(this.PicEditNote_Click);
			this.ttNormal.SetToolTip(this.picEditNote, "Edit Note");
			// 
			// PickListResultsBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.picEditNote);
			this.Controls.Add(this.picNote);
			this.Controls.Add(this.picInfo);
			this.Name = "PickListResultsBase";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 22, 0);
			this.Size = new System.Drawing.Size(807, 56);
			this.Load += new System.EventHandler(this.PickListResultsBaseLoad);
			((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picNote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picEditNote)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
