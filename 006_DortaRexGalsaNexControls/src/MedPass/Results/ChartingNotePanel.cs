/*
 * Shows and edits a charting note result through a category drop-down, an observed date-time
 * picker and a multi-line note box, laid out as three sections of a flexible column layout. The
 * constructor loads the facility's chart note categories once into a GUID-to-title map, registers
 * the sections and fills the drop-down from that map. Assigning AdminResult gives the same map to
 * the result and binds the three controls two-way to its Notes, CategoryId and ObservedDateTime
 * properties. RegisterTheControls and ResetControls let a caller set and clear warning status on
 * the mandatory-field labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using static DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class ChartingNotePanel : FlexibleColumnLayout, IPanelExtention
    {
        /// <summary>
        /// Category titles keyed by GUID, built in the constructor and handed to each result
        /// assigned to AdminResult.
        /// </summary>
        IDictionary<Guid, string> _categories = null;
        ChartingNoteResult _adminResult = null;

        public ChartingNotePanel()
        {
            InitializeComponent();

            // This must be filled before PrepareControls runs, because that method reads it to
            // build the drop-down items.
            _categories = DataCache.GetChartNoteCategories(EnvironmentInfo.CurrentFacility, true)
                .ToDictionary(c => c.GUID, c => c.CategoryTitle);

            this.MaxWidthForTwoColumn = 5000;
            TwoColumnAspectRatio = 33;
            // Sections register in the order category, observed, notes, with the AddBreaker calls
            // placed between them by layout style.
            RegisterCommonCtl(tlpCategory);
            this.AddBreaker(LayoutStyle.ThreeColumn);
            RegisterCommonCtl(tlpObserved);
            this.AddBreaker(LayoutStyle.TwoColumn);
            this.AddBreaker(LayoutStyle.ThreeColumn);
            RegisterCommonCtl(tlpNotes);
            
            ConvertPanelToFlowLayout();
            PrepareControls();

            this.IsHiddenFromView = false;
        }

        public BaseAdminResult AdminResult
        {
            get { return _adminResult; }
            // The result gets the panel's category map before binding, so it carries the same
            // GUID-to-title map the drop-down was built from.
            internal set
            {
                _adminResult = value as ChartingNoteResult;
                _adminResult.Categories = _categories;
                BindControls();
            }
        }

        private void PrepareControls()
        {
            SpellCheckHelper.SetupSpellChecker(txtNotes);
            cboCategory.Items.Clear();
            // Index 0 is a placeholder whose value is Guid.Empty, and it is selected by default
            // until a result is bound.
            cboCategory.Items.Add(new Telerik.WinControls.UI.RadListDataItem("--SELECT--", Guid.Empty));
            foreach (var kvp in _categories)
            {
                cboCategory.Items.Add(new Telerik.WinControls.UI.RadListDataItem(kvp.Value, kvp.Key));
            }
            cboCategory.SelectedIndex = 0;
        }

        private void BindControls()
        {
            // Each binding is cleared before it is added, because WinForms rejects a second
            // binding to the same property; this lets AdminResult be set more than once. With
            // OnPropertyChanged, every edit is written to the result at once rather than on
            // validation.
            txtNotes.DataBindings.Clear();
            txtNotes.DataBindings.Add(new Binding("Text", _adminResult, "Notes", true, DataSourceUpdateMode.OnPropertyChanged));
            cboCategory.DataBindings.Clear();
            cboCategory.DataBindings.Add(new Binding("SelectedValue", _adminResult, "CategoryId", true, DataSourceUpdateMode.OnPropertyChanged));
            dtpObserved.DataBindings.Clear();
            dtpObserved.DataBindings.Add(new Binding("Value", _adminResult, "ObservedDateTime", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// Adds one entry per mandatory field, each pairing a control with an action that switches
        /// a label to Warning status.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.CN_Notes, new KeyValuePair<Control, Action>(txtNotes, () => lblNotes.Status = StatusType.Warning));
            typeToControl.Add(MissedField.CN_Category, new KeyValuePair<Control, Action>(txtNotes, () => lblCategory.Status = StatusType.Warning));
        }

        /// <summary>
        /// Puts both labels back to Normal, undoing the warnings set by the actions from
        /// RegisterTheControls.
        /// </summary>
        public void ResetControls()
        {
            lblNotes.Status = StatusType.Normal;
            lblCategory.Status = StatusType.Normal;
        }

        /// <summary>
        /// The panel itself is the control the caller hosts.
        /// </summary>
        public Control GetControl()
        {
            return this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// dtpObserved.MaxDate takes the value of DateTime.Now at the moment this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCategory = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblObserved = new System.Windows.Forms.Label();
            this.lblNotes = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.cboCategory = new Telerik.WinControls.UI.RadDropDownList();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.dtpObserved = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.tlpCategory = new System.Windows.Forms.TableLayoutPanel();
            this.tlpObserved = new System.Windows.Forms.TableLayoutPanel();
            this.tlpNotes = new System.Windows.Forms.TableLayoutPanel();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObserved)).BeginInit();
            this.tlpCategory.SuspendLayout();
            this.tlpObserved.SuspendLayout();
            this.tlpNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpCategory);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpObserved);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpNotes);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpNotes, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpObserved, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpCategory, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategory.Location = new System.Drawing.Point(4, 1);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.RelatedControl = this.cboCategory;
            this.lblCategory.Size = new System.Drawing.Size(74, 26);
            this.lblCategory.TabIndex = 0;
            this.lblCategory.Text = "Category:";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblObserved
            // 
            this.lblObserved.AutoSize = true;
            this.lblObserved.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblObserved.Location = new System.Drawing.Point(4, 28);
            this.lblObserved.Name = "lblObserved";
            this.lblObserved.Size = new System.Drawing.Size(74, 26);
            this.lblObserved.TabIndex = 1;
            this.lblObserved.Text = "Observed:";
            this.lblObserved.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 0);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.RelatedControl = this.txtNotes;
            this.lblNotes.Size = new System.Drawing.Size(54, 20);
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Note:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboCategory
            // 
            this.cboCategory.BackColor = System.Drawing.Color.White;
            this.cboCategory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboCategory.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboCategory.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboCategory.Location = new System.Drawing.Point(85, 4);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(214, 20);
            this.cboCategory.TabIndex = 0;
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.AutoScroll = true;
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(63, 3);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.tlpNotes.SetRowSpan(this.txtNotes, 2);
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(134, 56);
            this.txtNotes.TabIndex = 2;
            // 
            // dtpObserved
            // 
            this.dtpObserved.CustomFormat = "g";
            this.dtpObserved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dtpObserved.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpObserved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtpObserved.Location = new System.Drawing.Point(85, 31);
            this.dtpObserved.MaxDate = System.DateTime.Now;
            this.dtpObserved.Name = "dtpObserved";
            this.dtpObserved.Size = new System.Drawing.Size(214, 20);
            this.dtpObserved.TabIndex = 1;
            this.dtpObserved.TabStop = false;
            // 
            // tlpCategory
            // 
            this.tlpCategory.ColumnCount = 2;
            this.tlpCategory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpCategory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCategory.Controls.Add(this.lblCategory, 0, 0);
            this.tlpCategory.Controls.Add(this.cboCategory, 1, 0);
            this.tlpCategory.Location = new System.Drawing.Point(80, 26);
            this.tlpCategory.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCategory.Name = "tlpCategory";
            this.tlpCategory.RowCount = 1;
            this.tlpCategory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCategory.Size = new System.Drawing.Size(303, 30);
            this.tlpCategory.TabIndex = 0;
            // 
            // tlpObserved
            // 
            this.tlpObserved.ColumnCount = 2;
            this.tlpObserved.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpObserved.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpObserved.Controls.Add(this.lblObserved, 0, 0);
            this.tlpObserved.Controls.Add(this.dtpObserved, 1, 0);
            this.tlpObserved.Location = new System.Drawing.Point(80, 82);
            this.tlpObserved.Margin = new System.Windows.Forms.Padding(0);
            this.tlpObserved.Name = "tlpObserved";
            this.tlpObserved.RowCount = 1;
            this.tlpObserved.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpObserved.Size = new System.Drawing.Size(303, 30);
            this.tlpObserved.TabIndex = 0;
            // 
            // tlpNotes
            // 
            this.tlpNotes.ColumnCount = 2;
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpNotes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNotes.Controls.Add(this.lblNotes, 0, 0);
            this.tlpNotes.Controls.Add(this.txtNotes, 1, 0);
            this.tlpNotes.Location = new System.Drawing.Point(100, 284);
            this.tlpNotes.Margin = new System.Windows.Forms.Padding(0);
            this.tlpNotes.Name = "tlpNotes";
            this.tlpNotes.RowCount = 2;
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpNotes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpNotes.Size = new System.Drawing.Size(200, 66);
            this.tlpNotes.TabIndex = 1;
            // 
            // ChartingNotePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartingNotePanel";
            this.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpObserved)).EndInit();
            this.tlpCategory.ResumeLayout(false);
            this.tlpCategory.PerformLayout();
            this.tlpObserved.ResumeLayout(false);
            this.tlpObserved.PerformLayout();
            this.tlpNotes.ResumeLayout(false);
            this.tlpNotes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private BaseControls.MandatoryFieldLabel lblCategory;
        private System.Windows.Forms.Label lblObserved;
        private BaseControls.MandatoryFieldLabel lblNotes;
        private System.Windows.Forms.TableLayoutPanel tlpCategory;
        private System.Windows.Forms.TableLayoutPanel tlpObserved;
        private System.Windows.Forms.TableLayoutPanel tlpNotes;
        private Telerik.WinControls.UI.RadDropDownList cboCategory;
        private Simple.DateTimePickerWithBounds dtpObserved;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
    }
}
