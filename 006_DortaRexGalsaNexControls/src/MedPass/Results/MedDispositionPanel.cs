/*
 * Records how a medication is disposed of: the constructor loads the organization's disposition
 * methods and reasons from the cache and registers the row tables with the flexible layout base.
 * Assigning AdminResult fills the dropdowns and then binds every input two-way to the result
 * object, so the combos already hold their items when the bound Method and Reason values are
 * pushed in. When the result has no medication yet, the patient's active treatments are offered
 * and the chosen one's details are copied into the result. RegisterTheControls and ResetControls
 * let the host flag and clear missing mandatory fields.
 */
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System;

using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Controls.SpellChecker;
namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class MedDispositionPanel : FlexibleColumnLayout, IPanelExtention
    {
        #region Fields

        private IEnumerable<MedTreatmentInfo> _medications;
        IEnumerable<DispositionMethodInfo> _methods;
        IEnumerable<DispositionReasonInfo> _reasons;
        MedDispositionResult _adminResult;
        /// <summary>
        /// First item of every combo. Its value is null in the medication list but string.Empty in
        /// the method and reason lists, so an unchosen method or reason binds as an empty string.
        /// </summary>
        private static string SELECTION_PROMPT = "--SELECT--";

        #endregion Fields

        #region Constructors

        public MedDispositionPanel()
        {
            InitializeComponent();
            // Stops here in the designer, so the cache lookups and layout registration run only at
            // run time.
            if (IsDesignMode) return;
            var organizationId = EnvironmentInfo.CurrentOrganization.OrganizationGUID;
            _methods = DataCache.GetMedDestructionMethodList(organizationId);
            _reasons = DataCache.GetMedDestructionReasonList(organizationId);
            // top-bottom - each row gets its own layouttable
            RegisterCommonCtl(tlpMedication);
            RegisterCommonCtl(tlpQuontity);
            // ConvertPanelToFlowLayout works from this sequence of registered rows and breakers,
            // so it has to run after all of them.
            AddBreaker(LayoutStyle.ThreeColumn);
            RegisterCommonCtl(tlpMethod);
            AddBreaker(LayoutStyle.TwoColumn);
            RegisterCommonCtl(tlpReason);
            AddBreaker(LayoutStyle.ThreeColumn);
            RegisterCommonCtl(tlpComment);
            ConvertPanelToFlowLayout();
            // Going through the override also runs AdoptLayoutToCurrentWidth.
            IsHiddenFromView = false;
        }
        #endregion Constructors

        #region Properties

        public BaseAdminResult AdminResult
        {
            get { return _adminResult; }
            // Callers must pass a MedDispositionResult; any other type becomes null here, and
            // PrepareControls then reads its MedicationId.
            internal set
            {
                _adminResult = value as MedDispositionResult;
                PrepareControls(_adminResult);
                BindControls(_adminResult);
            }
        }
        #endregion Properties

        #region Methods
        private void PrepareControls(MedDispositionResult result)
        {
            SpellCheckHelper.SetupSpellChecker(txtComment);
            // Detached before the list is rebuilt, so clearing it and selecting the prompt never
            // write into the result, and so repeated assignments cannot stack handlers.
            cboMedication.SelectedValueChanged -= CboMedication_SelectedValueChanged;
            tlpMedication.Visible = false;
            // The medication row appears only when no medication is set and the patient has at
            // least one active treatment; otherwise it stays hidden and the existing medication is
            // kept.
            if (result.MedicationId == Guid.Empty)
            {
                _medications = MedTreatmentList.GetActive(result.PatientId);
                if (!_medications.IsNullOrEmpty())
                {
                    tlpMedication.Visible = true;
                    cboMedication.Items.Clear();
                    cboMedication.Items.Add(new RadListDataItem(SELECTION_PROMPT, null));
                    foreach (MedTreatmentInfo treatment in _medications)
                    {
                        cboMedication.Items.Add(new RadListDataItem(treatment.Description, treatment));
                    }
                    cboMedication.SelectedIndex = 0;
                    cboMedication.SelectedValueChanged += CboMedication_SelectedValueChanged;
                }
            }
            // disposion methods
            cboMethod.Items.Clear();
            cboMethod.Items.Add(new RadListDataItem(SELECTION_PROMPT, string.Empty));
            foreach (DispositionMethodInfo method in _methods)
            {
                // Text and value are the same string, so the bound Method property stores the
                // method's name.
                cboMethod.Items.Add(new RadListDataItem(method.MedDestructionMethod, method.MedDestructionMethod));
            }
            cboMethod.SelectedIndex = 0;
            // disposion reasons
            cboReason.Items.Clear();
            cboReason.Items.Add(new RadListDataItem(SELECTION_PROMPT, string.Empty));
            foreach (DispositionReasonInfo reason in _reasons)
            {
                cboReason.Items.Add(new RadListDataItem(reason.MedDestructionReason, reason.MedDestructionReason));
            }
            cboReason.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the chosen treatment into the result. Choosing the prompt gives a null value,
        /// which resets the result to Guid.Empty, a null title, false flags and empty units.
        /// </summary>
        private void CboMedication_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_adminResult is null) return;
            var args = e as ValueChangedEventArgs;
            if (args is null) return;
            var newTx = args.NewValue as MedTreatmentInfo;

            _adminResult.MedicationId = newTx?.GUID ?? Guid.Empty;
            _adminResult.MedicationTitle = newTx?.Description;
            _adminResult.IsControlledMed = newTx?.IsControlled ?? false;
            _adminResult.IsInventoryItem = newTx?.TrackInventory ?? false;
            _adminResult.Units = newTx?.GiveUnits ?? string.Empty;
        }

        /// <summary>
        /// Each binding is cleared before it is added, because AdminResult can be assigned again.
        /// OnPropertyChanged writes edits into the result as they happen rather than on validation.
        /// </summary>
        private void BindControls(MedDispositionResult result)
        {
            lblUnits.DataBindings.Clear();
            lblUnits.DataBindings.Add("Text", result, "Units", true, DataSourceUpdateMode.OnPropertyChanged);
            txtQuantity.DataBindings.Clear();
            txtQuantity.DataBindings.Add("DecimalValue", result, "Quantity", true, DataSourceUpdateMode.OnPropertyChanged);

            cboMethod.DataBindings.Clear();
            cboMethod.DataBindings.Add("SelectedValue", result, "Method", true, DataSourceUpdateMode.OnPropertyChanged);
            cboReason.DataBindings.Clear();
            cboReason.DataBindings.Add("SelectedValue", result, "Reason", true, DataSourceUpdateMode.OnPropertyChanged);

            txtComment.DataBindings.Clear();
            txtComment.DataBindings.Add("Text", result, "Notes", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Maps each mandatory field to its input and to an action that turns its label to Warning;
        /// the comment has no entry. Dictionary.Add throws on a key that is already present, so
        /// this is called once per dictionary.
        /// </summary>
        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
            typeToControl.Add(MissedField.MD_Medication, new KeyValuePair<Control, Action>(cboMedication, () => this.lblMedication.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning));
            typeToControl.Add(MissedField.MD_Quantity, new KeyValuePair<Control, Action>(txtQuantity, () => this.lblQuontity.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning));

            typeToControl.Add(MissedField.MD_Method, new KeyValuePair<Control, Action>(cboMethod, () => this.lblMethod.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning));
            typeToControl.Add(MissedField.MD_Reason, new KeyValuePair<Control, Action>(cboReason, () => this.lblReason.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning));
        }

        /// <summary>
        /// Undoes the warnings set by the actions from RegisterTheControls by returning all four
        /// mandatory labels to Normal.
        /// </summary>
        public void ResetControls()
        {
            this.lblMedication.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblQuontity.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblMethod.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            this.lblReason.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
        }
        #endregion Methods

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Every set reflows the rows to the current width.
        /// </summary>
        public override bool IsHiddenFromView
        {
            get
            {
                return base.IsHiddenFromView;
            }
            set
            {
                base.IsHiddenFromView = value;
                AdoptLayoutToCurrentWidth();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region components

        /// <summary>
        /// Setting child index 0 in reverse order leaves pnlStarter first, followed by the
        /// medication, quantity, method, reason and comment rows. tlpMedication starts hidden and
        /// is shown only by PrepareControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMedication = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblQuontity = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblMethod = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblReason = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.lblComment = new System.Windows.Forms.Label();
            this.cboMedication = new Telerik.WinControls.UI.RadDropDownList();
            this.txtQuantity = new DortaRex.GalsaNex.Controls.Simple.DecimalTextBox();
            this.cboMethod = new Telerik.WinControls.UI.RadDropDownList();
            this.cboReason = new Telerik.WinControls.UI.RadDropDownList();
            this.txtComment = new Telerik.WinControls.UI.RadTextBox();
            this.tlpMedication = new System.Windows.Forms.TableLayoutPanel();
            this.tlpQuontity = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMethod = new System.Windows.Forms.TableLayoutPanel();
            this.tlpReason = new System.Windows.Forms.TableLayoutPanel();
            this.tlpComment = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cboMedication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).BeginInit();
            this.tlpMedication.SuspendLayout();
            this.tlpQuontity.SuspendLayout();
            this.tlpMethod.SuspendLayout();
            this.tlpReason.SuspendLayout();
            this.tlpComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpMedication);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpQuontity);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpMethod);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpReason);
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpComment);
            this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpComment, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpReason, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpMethod, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpQuontity, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpMedication, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            // 
            // lblMedication
            // 
            this.lblMedication.AutoSize = true;
            this.lblMedication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMedication.Location = new System.Drawing.Point(189, 0);
            this.lblMedication.Name = "lblMedication";
            this.lblMedication.RelatedControl = this.cboMedication;
            this.lblMedication.Size = new System.Drawing.Size(108, 34);
            this.lblMedication.TabIndex = 0;
            this.lblMedication.Text = "Medication:";
            this.lblMedication.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQuontity
            // 
            this.lblQuontity.AutoSize = true;
            this.lblQuontity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQuontity.Location = new System.Drawing.Point(189, 0);
            this.lblQuontity.Name = "lblQuontity";
            this.lblQuontity.RelatedControl = this.txtQuantity;
            this.lblQuontity.Size = new System.Drawing.Size(108, 34);
            this.lblQuontity.TabIndex = 0;
            this.lblQuontity.Text = "Quantity:";
            this.lblQuontity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDrugForm
            // 
            this.lblUnits.AutoSize = false;
            this.lblUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnits.Location = new System.Drawing.Point(189, 0);
            this.lblUnits.Name = "lblDrugForm";
            this.lblUnits.Size = new System.Drawing.Size(50, 34);
            this.lblUnits.TabIndex = 0;
            this.lblUnits.Text = "TAB";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMethod
            // 
            this.lblMethod.AutoSize = true;
            this.lblMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMethod.Location = new System.Drawing.Point(189, 0);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.RelatedControl = this.cboMethod;
            this.lblMethod.Size = new System.Drawing.Size(50, 34);
            this.lblMethod.TabIndex = 0;
            this.lblMethod.Text = "Method:";
            this.lblMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReason.Location = new System.Drawing.Point(189, 0);
            this.lblReason.Name = "lblReason";
            this.lblReason.RelatedControl = this.cboReason;
            this.lblReason.Size = new System.Drawing.Size(50, 34);
            this.lblReason.TabIndex = 0;
            this.lblReason.Text = "Reason:";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Location = new System.Drawing.Point(189, 0);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(50, 34);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment:";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMedication
            // 
            this.cboMedication.FormattingEnabled = true;
            this.cboMedication.BackColor = System.Drawing.Color.White;
            this.cboMedication.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboMedication.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboMedication.Location = new System.Drawing.Point(83, 3);
            this.cboMedication.Name = "cboMedication";
            this.cboMedication.Size = new System.Drawing.Size(214, 20);
            // 
            // cboMethod
            // 
            this.cboMethod.FormattingEnabled = true;
            this.cboMethod.BackColor = System.Drawing.Color.White;
            this.cboMethod.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboMethod.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboMethod.Location = new System.Drawing.Point(83, 3);
            this.cboMethod.Name = "cboMethod";
            this.cboMethod.Size = new System.Drawing.Size(214, 20);
            // 
            // cboReason
            // 
            this.cboReason.FormattingEnabled = true;
            this.cboReason.BackColor = System.Drawing.Color.White;
            this.cboReason.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboReason.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboReason.Location = new System.Drawing.Point(83, 3);
            this.cboReason.Name = "cboReason";
            this.cboReason.Size = new System.Drawing.Size(214, 20);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.AcceptsTab = true;
            this.txtComment.AutoScroll = true;
            this.txtComment.AutoSize = false;
            this.txtComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtComment.Location = new System.Drawing.Point(83, 3);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.tlpComment.SetRowSpan(this.txtComment, 2);
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(102, 56);
            // 
            // txtQuantity
            // 
            this.txtQuantity.AutoSize = true;
            this.txtQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQuantity.Location = new System.Drawing.Point(83, 3);
            this.txtQuantity.Margin = new System.Windows.Forms.Padding(3, 6, 0, 3);
            this.txtQuantity.Name = "txtQuontity";
            this.txtQuantity.Size = new System.Drawing.Size(100, 20);
            // 
            // tlpMedication
            // 
            this.tlpMedication.ColumnCount = 2;
            this.tlpMedication.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMedication.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMedication.Controls.Add(this.lblMedication, 0, 0);
            this.tlpMedication.Controls.Add(this.cboMedication, 1, 0);
            this.tlpMedication.Location = new System.Drawing.Point(80, 26);
            this.tlpMedication.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMedication.Name = "tlpMedication";
            this.tlpMedication.RowCount = 1;
            this.tlpMedication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMedication.Size = new System.Drawing.Size(300, 30);
            this.tlpMedication.Visible = false;
            // 
            // tlpMedication
            // 
            this.tlpMedication.ColumnCount = 2;
            this.tlpMedication.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMedication.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMedication.Controls.Add(this.lblMedication, 0, 0);
            this.tlpMedication.Controls.Add(this.cboMedication, 1, 0);
            this.tlpMedication.Location = new System.Drawing.Point(80, 26);
            this.tlpMedication.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMedication.Name = "tlpMedication";
            this.tlpMedication.RowCount = 1;
            this.tlpMedication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMedication.Size = new System.Drawing.Size(300, 30);
            // 
            // tlpQuontity
            // 
            this.tlpQuontity.ColumnCount = 3;
            this.tlpQuontity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpQuontity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tlpQuontity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpQuontity.Controls.Add(this.lblQuontity, 0, 0);
            this.tlpQuontity.Controls.Add(this.txtQuantity, 1, 0);
            this.tlpQuontity.Controls.Add(this.lblUnits, 2, 0);
            this.tlpQuontity.Location = new System.Drawing.Point(34, 446);
            this.tlpQuontity.Margin = new System.Windows.Forms.Padding(0);
            this.tlpQuontity.Name = "tlpQuontity";
            this.tlpQuontity.RowCount = 1;
            this.tlpQuontity.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpQuontity.Size = new System.Drawing.Size(300, 30);
            // 
            // tlpMethod
            // 
            this.tlpMethod.ColumnCount = 2;
            this.tlpMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMethod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMethod.Controls.Add(this.lblMethod, 0, 0);
            this.tlpMethod.Controls.Add(this.cboMethod, 1, 0);
            this.tlpMethod.Location = new System.Drawing.Point(30, 215);
            this.tlpMethod.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMethod.Name = "tlpMethod";
            this.tlpMethod.RowCount = 1;
            this.tlpMethod.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMethod.Size = new System.Drawing.Size(300, 30);
            // 
            // tlpReason
            // 
            this.tlpReason.ColumnCount = 2;
            this.tlpReason.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpReason.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpReason.Controls.Add(this.lblReason, 0, 0);
            this.tlpReason.Controls.Add(this.cboReason, 1, 0);
            this.tlpReason.Location = new System.Drawing.Point(30, 215);
            this.tlpReason.Margin = new System.Windows.Forms.Padding(0);
            this.tlpReason.Name = "tlpReason";
            this.tlpReason.RowCount = 1;
            this.tlpReason.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpReason.Size = new System.Drawing.Size(300, 30);
            // 
            // tlpComment
            // 
            this.tlpComment.ColumnCount = 2;
            this.tlpComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpComment.Controls.Add(this.lblComment, 0, 0);
            this.tlpComment.Controls.Add(this.txtComment, 1, 0);
            this.tlpComment.Location = new System.Drawing.Point(18, 483);
            this.tlpComment.Margin = new System.Windows.Forms.Padding(0);
            this.tlpComment.Name = "tlpComment";
            this.tlpComment.RowCount = 2;
            this.tlpComment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpComment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpComment.Size = new System.Drawing.Size(200, 66);
            // 
            // MedDispositionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MedDispositionPanel";
            this.Size = new System.Drawing.Size(724, 589);
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboMedication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).EndInit();
            this.tlpMedication.ResumeLayout(false);
            this.tlpMedication.PerformLayout();
            this.tlpQuontity.ResumeLayout(false);
            this.tlpQuontity.PerformLayout();
            this.tlpMethod.ResumeLayout(false);
            this.tlpMethod.PerformLayout();
            this.tlpReason.ResumeLayout(false);
            this.tlpReason.PerformLayout();
            this.tlpComment.ResumeLayout(false);
            this.tlpComment.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblMedication;
        DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblQuontity;
        /// <summary>
        /// The design-time text is replaced once the label is bound to the result's Units.
        /// </summary>
        Label lblUnits;
        DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblMethod;
        DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblReason;
        Label lblComment;
        Telerik.WinControls.UI.RadDropDownList cboMedication;
        Simple.DecimalTextBox txtQuantity;
        Telerik.WinControls.UI.RadDropDownList cboMethod;
        Telerik.WinControls.UI.RadDropDownList cboReason;
        Telerik.WinControls.UI.RadTextBox txtComment;
        private System.Windows.Forms.TableLayoutPanel tlpMedication;
        private System.Windows.Forms.TableLayoutPanel tlpQuontity;
        private System.Windows.Forms.TableLayoutPanel tlpMethod;
        private System.Windows.Forms.TableLayoutPanel tlpReason;
        private System.Windows.Forms.TableLayoutPanel tlpComment;

        #endregion components
    }
}
