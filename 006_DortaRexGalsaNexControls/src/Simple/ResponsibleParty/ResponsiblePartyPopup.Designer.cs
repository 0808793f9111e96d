using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple.ResponsibleParty
{
    public class ResponsiblePartyPopup : Base.SelectionPopup
    {
        public class SelectedTypeEventArgs : System.EventArgs
        {
            public Objects.Business.Enums.ResponsiblePartyType Type { get; set; }
            public string Description { get; set; }
        }

        public event System.EventHandler<SelectedTypeEventArgs> OnSelectedItemChanged;
        private readonly System.Collections.Generic.IEnumerable<TextBox> _txtDescriptions;
        private readonly System.Collections.Generic.IEnumerable<RadioButton> _optTypes;

        public ResponsiblePartyPopup(bool isOldRecord, Objects.Business.Enums.ResponsiblePartyType type, string desciption)
        {
            InitializeComponent();

            optSelfOrHH.Visible = isOldRecord;

            _txtDescriptions = new System.Collections.Generic.List<TextBox> { txtFamilyDesc, txtHomeHealthDesc, txtHospiceDesc, txtOtherDesc };
            _optTypes =  new System.Collections.Generic.List<RadioButton> { optSelfOrHH, optSelf, optFamily, optHomeHealth, optHospice, optOther };

            foreach (var optType in _optTypes)
            {
                optType.Checked = optType.Tag.Equals(type);
            }
            foreach (var txtDescription in _txtDescriptions)
            {
                if (txtDescription.Tag.Equals(type))
                {
                    txtDescription.Text = desciption;
                }
            }
        }

        void OnOptionChanged(object sender, System.EventArgs e)
        {
            var opt = sender as RadioButton;

            if (!opt.Checked)
            {
                return;
            }

            string description = null;

            foreach (var txtDesc in _txtDescriptions)
            {
                txtDesc.Enabled = txtDesc.Tag.Equals(opt.Tag);

                if (txtDesc.Enabled)
                {
                    description = txtDesc.Text.Trim();
                }
            }

            OnSelectedItemChanged?.Invoke(this, new SelectedTypeEventArgs { Description = description, Type = (Objects.Business.Enums.ResponsiblePartyType)opt.Tag });
        }

        void OnDescriptionChanged(object sender, System.EventArgs e)
        {
            var txt = sender as TextBox;
            OnSelectedItemChanged?.Invoke(this, new SelectedTypeEventArgs { Description = txt.Text.Trim(), Type = (Objects.Business.Enums.ResponsiblePartyType)txt.Tag });
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private RadioButton optSelfOrHH;
        private RadioButton optSelf;
        private RadioButton optFamily;
        private RadioButton optHomeHealth;
        private RadioButton optHospice;
        private RadioButton optOther;
        private TextBox txtFamilyDesc;
        private TextBox txtHomeHealthDesc;
        private TextBox txtHospiceDesc;
        private TextBox txtOtherDesc;
        private System.Windows.Forms.TableLayoutPanel pnlBody;
        private ToolTip toolTip;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBody = new System.Windows.Forms.TableLayoutPanel();
            this.optSelfOrHH = new System.Windows.Forms.RadioButton();
            this.optSelf = new System.Windows.Forms.RadioButton();
            this.optFamily = new System.Windows.Forms.RadioButton();
            this.optHomeHealth = new System.Windows.Forms.RadioButton();
            this.optHospice = new System.Windows.Forms.RadioButton();
            this.optOther = new System.Windows.Forms.RadioButton();
            this.txtFamilyDesc = new System.Windows.Forms.TextBox();
            this.txtHomeHealthDesc = new System.Windows.Forms.TextBox();
            this.txtHospiceDesc = new System.Windows.Forms.TextBox();
            this.txtOtherDesc = new System.Windows.Forms.TextBox();
            this.pnlContents.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContents
            // 
            this.pnlContents.AutoSize = true;
            this.pnlContents.Controls.Add(this.pnlBody);
            // 
            // optSelfOrHH
            // 
            this.optSelfOrHH.AutoSize = true;
            this.optSelfOrHH.Dock = System.Windows.Forms.DockStyle.Top;
            this.optSelfOrHH.Checked = false;
            this.optSelfOrHH.Name = "optSelfOrHH";
            this.optSelfOrHH.TabIndex = 1;
            this.optSelfOrHH.TabStop = true;
            this.optSelfOrHH.Text = "Self of HH";
            this.optSelfOrHH.UseVisualStyleBackColor = true;
            this.optSelfOrHH.Tag = Objects.Business.Enums.ResponsiblePartyType.SelfOrHH;
            this.optSelfOrHH.CheckedChanged += OnOptionChanged;
            // 
            // optSelf
            // 
            this.optSelf.AutoSize = true;
            this.optSelf.Dock = System.Windows.Forms.DockStyle.Top;
            this.optSelf.Checked = false;
            this.optSelf.Name = "optSelf";
            this.optSelf.TabIndex = 2;
            this.optSelf.TabStop = true;
            this.optSelf.Text = "Self";
            this.optSelf.UseVisualStyleBackColor = true;
            this.optSelf.Tag = Objects.Business.Enums.ResponsiblePartyType.Self;
            this.optSelf.CheckedChanged += OnOptionChanged;
            // 
            // optFamily
            // 
            this.optFamily.AutoSize = true;
            this.optFamily.Dock = System.Windows.Forms.DockStyle.Top;
            this.optFamily.Checked = false;
            this.optFamily.Name = "optFamily";
            this.optFamily.TabIndex = 3;
            this.optFamily.TabStop = true;
            this.optFamily.Text = "Family";
            this.optFamily.UseVisualStyleBackColor = true;
            this.optFamily.Tag = Objects.Business.Enums.ResponsiblePartyType.Family;
            this.optFamily.CheckedChanged += OnOptionChanged;
            // 
            // txtFamilyDesc
            // 
            this.txtFamilyDesc.Enabled = false;
            this.txtFamilyDesc.AutoSize = true;
            this.txtFamilyDesc.TabStop = true;
            this.txtFamilyDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFamilyDesc.Name = "txtFamilyDesc";
            this.txtFamilyDesc.TextChanged += OnDescriptionChanged;
            this.txtFamilyDesc.TabIndex = 7;
            this.txtFamilyDesc.Tag = Objects.Business.Enums.ResponsiblePartyType.Family;
            // 
            // optHomeHealth
            // 
            this.optHomeHealth.AutoSize = true;
            this.optHomeHealth.Dock = System.Windows.Forms.DockStyle.Top;
            this.optHomeHealth.Checked = false;
            this.optHomeHealth.Name = "optHomeHealth";
            this.optHomeHealth.TabIndex = 4;
            this.optHomeHealth.TabStop = true;
            this.optHomeHealth.Text = "Home Health";
            this.optHomeHealth.UseVisualStyleBackColor = true;
            this.optHomeHealth.Tag = Objects.Business.Enums.ResponsiblePartyType.HomeHealth;
            this.optHomeHealth.CheckedChanged += OnOptionChanged;
            // 
            // txtHomeHealthDesc
            // 
            this.txtHomeHealthDesc.Enabled = false;
            this.txtHomeHealthDesc.AutoSize = true;
            this.txtHomeHealthDesc.TabStop = true;
            this.txtHomeHealthDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHomeHealthDesc.Name = "txtHomeHealthDesc";
            this.txtHomeHealthDesc.TextChanged += OnDescriptionChanged;
            this.txtHomeHealthDesc.TabIndex = 8;
            this.txtHomeHealthDesc.Tag = Objects.Business.Enums.ResponsiblePartyType.HomeHealth;
            // 
            // optHospice
            // 
            this.optHospice.AutoSize = true;
            this.optHospice.Dock = System.Windows.Forms.DockStyle.Top;
            this.optHospice.Checked = false;
            this.optHospice.Name = "optHospice";
            this.optHospice.TabIndex = 5;
            this.optHospice.TabStop = true;
            this.optHospice.Text = "Hospice";
            this.optHospice.UseVisualStyleBackColor = true;
            this.optHospice.Tag = Objects.Business.Enums.ResponsiblePartyType.Hospice;
            this.optHospice.CheckedChanged += OnOptionChanged;
            // 
            // txtHospiceDesc
            // 
            this.txtHospiceDesc.Enabled = false;
            this.txtHospiceDesc.AutoSize = true;
            this.txtHospiceDesc.TabStop = true;
            this.txtHospiceDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHospiceDesc.Name = "txtHospiceDesc";
            this.txtHospiceDesc.TextChanged += OnDescriptionChanged;
            this.txtHospiceDesc.TabIndex = 9;
            this.txtHospiceDesc.Tag = Objects.Business.Enums.ResponsiblePartyType.Hospice;
            //
            // optOther
            //
            this.optOther.AutoSize = true;
            this.optOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.optOther.Checked = false;
            this.optOther.Name = "optOther";
            this.optOther.TabIndex = 6;
            this.optOther.TabStop = true;
            this.optOther.Text = "Other";
            this.optOther.UseVisualStyleBackColor = true;
            this.optOther.Tag = Objects.Business.Enums.ResponsiblePartyType.Other;
            this.optOther.CheckedChanged += OnOptionChanged;
            // 
            // txtOtherDesc
            // 
            this.txtOtherDesc.Enabled = false;
            this.txtOtherDesc.AutoSize = true;
            this.txtOtherDesc.TabStop = true;
            this.txtOtherDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOtherDesc.Name = "txtOtherDesc";
            this.txtOtherDesc.TextChanged += OnDescriptionChanged;
            this.txtOtherDesc.TabIndex = 10;
            this.txtOtherDesc.Tag = Objects.Business.Enums.ResponsiblePartyType.Other;

            // pnlBody
            // 
            this.pnlBody.AutoSize = true;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBody.ColumnCount = 2;
            this.pnlBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.pnlBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Padding = new System.Windows.Forms.Padding(4, 10, 4, 4);
            this.pnlBody.RowCount = 6;
            this.pnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBody.Controls.Add(this.optSelfOrHH, 0, 0);
            this.pnlBody.Controls.Add(this.optSelf, 0, 1);
            this.pnlBody.Controls.Add(this.optFamily, 0, 2);
            this.pnlBody.Controls.Add(this.txtFamilyDesc, 1, 2);
            this.pnlBody.Controls.Add(this.optHomeHealth, 0, 3);
            this.pnlBody.Controls.Add(this.txtHomeHealthDesc, 1, 3);
            this.pnlBody.Controls.Add(this.optHospice, 0, 4);
            this.pnlBody.Controls.Add(this.txtHospiceDesc, 1, 4);
            this.pnlBody.Controls.Add(this.optOther, 0, 5);
            this.pnlBody.Controls.Add(this.txtOtherDesc, 1, 5);
            this.pnlBody.TabIndex = 0;

            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Size = new System.Drawing.Size(260, 190);
            this.Name = "ResponsiblePartyPopup";
            this.pnlContents.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
