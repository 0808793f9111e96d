using static DortaRex.GalsaNex.Objects.EnvironmentInfo;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    partial class MedPassResultControl
    {
		private static System.Drawing.Image _medkitIcon = ControlsCommon.ConvertIconToColor(Properties.Resources.fa_medkit, FeatureList.BorderColor);
		private static System.Drawing.Image _medkitIcon_checked = ControlsCommon.OverlayIcon(_medkitIcon, Properties.Resources.fa_check_3);
		
		private static System.Drawing.Image _noteIcon = ControlsCommon.ConvertIconToColor(Properties.Resources.fa_sticky_note, FeatureList.BorderColor);
		private static System.Drawing.Image _noteIcon_checked = ControlsCommon.OverlayIcon(_noteIcon, Properties.Resources.fa_check_3);

		private static System.Drawing.Image _noteIcon_exclam = ControlsCommon.BlendImages(_noteIcon, Properties.Resources.fa_exclamation_overlay);
		private static System.Drawing.Image _noteIcon_exclam_red = ControlsCommon.BlendImages(_noteIcon, Properties.Resources.fa_exclamation_overlay_red);

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Panel pnlInformation;
        private System.Windows.Forms.TableLayoutPanel tlpTitle;
        private System.Windows.Forms.Label lblOrderTitle;
        private System.Windows.Forms.Label icoPoint;
        private System.Windows.Forms.FlowLayoutPanel flpMarkers;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadButton btnEBox;
        private Telerik.WinControls.UI.RadButton btnHold;
        private Telerik.WinControls.UI.RadButton btnNote;
        private StylishExceptionComboBox ctlExceptions;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.Panel pnlCharting;
        private System.Windows.Forms.TableLayoutPanel tlpCharting;
        private System.Windows.Forms.Label lblChartingTitle;
        private System.Windows.Forms.Panel pnlChartingDelimeter;
        private System.Windows.Forms.Panel pnlChartingDock;
        private System.Windows.Forms.Panel pnlDisposition;
        private System.Windows.Forms.TableLayoutPanel tlpDisposition;
        private System.Windows.Forms.Label lblDispositionTitle;
        private System.Windows.Forms.Panel pnlDispositionDelimeter;
        private System.Windows.Forms.Panel pnlDispositionDock;
        private Telerik.WinControls.UI.RadButton btnExpand;
        private System.Windows.Forms.Label lblDueTime;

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
			this.btnEBox = new Telerik.WinControls.UI.RadButton();
			this.btnNote = new Telerik.WinControls.UI.RadButton();
			this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlInformation = new System.Windows.Forms.Panel();
			this.pnlInput = new System.Windows.Forms.Panel();
			this.tlpTitle = new System.Windows.Forms.TableLayoutPanel();
			this.btnExpand = new Telerik.WinControls.UI.RadButton();
			this.lblOrderTitle = new System.Windows.Forms.Label();
			this.icoPoint = new System.Windows.Forms.Label();
			this.flpMarkers = new System.Windows.Forms.FlowLayoutPanel();
			this.btnDelete = new Telerik.WinControls.UI.RadButton();
			this.btnHold = new Telerik.WinControls.UI.RadButton();
			this.ctlExceptions = new DortaRex.GalsaNex.Controls.MedPass.StylishExceptionComboBox();
			this.lblDueTime = new System.Windows.Forms.Label();
			this.pnlCharting = new System.Windows.Forms.Panel();
			this.pnlDisposition = new System.Windows.Forms.Panel();
			this.tlpCharting = new System.Windows.Forms.TableLayoutPanel();
			this.tlpDisposition = new System.Windows.Forms.TableLayoutPanel();
			this.lblChartingTitle = new System.Windows.Forms.Label();
			this.lblDispositionTitle = new System.Windows.Forms.Label();
			this.pnlChartingDelimeter = new System.Windows.Forms.Panel();
			this.pnlDispositionDelimeter = new System.Windows.Forms.Panel();
			this.pnlChartingDock = new System.Windows.Forms.Panel();
			this.pnlDispositionDock = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.btnEBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNote)).BeginInit();
			this.tlpBase.SuspendLayout();
			this.tlpTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnExpand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnHold)).BeginInit();
			this.pnlCharting.SuspendLayout();
			this.pnlDisposition.SuspendLayout();
			this.tlpCharting.SuspendLayout();
			this.tlpDisposition.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnEBox
			// 
			this.btnEBox.AutoSize = true;
			this.btnEBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnEBox.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_medkit;
			this.btnEBox.Location = new System.Drawing.Point(711, 5);
			this.btnEBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.btnEBox.Name = "btnEBox";
			this.btnEBox.Size = new System.Drawing.Size(26, 26);
			this.btnEBox.TabIndex = 5;
			this.btnEBox.TabStop = false;
			this.ttMain.SetToolTip(this.btnEBox, "Taken from emergency box");
			this.btnEBox.Click += new System.EventHandler(this.PicEBox_Click);
			// 
			// btnNote
			// 
			this.btnNote.AutoSize = true;
			this.btnNote.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnNote.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_sticky_note;
			this.btnNote.Location = new System.Drawing.Point(680, 5);
			this.btnNote.Margin = new System.Windows.Forms.Padding(4, 5, 3, 3);
			this.btnNote.Name = "btnNote";
			this.btnNote.Size = new System.Drawing.Size(26, 26);
			this.btnNote.TabIndex = 7;
			this.btnNote.TabStop = false;
			this.ttMain.SetToolTip(this.btnNote, "Add Note");
			this.btnNote.Click += new System.EventHandler(this.PicNote_Click);
			// 
			// ctlExceptions
			// 
			this.ctlExceptions.AutoSize = true;
			this.ctlExceptions.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ctlExceptions.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctlExceptions.Location = new System.Drawing.Point(545, 7);
			this.ctlExceptions.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.ctlExceptions.Name = "ctlExceptions";
			this.ctlExceptions.Size = new System.Drawing.Size(120, 26);
			this.ctlExceptions.TabIndex = 8;
			this.ctlExceptions.SelectionChanged += new System.EventHandler<DortaRex.GalsaNex.Objects.ReadOnly.Facility.TreatmentExceptionInfo>(this.CtlExceptions_SelectionChanged);
			// 
			// tlpBase
			// 
			this.tlpBase.ColumnCount = 1;
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBase.Controls.Add(this.tlpTitle, 0, 0);
			this.tlpBase.Controls.Add(this.pnlInformation, 0, 1);
			this.tlpBase.Controls.Add(this.pnlInput, 0, 2);
			this.tlpBase.Controls.Add(this.pnlCharting, 0, 3);
			this.tlpBase.Controls.Add(this.pnlDisposition, 0, 4);
			this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpBase.Location = new System.Drawing.Point(0, 0);
			this.tlpBase.Name = "tlpBase";
			this.tlpBase.RowCount = 5;
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpBase.Size = new System.Drawing.Size(776, 361);
			this.tlpBase.TabIndex = 0;
			// 
			// pnlInformation
			// 
			this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInformation.Location = new System.Drawing.Point(0, 40);
			this.pnlInformation.Margin = new System.Windows.Forms.Padding(0);
			this.pnlInformation.Name = "pnlInformation";
			this.pnlInformation.Size = new System.Drawing.Size(776, 100);
			this.pnlInformation.TabIndex = 0;
			// 
			// pnlInput
			// 
			this.pnlInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInput.Location = new System.Drawing.Point(0, 140);
			this.pnlInput.Margin = new System.Windows.Forms.Padding(0);
			this.pnlInput.Name = "pnlInput";
			this.pnlInput.Size = new System.Drawing.Size(776, 100);
			this.pnlInput.TabIndex = 1;
			// 
			// tlpTitle
			// 
			this.tlpTitle.ColumnCount = 12;
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpTitle.Controls.Add(this.btnExpand, 4, 0);
			this.tlpTitle.Controls.Add(this.lblOrderTitle, 1, 0);
			this.tlpTitle.Controls.Add(this.icoPoint, 0, 0);
			this.tlpTitle.Controls.Add(this.flpMarkers, 3, 0);
			this.tlpTitle.Controls.Add(this.btnDelete, 11, 0);
			this.tlpTitle.Controls.Add(this.btnEBox, 10, 0);
			this.tlpTitle.Controls.Add(this.btnHold, 9, 0);
			this.tlpTitle.Controls.Add(this.btnNote, 8, 0);
			this.tlpTitle.Controls.Add(this.ctlExceptions, 7, 0);
			this.tlpTitle.Controls.Add(this.lblDueTime, 2, 0);
			this.tlpTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpTitle.Location = new System.Drawing.Point(3, 3);
			this.tlpTitle.Name = "tlpTitle";
			this.tlpTitle.RowCount = 1;
			this.tlpTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTitle.Size = new System.Drawing.Size(770, 34);
			this.tlpTitle.TabIndex = 2;
			// 
			// btnExpand
			// 
			this.btnExpand.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExpand.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnExpand.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_chevron_down_16;
			this.btnExpand.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnExpand.Location = new System.Drawing.Point(190, 3);
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Size = new System.Drawing.Size(24, 28);
			this.btnExpand.TabIndex = 9;
			this.btnExpand.TabStop = false;
			this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
			// 
			// lblOrderTitle
			// 
			this.lblOrderTitle.AutoEllipsis = true;
			this.lblOrderTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOrderTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOrderTitle.Location = new System.Drawing.Point(19, 8);
			this.lblOrderTitle.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.lblOrderTitle.Name = "lblOrderTitle";
			this.lblOrderTitle.Size = new System.Drawing.Size(82, 18);
			this.lblOrderTitle.TabIndex = 0;
			this.lblOrderTitle.Text = "Order Title";
			this.lblOrderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// icoPoint
			// 
			this.icoPoint.AutoSize = false;
			this.icoPoint.BackColor = System.Drawing.Color.Transparent;
			this.icoPoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.icoPoint.Padding = new System.Windows.Forms.Padding(0);
			this.icoPoint.Margin = new System.Windows.Forms.Padding(0);
			this.icoPoint.UseCompatibleTextRendering = true;
			this.icoPoint.Location = new System.Drawing.Point(0, 0);
			this.icoPoint.Name = "icoPoint";
			this.icoPoint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_circle;
			this.icoPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.icoPoint.Size = new System.Drawing.Size(13,13);
			this.icoPoint.TabIndex = 1;
			// 
			// flpMarkers
			// 
			this.flpMarkers.AutoSize = true;
			this.flpMarkers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpMarkers.Location = new System.Drawing.Point(157, 0);
			this.flpMarkers.Margin = new System.Windows.Forms.Padding(0);
			this.flpMarkers.MinimumSize = new System.Drawing.Size(30, 28);
			this.flpMarkers.Name = "flpMarkers";
			this.flpMarkers.Size = new System.Drawing.Size(30, 34);
			this.flpMarkers.TabIndex = 2;
			// 
			// btnDelete
			// 
			this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnDelete.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
			this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnDelete.Location = new System.Drawing.Point(743, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(24, 28);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.TabStop = false;
			this.btnDelete.Click += new System.EventHandler(this.PicDelete_Click);
			// 
			// btnHold
			// 
			this.btnHold.AutoSize = true;
			this.btnHold.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHold.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnHold.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_hand_paper;
			this.btnHold.Location = new System.Drawing.Point(711, 5);
			this.btnHold.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.btnHold.Name = "btnHold";
			this.btnHold.Size = new System.Drawing.Size(26, 26);
			this.btnHold.TabIndex = 6;
			this.btnHold.TabStop = false;
			this.btnHold.Click += new System.EventHandler(this.PicHold_Click);
			// 
			// lblDueTime
			// 
			this.lblDueTime.AutoSize = true;
			this.lblDueTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDueTime.Location = new System.Drawing.Point(104, 0);
			this.lblDueTime.Margin = new System.Windows.Forms.Padding(0);
			this.lblDueTime.Name = "lblDueTime";
			this.lblDueTime.Size = new System.Drawing.Size(53, 34);
			this.lblDueTime.TabIndex = 10;
			this.lblDueTime.Text = "Due Time";
			this.lblDueTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlCharting
			// 
			this.pnlCharting.Controls.Add(this.tlpCharting);
			this.pnlCharting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCharting.Location = new System.Drawing.Point(0, 240);
			this.pnlCharting.Margin = new System.Windows.Forms.Padding(0);
			this.pnlCharting.Name = "pnlCharting";
			this.pnlCharting.Size = new System.Drawing.Size(776, 121);
			this.pnlCharting.TabIndex = 3;
			// 
			// pnlDisposition
			// 
			this.pnlDisposition.Controls.Add(this.tlpDisposition);
			this.pnlDisposition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDisposition.Location = new System.Drawing.Point(0, 240);
			this.pnlDisposition.Margin = new System.Windows.Forms.Padding(0);
			this.pnlDisposition.Name = "pnlDisposition";
			this.pnlDisposition.Size = new System.Drawing.Size(776, 121);
			this.pnlDisposition.TabIndex = 3;
			// 
			// tlpCharting
			// 
			this.tlpCharting.ColumnCount = 2;
			this.tlpCharting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpCharting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCharting.Controls.Add(this.lblChartingTitle, 0, 0);
			this.tlpCharting.Controls.Add(this.pnlChartingDelimeter, 1, 0);
			this.tlpCharting.Controls.Add(this.pnlChartingDock, 0, 1);
			this.tlpCharting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpCharting.Location = new System.Drawing.Point(0, 0);
			this.tlpCharting.Name = "tlpCharting";
			this.tlpCharting.RowCount = 2;
			this.tlpCharting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpCharting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCharting.Size = new System.Drawing.Size(776, 121);
			this.tlpCharting.TabIndex = 0;
			// 
			// tlpDisposition
			// 
			this.tlpDisposition.ColumnCount = 2;
			this.tlpDisposition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpDisposition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpDisposition.Controls.Add(this.lblDispositionTitle, 0, 0);
			this.tlpDisposition.Controls.Add(this.pnlDispositionDelimeter, 1, 0);
			this.tlpDisposition.Controls.Add(this.pnlDispositionDock, 0, 1);
			this.tlpDisposition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpDisposition.Location = new System.Drawing.Point(0, 0);
			this.tlpDisposition.Name = "tlpDisposition";
			this.tlpDisposition.RowCount = 2;
			this.tlpDisposition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpDisposition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpDisposition.Size = new System.Drawing.Size(776, 121);
			this.tlpDisposition.TabIndex = 0;
			// 
			// lblChartingTitle
			// 
			this.lblChartingTitle.AutoSize = true;
			this.lblChartingTitle.Location = new System.Drawing.Point(3, 5);
			this.lblChartingTitle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblChartingTitle.Name = "lblChartingTitle";
			this.lblChartingTitle.Size = new System.Drawing.Size(65, 13);
			this.lblChartingTitle.TabIndex = 0;
			this.lblChartingTitle.Text = "Charting title";
			// 
			// lblDispositionTitle
			// 
			this.lblDispositionTitle.AutoSize = true;
			this.lblDispositionTitle.Location = new System.Drawing.Point(3, 5);
			this.lblDispositionTitle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblDispositionTitle.Name = "lblDispositionTitle";
			this.lblDispositionTitle.Size = new System.Drawing.Size(65, 13);
			this.lblDispositionTitle.TabIndex = 0;
			this.lblDispositionTitle.Text = "$(Med Disposition) title";
			// 
			// pnlChartingDelimeter
			// 
			this.pnlChartingDelimeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlChartingDelimeter.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlChartingDelimeter.Location = new System.Drawing.Point(74, 12);
			this.pnlChartingDelimeter.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.pnlChartingDelimeter.Name = "pnlChartingDelimeter";
			this.pnlChartingDelimeter.Size = new System.Drawing.Size(699, 1);
			this.pnlChartingDelimeter.TabIndex = 1;
			// 
			// pnlDispositionDelimeter
			// 
			this.pnlDispositionDelimeter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDispositionDelimeter.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDispositionDelimeter.Location = new System.Drawing.Point(74, 12);
			this.pnlDispositionDelimeter.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
			this.pnlDispositionDelimeter.Name = "pnlDispositionDelimeter";
			this.pnlDispositionDelimeter.Size = new System.Drawing.Size(699, 1);
			this.pnlDispositionDelimeter.TabIndex = 1;
			// 
			// pnlChartingDock
			// 
			this.tlpCharting.SetColumnSpan(this.pnlChartingDock, 2);
			this.pnlChartingDock.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlChartingDock.Location = new System.Drawing.Point(0, 25);
			this.pnlChartingDock.Margin = new System.Windows.Forms.Padding(0);
			this.pnlChartingDock.Name = "pnlChartingDock";
			this.pnlChartingDock.Size = new System.Drawing.Size(776, 96);
			this.pnlChartingDock.TabIndex = 2;
			// 
			// pnlDispositionDock
			// 
			this.tlpDisposition.SetColumnSpan(this.pnlDispositionDock, 2);
			this.pnlDispositionDock.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDispositionDock.Location = new System.Drawing.Point(0, 25);
			this.pnlDispositionDock.Margin = new System.Windows.Forms.Padding(0);
			this.pnlDispositionDock.Name = "pnlDispositionDock";
			this.pnlDispositionDock.Size = new System.Drawing.Size(776, 96);
			this.pnlDispositionDock.TabIndex = 2;
			// 
			// MedPassResultControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpBase);
			this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Name = "MedPassResultControl";
			this.Size = new System.Drawing.Size(776, 361);
			this.Resize += new System.EventHandler(this.MedPassResultControl_Resize);
			((System.ComponentModel.ISupportInitialize)(this.btnEBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNote)).EndInit();
			this.tlpBase.ResumeLayout(false);
			this.tlpTitle.ResumeLayout(false);
			this.tlpTitle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnExpand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnHold)).EndInit();
			this.pnlCharting.ResumeLayout(false);
			this.pnlDisposition.ResumeLayout(false);
			this.tlpCharting.ResumeLayout(false);
			this.tlpCharting.PerformLayout();
			this.tlpDisposition.ResumeLayout(false);
			this.tlpDisposition.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
