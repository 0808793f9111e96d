/*
 * Shows one wound as a row: a title built from the wound's type and location, and a drop-down of
 * WoundObservationCode values. Whenever the selection changes, the chosen code is copied into
 * ObservationCode, which stays at the enum's default until then. The public constructor chains to
 * the private one, so the designer controls and enum items exist before the title is written.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class WoundObservationResultItem : Base
    {
        public WoundObservationResultItem(PatientWoundInfo woundInfo) : this()
        {
            this.PatientWoundInfo = woundInfo;
            // For example, a wound whose type description is A and whose full location is B gets
            // the title "A : B".
            lblTitle.Text = $"{woundInfo.Type.Description()} : {woundInfo.FullLocation}";
        }

        public string Title => lblTitle.Text;

        public PatientWoundInfo PatientWoundInfo { get; private set; }
        public WoundObservationCode ObservationCode { get; private set; }

        WoundObservationResultItem()
        {
            InitializeComponent();
            ComboBoxHelper.BindEnum<WoundObservationCode>(cboWoundObservationCode, default(WoundObservationCode), "- SELECT -");
            cboWoundObservationCode.SelectedValueChanged += OnWoundObservationCodeChanged;
        }

        private void OnWoundObservationCodeChanged(object sender, System.EventArgs e)
        {
            // SelectedValue is read as a nullable code, so an empty selection, which is null,
            // yields the enum's default instead of throwing.
            this.ObservationCode = ((WoundObservationCode?)this.cboWoundObservationCode.SelectedValue).GetValueOrDefault();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new TableLayoutPanel();
            this.lblTitle = new Label();
            this.cboWoundObservationCode = new System.Windows.Forms.ComboBox();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblLesion";
            this.lblTitle.Size = new System.Drawing.Size(64, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Lesion - <desc>";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboWoundObservationCode
            // 
            this.cboWoundObservationCode.AutoSize = false;
            this.cboWoundObservationCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboWoundObservationCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWoundObservationCode.FormattingEnabled = true;
            this.cboWoundObservationCode.Location = new System.Drawing.Point(0, 0);
            this.cboWoundObservationCode.Name = "cboWoundObservationCode";
            this.cboWoundObservationCode.Size = new System.Drawing.Size(85, 21);
            this.cboWoundObservationCode.TabIndex = 0;
            //
            // pnlContent
            //
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.ColumnCount = 3;
            this.pnlContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            this.pnlContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            this.pnlContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75));
            this.pnlContent.RowCount = 1;
            this.pnlContent.RowStyles.Add(new RowStyle());
            this.pnlContent.Controls.Add(this.lblTitle, 0, 0);
            this.pnlContent.Controls.Add(this.cboWoundObservationCode, 1, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(606, 40);
            this.pnlContent.TabIndex = 0;
            //
            // WoundObservationResultItem
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Name = "WoundObservationResultItem";
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cboWoundObservationCode;
        private TableLayoutPanel pnlContent;
    }
}
