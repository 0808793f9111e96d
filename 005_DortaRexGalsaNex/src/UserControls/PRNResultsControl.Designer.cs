using DortaRex.GalsaNex.Controls.BaseControls;
namespace DortaRex.GalsaNex.UserControls
{
	partial class PRNResultsControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		   this.pnlMain = new Telerik.WinControls.UI.RadPanel();
		   this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
		   this.tbPRNResult = new Telerik.WinControls.UI.RadTextBox();
		   this.lbPRNResults = new System.Windows.Forms.ListBox();
		   this.btMoveDown = new System.Windows.Forms.Button();
		   this.btMoveUp = new System.Windows.Forms.Button();
		   System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
		   this.radPanel1.SuspendLayout();
		   ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
		   ((System.ComponentModel.ISupportInitialize)(this.tbPRNResult)).BeginInit();
		   this.SuspendLayout();
		   // 
		   // radPanel1
		   // 
		   this.radPanel1.Controls.Add(this.btMoveDown);
		   this.radPanel1.Controls.Add(this.btMoveUp);
		   this.radPanel1.Controls.Add(this.pnlMain);
		   this.radPanel1.Size = new System.Drawing.Size(407, 304);
		   // 
		   // label1
		   // 
		   label1.AutoSize = true;
		   label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
		   label1.Location = new System.Drawing.Point(13, 12);
		   label1.Name = "lblPRNResults";
		   label1.Size = new System.Drawing.Size(111, 20);
		   label1.TabIndex = 7;
		   label1.Text = "PRN Results";
		   // 
		   // pnlMain
		   // 
		   this.pnlMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
		   this.pnlMain.Controls.Add(this.editorControl);
		   this.pnlMain.Controls.Add(this.tbPRNResult);
		   this.pnlMain.Controls.Add(label1);
		   this.pnlMain.Controls.Add(this.lbPRNResults);
		   this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
		   this.pnlMain.ForeColor = System.Drawing.Color.Black;
		   this.pnlMain.Location = new System.Drawing.Point(2, 2);
		   this.pnlMain.Name = "pnlMain";
		   // 
		   // 
		   // 
		   this.pnlMain.RootElement.AccessibleDescription = null;
		   this.pnlMain.RootElement.AccessibleName = null;
		   this.pnlMain.RootElement.ControlBounds = new System.Drawing.Rectangle(2, 2, 200, 100);
		   this.pnlMain.Size = new System.Drawing.Size(403, 300);
		   this.pnlMain.TabIndex = 2;
		   // 
		   // editorControl
		   // 
		   this.editorControl.AutoScroll = true;
		   this.editorControl.EditButtonVisible = false;
		   this.editorControl.Location = new System.Drawing.Point(17, 61);
		   this.editorControl.Name = "editorControl";
		   this.editorControl.RaiseDataChangedEvents = false;
		   this.editorControl.Size = new System.Drawing.Size(200, 56);
		   this.editorControl.TabIndex = 9;
		   this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
		   this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClicked);
		   this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
		   this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
		   // 
		   // tbPRNResult
		   // 
		   this.tbPRNResult.BackColor = System.Drawing.SystemColors.ControlLightLight;
		   this.tbPRNResult.ForeColor = System.Drawing.Color.Black;
		   this.tbPRNResult.Location = new System.Drawing.Point(17, 35);
		   this.tbPRNResult.Name = "tbPRNResult";
		   // 
		   // tbPRNResult.RootElement
		   // 
		   this.tbPRNResult.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
		   this.tbPRNResult.RootElement.AccessibleDescription = null;
		   this.tbPRNResult.RootElement.AccessibleName = null;
		   this.tbPRNResult.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
		   this.tbPRNResult.RootElement.ControlBounds = new System.Drawing.Rectangle(17, 35, 100, 20);
		   this.tbPRNResult.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
		   this.tbPRNResult.RootElement.StretchVertically = true;
		   this.tbPRNResult.Size = new System.Drawing.Size(290, 22);
		   this.tbPRNResult.TabIndex = 8;
		   this.tbPRNResult.TabStop = false;
		   this.tbPRNResult.TextChanged += new System.EventHandler(this.MethodTextBoxTextChanged);
		   // 
		   // lbPRNResults
		   // 
		   this.lbPRNResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
		   this.lbPRNResults.BackColor = System.Drawing.SystemColors.Window;
		   this.lbPRNResults.DisplayMember = "ResultCode";
		   this.lbPRNResults.Location = new System.Drawing.Point(17, 123);
		   this.lbPRNResults.Name = "lbPRNResults";
		   this.lbPRNResults.Size = new System.Drawing.Size(290, 160);
		   this.lbPRNResults.TabIndex = 10;
		   this.lbPRNResults.ValueMember = "GUID";
		   this.lbPRNResults.Click += new System.EventHandler(this.MedDestructionMethodListListBoxClick);
		   // 
		   // btMoveDown
		   // 
		   this.btMoveDown.Location = new System.Drawing.Point(319, 152);
		   this.btMoveDown.Name = "btMoveDown";
		   this.btMoveDown.Size = new System.Drawing.Size(75, 23);
		   this.btMoveDown.TabIndex = 21;
		   this.btMoveDown.Text = "Move Down";
		   this.btMoveDown.UseVisualStyleBackColor = true;
		   this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
		   // 
		   // btMoveUp
		   // 
		   this.btMoveUp.Location = new System.Drawing.Point(319, 123);
		   this.btMoveUp.Name = "btMoveUp";
		   this.btMoveUp.Size = new System.Drawing.Size(75, 23);
		   this.btMoveUp.TabIndex = 20;
		   this.btMoveUp.Text = "Move Up";
		   this.btMoveUp.UseVisualStyleBackColor = true;
		   this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
		   // 
		   // PRNResultsControl
		   // 
		   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		   this.Name = "PRNResultsControl";
		   this.Size = new System.Drawing.Size(407, 304);
		   this.radPanel1.ResumeLayout(false);
		   ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
		   ((System.ComponentModel.ISupportInitialize)(this.tbPRNResult)).EndInit();
		   this.ResumeLayout(false);

		}

		#endregion

		private Telerik.WinControls.UI.RadPanel pnlMain;
		private EditorControl editorControl;
		private Telerik.WinControls.UI.RadTextBox tbPRNResult;
		private System.Windows.Forms.ListBox lbPRNResults;
		private System.Windows.Forms.Button btMoveDown;
		private System.Windows.Forms.Button btMoveUp;
	}
}
