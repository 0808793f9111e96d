using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class SwitchEnvironment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            okButton = new Telerik.WinControls.UI.RadButton();
            cancelButton = new Telerik.WinControls.UI.RadButton();
            pictureBox8 = new PictureBox();
            pictureBox7 = new PictureBox();
            TitleBar = new Telerik.WinControls.UI.RadTitleBar();
            tableLayoutPanel2 = new TableLayoutPanel();
            pictureBox4 = new PictureBox();
            pictureBox9 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox10 = new PictureBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            _lblTitle = new Telerik.WinControls.UI.RadLabel();
            cboEnvironment = new Telerik.WinControls.UI.RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)okButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cancelButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TitleBar).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox10).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_lblTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cboEnvironment).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImageLayout = ImageLayout.None;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Margin = new Padding(0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(14, 35);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            okButton.ImageAlignment = ContentAlignment.MiddleLeft;
            okButton.Location = new System.Drawing.Point(170, 103);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 28);
            okButton.TabIndex = 29;
            okButton.Text = "OK";
            okButton.TextAlignment = ContentAlignment.MiddleCenter;
            okButton.TextImageRelation = TextImageRelation.Overlay;
            okButton.Click += OkButtonClick;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            cancelButton.ImageAlignment = ContentAlignment.MiddleLeft;
            cancelButton.Location = new System.Drawing.Point(251, 103);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 28);
            cancelButton.TabIndex = 30;
            cancelButton.Text = "Cancel";
            cancelButton.TextAlignment = ContentAlignment.MiddleCenter;
            cancelButton.TextImageRelation = TextImageRelation.Overlay;
            cancelButton.Click += CancelButtonClick;
            // 
            // pictureBox8
            // 
            pictureBox8.Dock = DockStyle.Right;
            pictureBox8.Location = new System.Drawing.Point(333, 38);
            pictureBox8.Margin = new Padding(0);
            pictureBox8.Name = "pictureBox8";
            pictureBox8.Size = new System.Drawing.Size(6, 97);
            pictureBox8.TabIndex = 34;
            pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            pictureBox7.Dock = DockStyle.Left;
            pictureBox7.Location = new System.Drawing.Point(0, 38);
            pictureBox7.Margin = new Padding(0);
            pictureBox7.Name = "pictureBox7";
            pictureBox7.Size = new System.Drawing.Size(5, 97);
            pictureBox7.TabIndex = 33;
            pictureBox7.TabStop = false;
            // 
            // TitleBar
            // 
            TitleBar.BackColor = System.Drawing.Color.Transparent;
            TitleBar.Text = "Change Environment";
            TitleBar.Dock = DockStyle.Top;
            TitleBar.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            TitleBar.ForeColor = System.Drawing.Color.White;
            TitleBar.Location = new System.Drawing.Point(14, 0);
            TitleBar.Margin = new Padding(0);
            TitleBar.Name = "TitleBar";
            TitleBar.RootElement.ForeColor = System.Drawing.Color.White;
            TitleBar.Size = new System.Drawing.Size(311, 38);
            TitleBar.TabIndex = 27;
            TitleBar.TabStop = false;
            TitleBar.Text = "Change Environment";
            TitleBar.ThemeName = "SkinnedPanel";
            ((Telerik.WinControls.Primitives.FillPrimitive)TitleBar.GetChildAt(0).GetChildAt(0)).BackColor2 = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.FillPrimitive)TitleBar.GetChildAt(0).GetChildAt(0)).BackColor3 = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.FillPrimitive)TitleBar.GetChildAt(0).GetChildAt(0)).BackColor4 = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).Width = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).LeftWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).TopWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).RightWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).BottomWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).LeftColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).TopColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).RightColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).BottomColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).LeftShadowColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).TopShadowColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).RightShadowColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).BottomShadowColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).ForeColor2 = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).ForeColor3 = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).ForeColor4 = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).InnerColor = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).InnerColor2 = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).InnerColor3 = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).InnerColor4 = System.Drawing.Color.Empty;
            ((Telerik.WinControls.Primitives.BorderPrimitive)TitleBar.GetChildAt(0).GetChildAt(1)).ForeColor = System.Drawing.Color.Empty;
            ((Telerik.WinControls.UI.RadImageButtonElement)TitleBar.GetChildAt(0).GetChildAt(2).GetChildAt(2).GetChildAt(2)).ForeColor = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.FillPrimitive)TitleBar.GetChildAt(0).GetChildAt(2).GetChildAt(2).GetChildAt(2).GetChildAt(0)).BackColor = System.Drawing.Color.FromArgb(64, 0, 128);
            ((Telerik.WinControls.Primitives.FillPrimitive)TitleBar.GetChildAt(0).GetChildAt(2).GetChildAt(2).GetChildAt(2).GetChildAt(0)).Name = "CloseButtonFill";
            ((Telerik.WinControls.Primitives.TextPrimitive)TitleBar.GetChildAt(0).GetChildAt(2).Children[1]).ForeColor = System.Drawing.Color.White;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackgroundImageLayout = ImageLayout.Stretch;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Controls.Add(TitleBar, 1, 0);
            tableLayoutPanel2.Controls.Add(pictureBox4, 0, 0);
            tableLayoutPanel2.Controls.Add(pictureBox9, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Top;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(339, 38);
            tableLayoutPanel2.TabIndex = 32;
            // 
            // pictureBox4
            // 
            pictureBox4.Location = new System.Drawing.Point(0, 0);
            pictureBox4.Margin = new Padding(0);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(14, 38);
            pictureBox4.TabIndex = 0;
            pictureBox4.TabStop = false;
            // 
            // pictureBox9
            // 
            pictureBox9.Location = new System.Drawing.Point(325, 0);
            pictureBox9.Margin = new Padding(0);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new System.Drawing.Size(14, 38);
            pictureBox9.TabIndex = 2;
            pictureBox9.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = DockStyle.Fill;
            pictureBox2.Location = new System.Drawing.Point(14, 0);
            pictureBox2.Margin = new Padding(0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(200, 35);
            pictureBox2.TabIndex = 1;
            pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.BackgroundImageLayout = ImageLayout.None;
            pictureBox3.Location = new System.Drawing.Point(214, 0);
            pictureBox3.Margin = new Padding(0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(111, 35);
            pictureBox3.TabIndex = 2;
            pictureBox3.TabStop = false;
            // 
            // pictureBox10
            // 
            pictureBox10.BackgroundImageLayout = ImageLayout.None;
            pictureBox10.Location = new System.Drawing.Point(325, 0);
            pictureBox10.Margin = new Padding(0);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new System.Drawing.Size(14, 35);
            pictureBox10.TabIndex = 2;
            pictureBox10.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 111F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            tableLayoutPanel1.Controls.Add(pictureBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(pictureBox2, 1, 0);
            tableLayoutPanel1.Controls.Add(pictureBox3, 2, 0);
            tableLayoutPanel1.Controls.Add(pictureBox10, 3, 0);
            tableLayoutPanel1.Dock = DockStyle.Bottom;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 135);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(339, 35);
            tableLayoutPanel1.TabIndex = 31;
            // 
            // _lblTitle
            // 
            _lblTitle.Location = new System.Drawing.Point(26, 54);
            _lblTitle.Name = "_lblTitle";
            _lblTitle.Size = new System.Drawing.Size(162, 16);
            _lblTitle.TabIndex = 36;
            _lblTitle.Text = "Select the Environment to Use:";
            _lblTitle.TextAlignment = ContentAlignment.MiddleCenter;
            // 
            // cboEnvironment
            // 
            cboEnvironment.AutoCompleteMode = AutoCompleteMode.None;
            cboEnvironment.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            cboEnvironment.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cboEnvironment.Location = new System.Drawing.Point(30, 77);
            cboEnvironment.MaxLength = 32767;
            cboEnvironment.Name = "cboEnvironment";
            cboEnvironment.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            cboEnvironment.Size = new System.Drawing.Size(295, 19);
            cboEnvironment.TabIndex = 37;
            // 
            // SwitchEnvironment
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(339, 170);
            Controls.Add(cboEnvironment);
            Controls.Add(_lblTitle);
            Controls.Add(pictureBox8);
            Controls.Add(pictureBox7);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Controls.Add(tableLayoutPanel2);
            Controls.Add(tableLayoutPanel1);
            Name = "SwitchEnvironment";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SwitchEnvironment";
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)okButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)cancelButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox8).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox7).EndInit();
            ((System.ComponentModel.ISupportInitialize)TitleBar).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox9).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox10).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_lblTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)cboEnvironment).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadButton okButton;
        private Telerik.WinControls.UI.RadButton cancelButton;
        private PictureBox pictureBox8;
        private PictureBox pictureBox7;
        public Telerik.WinControls.UI.RadTitleBar TitleBar;
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox pictureBox4;
        private PictureBox pictureBox9;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox10;
        private TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadLabel _lblTitle;
        private Telerik.WinControls.UI.RadDropDownList cboEnvironment;
    }
}
