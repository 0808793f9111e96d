namespace DortaRex.GalsaNex.Controls.MedPass
{
    partial class PickListItemButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.picEditOrder = new System.Windows.Forms.PictureBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.btnOptions = new DortaRex.GalsaNex.Controls.Simple.TransparentButtonDropDown();
            this.btnPlan = new DortaRex.GalsaNex.Controls.Simple.TransparentButton();
            this.CheckPictureBox = new System.Windows.Forms.PictureBox();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.pnlIntructions = new System.Windows.Forms.Panel();
            this.instructionsRTF = new System.Windows.Forms.RichTextBox();
            this.pnlPRNLastGiven = new System.Windows.Forms.Panel();
            this.lblPRNLastGiven = new System.Windows.Forms.Label();
            this.pnlTopRowsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DosageLabel = new System.Windows.Forms.Label();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.pnlDoseRoute = new System.Windows.Forms.Panel();
            this.lblRoutine = new System.Windows.Forms.Label();
            this.picDosageRight = new System.Windows.Forms.PictureBox();
            this.pnlDosageMiddle = new System.Windows.Forms.Panel();
            this.lblDosage = new System.Windows.Forms.Label();
            this.picDosageLeft = new System.Windows.Forms.PictureBox();
            this.pnlHazardInfo = new System.Windows.Forms.Panel();
            this.picInformation = new System.Windows.Forms.PictureBox();
            this.lblHazardLevel = new System.Windows.Forms.Label();
            this.btnHistory = new DortaRex.GalsaNex.Controls.Simple.TransparentButton();
            this.btnReorder = new DortaRex.GalsaNex.Controls.Simple.TransparentButton();
            this.btnInformation = new DortaRex.GalsaNex.Controls.Simple.TransparentButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picStockCountLeft = new System.Windows.Forms.PictureBox();
            this.picStockCountRight = new System.Windows.Forms.PictureBox();
            this.lblStockCount = new System.Windows.Forms.Label();
            this.pnlStockCountMiddle = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picEditOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.pnlIntructions.SuspendLayout();
            this.pnlPRNLastGiven.SuspendLayout();
            this.pnlTopRowsLayout.SuspendLayout();
            this.pnlDoseRoute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDosageRight)).BeginInit();
            this.pnlDosageMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDosageLeft)).BeginInit();
            this.pnlHazardInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStockCountRight)).BeginInit();
            this.pnlStockCountMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStockCountLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // picEditOrder
            // 
            this.picEditOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picEditOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picEditOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picEditOrder.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_pencil_square_o_blue;
            this.picEditOrder.Location = new System.Drawing.Point(4, -13);
            this.picEditOrder.Name = "picEditOrder";
            this.picEditOrder.Size = new System.Drawing.Size(24, 24);
            this.picEditOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEditOrder.TabIndex = 11;
            this.picEditOrder.TabStop = false;
            this.ttMain.SetToolTip(this.picEditOrder, "Click to Edit/Approve this order.");
            this.picEditOrder.Click += new System.EventHandler(this.picEditOrder_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOptions.BackColor = System.Drawing.Color.Transparent;
            this.btnOptions.BorderWidth = 0;
            this.btnOptions.BubbleText = null;
            this.btnOptions.ButtonColor = System.Drawing.Color.Blue;
            this.btnOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOptions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnOptions.Location = new System.Drawing.Point(111, 116);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(58, 25);
            this.btnOptions.TabIndex = 3;
            this.btnOptions.Text = "Options";
            this.btnOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOptions.Visible = false;
            // 
            // btnPlan
            // 
            this.btnPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPlan.BackColor = System.Drawing.Color.Transparent;
            this.btnPlan.BorderWidth = 0;
            this.btnPlan.BubbleText = null;
            this.btnPlan.ButtonColor = System.Drawing.Color.Blue;
            this.btnPlan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnPlan.Location = new System.Drawing.Point(9, 116);
            this.btnPlan.Name = "btnPlan";
            this.btnPlan.Size = new System.Drawing.Size(33, 25);
            this.btnPlan.TabIndex = 1;
            this.btnPlan.Text = "Plan";
            this.btnPlan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPlan.Visible = false;
            this.btnPlan.Click += new System.EventHandler(this.PlanButtonClick);
            // 
            // CheckPictureBox
            // 
            this.CheckPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CheckPictureBox.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.medpass_icon_check2;
            this.CheckPictureBox.InitialImage = null;
            this.CheckPictureBox.Location = new System.Drawing.Point(173, 85);
            this.CheckPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.CheckPictureBox.Name = "CheckPictureBox";
            this.CheckPictureBox.Size = new System.Drawing.Size(49, 49);
            this.CheckPictureBox.TabIndex = 5;
            this.CheckPictureBox.TabStop = false;
            this.CheckPictureBox.Visible = false;
            this.CheckPictureBox.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.radPanel1.BackColor = System.Drawing.Color.White;
            this.radPanel1.Controls.Add(this.pnlIntructions);
            this.radPanel1.Controls.Add(this.pnlTopRowsLayout);
            this.radPanel1.Location = new System.Drawing.Point(4, 32);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 32, 200, 100);
            this.radPanel1.Size = new System.Drawing.Size(208, 81);
            this.radPanel1.TabIndex = 8;
            this.radPanel1.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // pnlIntructions
            // 
            this.pnlIntructions.Controls.Add(this.instructionsRTF);
            this.pnlIntructions.Controls.Add(this.pnlPRNLastGiven);
            this.pnlIntructions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlIntructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntructions.Location = new System.Drawing.Point(0, 58);
            this.pnlIntructions.Name = "pnlIntructions";
            this.pnlIntructions.Size = new System.Drawing.Size(208, 23);
            this.pnlIntructions.TabIndex = 12;
            // 
            // instructionsRTF
            // 
            this.instructionsRTF.BackColor = System.Drawing.Color.WhiteSmoke;
            this.instructionsRTF.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.instructionsRTF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.instructionsRTF.Dock = System.Windows.Forms.DockStyle.Fill;
            // The box's own font is its RTF's (Microsoft Sans Serif, \fs17, which Mono reads as 8 points): Mono sets the box's
            // font on the whole text as the box's handle is made, and a font left over from the RTF at a line's start then
            // made its measuring throw "Item has already been added" when the tile was shown.
            this.instructionsRTF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.instructionsRTF.ForeColor = System.Drawing.Color.Black;
            this.instructionsRTF.Location = new System.Drawing.Point(0, 0);
            this.instructionsRTF.Margin = new System.Windows.Forms.Padding(5);
            this.instructionsRTF.Name = "instructionsRTF";
            this.instructionsRTF.ReadOnly = true;
            this.instructionsRTF.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.instructionsRTF.Size = new System.Drawing.Size(208, 23);
            this.instructionsRTF.TabIndex = 0;
            this.instructionsRTF.Text = "";
            this.instructionsRTF.Click += new System.EventHandler(this.InstructionsRTF_Click);
            this.instructionsRTF.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.instructionsRTF_KeyPress);
            // 
            // pnlPRNLastGiven
            // 
            this.pnlPRNLastGiven.Controls.Add(this.lblPRNLastGiven);
            this.pnlPRNLastGiven.Location = new System.Drawing.Point(0, 56);
            this.pnlPRNLastGiven.Name = "pnlPRNLastGiven";
            this.pnlPRNLastGiven.Size = new System.Drawing.Size(202, 22);
            this.pnlPRNLastGiven.TabIndex = 11;
            // 
            // lblPRNLastGiven
            // 
            this.lblPRNLastGiven.AutoSize = true;
            this.lblPRNLastGiven.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPRNLastGiven.Location = new System.Drawing.Point(5, 3);
            this.lblPRNLastGiven.Name = "lblPRNLastGiven";
            this.lblPRNLastGiven.Size = new System.Drawing.Size(64, 12);
            this.lblPRNLastGiven.TabIndex = 10;
            this.lblPRNLastGiven.Text = "Last Given:";
            this.lblPRNLastGiven.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTopRowsLayout
            // 
            this.pnlTopRowsLayout.AutoSize = true;
            this.pnlTopRowsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTopRowsLayout.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTopRowsLayout.ColumnCount = 2;
            this.pnlTopRowsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.pnlTopRowsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.pnlTopRowsLayout.Controls.Add(this.DosageLabel, 0, 0);
            this.pnlTopRowsLayout.Controls.Add(this.TimeLabel, 1, 0);
            this.pnlTopRowsLayout.Controls.Add(this.pnlDoseRoute, 0, 2);
            this.pnlTopRowsLayout.Controls.Add(this.pnlHazardInfo, 0, 1);
            this.pnlTopRowsLayout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTopRowsLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopRowsLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlTopRowsLayout.Name = "pnlTopRowsLayout";
            this.pnlTopRowsLayout.RowCount = 3;
            this.pnlTopRowsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.pnlTopRowsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlTopRowsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlTopRowsLayout.Size = new System.Drawing.Size(208, 58);
            this.pnlTopRowsLayout.TabIndex = 9;
            this.pnlTopRowsLayout.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // DosageLabel
            // 
            this.DosageLabel.AutoEllipsis = true;
            this.DosageLabel.AutoSize = true;
            this.DosageLabel.BackColor = System.Drawing.Color.Transparent;
            this.DosageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DosageLabel.Location = new System.Drawing.Point(5, 2);
            this.DosageLabel.Name = "DosageLabel";
            this.DosageLabel.Size = new System.Drawing.Size(81, 13);
            this.DosageLabel.TabIndex = 0;
            this.DosageLabel.Text = "DosageLabel";
            this.DosageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DosageLabel.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.TimeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TimeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeLabel.Location = new System.Drawing.Point(125, 2);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(65, 13);
            this.TimeLabel.TabIndex = 0;
            this.TimeLabel.Text = "TimeLabel";
            this.TimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TimeLabel.SizeChanged += new System.EventHandler(this.TimeLabelSizeChanged);
            this.TimeLabel.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // pnlDoseRoute
            // 
            this.pnlDoseRoute.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTopRowsLayout.SetColumnSpan(this.pnlDoseRoute, 2);
            this.pnlDoseRoute.Controls.Add(this.lblRoutine);
            this.pnlDoseRoute.Controls.Add(this.picDosageRight);
            this.pnlDoseRoute.Controls.Add(this.pnlDosageMiddle);
            this.pnlDoseRoute.Controls.Add(this.picDosageLeft);
            this.pnlDoseRoute.Controls.Add(this.picStockCountLeft);
            this.pnlDoseRoute.Controls.Add(this.pnlStockCountMiddle);
            this.pnlDoseRoute.Controls.Add(this.picStockCountRight);
            this.pnlDoseRoute.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlDoseRoute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDoseRoute.Location = new System.Drawing.Point(0, 38);
            this.pnlDoseRoute.Name = "pnlDoseRoute";
            this.pnlDoseRoute.Size = new System.Drawing.Size(204, 18);
            this.pnlDoseRoute.TabIndex = 1;
            this.pnlDoseRoute.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // lblRoutine
            // 
            this.lblRoutine.AutoSize = false;
            this.lblRoutine.BackColor = System.Drawing.Color.Transparent;
            this.lblRoutine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoutine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRoutine.Location = new System.Drawing.Point(110, 0);
            this.lblRoutine.Name = "lblRoutine";
            this.lblRoutine.Size = new System.Drawing.Size(92, 16);
            this.lblRoutine.TabIndex = 4;
            this.lblRoutine.Text = "Route Label";
            this.lblRoutine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRoutine.AutoEllipsis = true;
            this.lblRoutine.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // picDosageRight
            // 
            this.picDosageRight.BackColor = System.Drawing.Color.Transparent;
            this.picDosageRight.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.right_part_of_ellipses;
            this.picDosageRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDosageRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.picDosageRight.Location = new System.Drawing.Point(36, 0);
            this.picDosageRight.Name = "picDosageRight";
            this.picDosageRight.Size = new System.Drawing.Size(8, 18);
            this.picDosageRight.TabIndex = 2;
            this.picDosageRight.TabStop = false;
            this.picDosageRight.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // pnlDosageMiddle
            // 
            this.pnlDosageMiddle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.pnlDosageMiddle.Controls.Add(this.lblDosage);
            this.pnlDosageMiddle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDosageMiddle.Location = new System.Drawing.Point(12, 0);
            this.pnlDosageMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDosageMiddle.Name = "pnlDosageMiddle";
            this.pnlDosageMiddle.Size = new System.Drawing.Size(24, 18);
            this.pnlDosageMiddle.TabIndex = 1;
            // 
            // lblDosage
            // 
            this.lblDosage.AutoSize = true;
            this.lblDosage.BackColor = System.Drawing.Color.Transparent;
            this.lblDosage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDosage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDosage.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDosage.Location = new System.Drawing.Point(0, 0);
            this.lblDosage.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblDosage.Name = "lblDosage";
            this.lblDosage.Size = new System.Drawing.Size(56, 17);
            this.lblDosage.TabIndex = 2;
            this.lblDosage.Text = "Dosage";
            this.lblDosage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDosage.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // picDosageLeft
            // 
            this.picDosageLeft.BackColor = System.Drawing.Color.Transparent;
            this.picDosageLeft.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.left_part_of_ellipses;
            this.picDosageLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDosageLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.picDosageLeft.Location = new System.Drawing.Point(4, 0);
            this.picDosageLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picDosageLeft.Name = "picDosageLeft";
            this.picDosageLeft.Size = new System.Drawing.Size(8, 18);
            this.picDosageLeft.TabIndex = 0;
            this.picDosageLeft.TabStop = false;
            this.picDosageLeft.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // picStockCountRight
            // 
            this.picStockCountRight.BackColor = System.Drawing.Color.Transparent;
            this.picStockCountRight.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.right_part_of_ellipses;
            this.picStockCountRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picStockCountRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.picStockCountRight.Location = new System.Drawing.Point(36, 0);
            this.picStockCountRight.Name = "picStockCountRight";
            this.picStockCountRight.Size = new System.Drawing.Size(8, 18);
            this.picStockCountRight.TabIndex = 2;
            this.picStockCountRight.TabStop = false;
            this.picStockCountRight.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // pnlStockCountMiddle
            // 
            this.pnlStockCountMiddle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlStockCountMiddle.Controls.Add(this.lblStockCount);
            this.pnlStockCountMiddle.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlStockCountMiddle.Location = new System.Drawing.Point(12, 0);
            this.pnlStockCountMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStockCountMiddle.Name = "pnlStockCountMiddle";
            this.pnlStockCountMiddle.Size = new System.Drawing.Size(24, 18);
            this.pnlStockCountMiddle.TabIndex = 1;
            // 
            // lblStockCount
            // 
            this.lblStockCount.AutoSize = true;
            this.lblStockCount.BackColor = System.Drawing.Color.Transparent;
            this.lblStockCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStockCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStockCount.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStockCount.Location = new System.Drawing.Point(0, 0);
            this.lblStockCount.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblStockCount.Name = "lblStockCount";
            this.lblStockCount.Size = new System.Drawing.Size(56, 17);
            this.lblStockCount.TabIndex = 2;
            this.lblStockCount.Text = "Stock #";
            this.lblStockCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStockCount.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // picStockCountLeft
            // 
            this.picStockCountLeft.BackColor = System.Drawing.Color.Transparent;
            this.picStockCountLeft.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.left_part_of_ellipses;
            this.picStockCountLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picStockCountLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.picStockCountLeft.Location = new System.Drawing.Point(4, 0);
            this.picStockCountLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picStockCountLeft.Name = "picStockCountLeft";
            this.picStockCountLeft.Size = new System.Drawing.Size(8, 18);
            this.picStockCountLeft.TabIndex = 0;
            this.picStockCountLeft.TabStop = false;
            this.picStockCountLeft.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // pnlHazardInfo
            // 
            this.pnlHazardInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTopRowsLayout.SetColumnSpan(this.pnlHazardInfo, 2);
            this.pnlHazardInfo.Controls.Add(this.picInformation);
            this.pnlHazardInfo.Controls.Add(this.lblHazardLevel);
            this.pnlHazardInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHazardInfo.Location = new System.Drawing.Point(0, 20);
            this.pnlHazardInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHazardInfo.Name = "pnlHazardInfo";
            this.pnlHazardInfo.Size = new System.Drawing.Size(204, 18);
            this.pnlHazardInfo.TabIndex = 2;
            // 
            // picInformation
            // 
            this.picInformation.BackColor = System.Drawing.Color.Transparent;
            this.picInformation.Dock = System.Windows.Forms.DockStyle.Right;
            this.picInformation.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.info_small;
            this.picInformation.InitialImage = null;
            this.picInformation.Location = new System.Drawing.Point(180, 0);
            this.picInformation.Name = "picInformation";
            this.picInformation.Size = new System.Drawing.Size(18, 18);
            this.picInformation.TabIndex = 1;
            this.picInformation.TabStop = false;
            // 
            // lblHazardLevel
            // 
            this.lblHazardLevel.AutoSize = true;
            this.lblHazardLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblHazardLevel.Location = new System.Drawing.Point(2, 2);
            this.lblHazardLevel.Name = "lblHazardLevel";
            this.lblHazardLevel.Size = new System.Drawing.Size(68, 13);
            this.lblHazardLevel.TabIndex = 0;
            this.lblHazardLevel.Text = "HazardLevel";
            // 
            // btnHistory
            // 
            this.btnHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHistory.BackColor = System.Drawing.Color.Transparent;
            this.btnHistory.BorderWidth = 0;
            this.btnHistory.BubbleText = null;
            this.btnHistory.ButtonColor = System.Drawing.Color.Blue;
            this.btnHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnHistory.Location = new System.Drawing.Point(46, 116);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(61, 25);
            this.btnHistory.TabIndex = 2;
            this.btnHistory.Text = "History";
            this.btnHistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHistory.Click += new System.EventHandler(this.HistoryButtonClick);
            // 
            // btnReorder
            // 
            this.btnReorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReorder.BackColor = System.Drawing.Color.Transparent;
            this.btnReorder.BorderWidth = 0;
            this.btnReorder.BubbleText = null;
            this.btnReorder.ButtonColor = System.Drawing.Color.Transparent;
            this.btnReorder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReorder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnReorder.Location = new System.Drawing.Point(111, 116);
            this.btnReorder.Name = "btnReorder";
            this.btnReorder.Size = new System.Drawing.Size(58, 25);
            this.btnReorder.TabIndex = 3;
            this.btnReorder.Text = "Reorder";
            this.btnReorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReorder.Click += new System.EventHandler(this.ReOrderButtonClick);
            // 
            // btnInformation
            // 
            this.btnInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInformation.BackColor = System.Drawing.Color.Transparent;
            this.btnInformation.BorderWidth = 0;
            this.btnInformation.BubbleText = null;
            this.btnInformation.ButtonColor = System.Drawing.Color.Blue;
            this.btnInformation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnInformation.Location = new System.Drawing.Point(9, 116);
            this.btnInformation.Name = "btnInformation";
            this.btnInformation.Size = new System.Drawing.Size(33, 25);
            this.btnInformation.TabIndex = 6;
            this.btnInformation.Text = "Info";
            this.btnInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInformation.Click += new System.EventHandler(this.InformationButtonClick);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Location = new System.Drawing.Point(34, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(175, 18);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "label1";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            this.lblTitle.Click += new System.EventHandler(this.MedPanel_Click);
            // 
            // PickListItemButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.btnHistory);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picEditOrder);
            this.Controls.Add(this.btnOptions);
            this.Controls.Add(this.btnPlan);
            this.Controls.Add(this.CheckPictureBox);
            this.Controls.Add(this.radPanel1);
            this.Controls.Add(this.btnReorder);
            this.Controls.Add(this.btnInformation);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "PickListItemButton";
            this.Size = new System.Drawing.Size(223, 145);
            this.Click += new System.EventHandler(this.MedPanel_Click);
            this.Resize += new System.EventHandler(this.PickListItemButton_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picEditOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            this.pnlIntructions.ResumeLayout(false);
            this.pnlPRNLastGiven.ResumeLayout(false);
            this.pnlPRNLastGiven.PerformLayout();
            this.pnlTopRowsLayout.ResumeLayout(false);
            this.pnlTopRowsLayout.PerformLayout();
            this.pnlDoseRoute.ResumeLayout(false);
            this.pnlDoseRoute.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDosageRight)).EndInit();
            this.pnlDosageMiddle.ResumeLayout(false);
            this.pnlDosageMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDosageLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStockCountRight)).EndInit();
            this.pnlStockCountMiddle.ResumeLayout(false);
            this.pnlStockCountMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStockCountLeft)).EndInit();
            this.pnlHazardInfo.ResumeLayout(false);
            this.pnlHazardInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInformation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox CheckPictureBox;
        private DortaRex.GalsaNex.Controls.Simple.TransparentButton btnInformation;
        private DortaRex.GalsaNex.Controls.Simple.TransparentButton btnReorder;
        private DortaRex.GalsaNex.Controls.Simple.TransparentButton btnHistory;
        private System.Windows.Forms.Label TimeLabel;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private System.Windows.Forms.Label DosageLabel;
        private System.Windows.Forms.RichTextBox instructionsRTF;
        private System.Windows.Forms.TableLayoutPanel pnlTopRowsLayout;
        private System.Windows.Forms.ToolTip ttMain;
        private DortaRex.GalsaNex.Controls.Simple.TransparentButtonDropDown btnOptions;
        private DortaRex.GalsaNex.Controls.Simple.TransparentButton btnPlan;
        private System.Windows.Forms.Panel pnlPRNLastGiven;
        private System.Windows.Forms.Label lblPRNLastGiven;
        private System.Windows.Forms.Panel pnlIntructions;
        private System.Windows.Forms.Panel pnlDoseRoute;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.PictureBox picDosageLeft;
        private System.Windows.Forms.PictureBox picDosageRight;
        private System.Windows.Forms.Panel pnlDosageMiddle;
        private System.Windows.Forms.Label lblDosage;
        private System.Windows.Forms.Label lblRoutine;
        private System.Windows.Forms.Panel pnlHazardInfo;
        private System.Windows.Forms.PictureBox picInformation;
        private System.Windows.Forms.Label lblHazardLevel;
        private System.Windows.Forms.PictureBox picEditOrder;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picStockCountLeft;
        private System.Windows.Forms.PictureBox picStockCountRight;
        private System.Windows.Forms.Panel pnlStockCountMiddle;
        private System.Windows.Forms.Label lblStockCount;
    }
}
