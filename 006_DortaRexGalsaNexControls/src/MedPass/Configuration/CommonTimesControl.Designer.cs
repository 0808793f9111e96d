using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
		partial class CommonTimesControl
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
						this.editorControl = new EditorControl();
						this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
						this.tbAlias = new Telerik.WinControls.UI.RadTextBox();
						this.dtpTo = new System.Windows.Forms.DateTimePicker();
						this.dtpFrom = new System.Windows.Forms.DateTimePicker();
						this.lblTime = new System.Windows.Forms.Label();
						this.lblTo = new System.Windows.Forms.Label();
						this.lblAlias = new System.Windows.Forms.Label();
						this.gridPanel = new System.Windows.Forms.Panel();
						this.listView = new System.Windows.Forms.ListView();
						this.headerTime = new System.Windows.Forms.ColumnHeader();
						this.headerTo = new System.Windows.Forms.ColumnHeader();
						this.headerAlias = new System.Windows.Forms.ColumnHeader();
						this.btMoveUp = new System.Windows.Forms.Button();
						this.btMoveDown = new System.Windows.Forms.Button();
						this._lblPatientCareMsg = new System.Windows.Forms.Label();
						this.tableLayoutPanel1.SuspendLayout();
						((System.ComponentModel.ISupportInitialize)(this.tbAlias)).BeginInit();
						this.gridPanel.SuspendLayout();
						this.SuspendLayout();
						// 
						// editorControl
						// 
						this.editorControl.AutoScroll = true;
						this.editorControl.EditButtonVisible = false;
						this.editorControl.Location = new System.Drawing.Point(3, 70);
						this.editorControl.Name = "editorControl";
						this.editorControl.RaiseDataChangedEvents = false;
						this.editorControl.Size = new System.Drawing.Size(200, 56);
						this.editorControl.TabIndex = 8;
						this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
						this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
						this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
						this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
						// 
						// tableLayoutPanel1
						// 
						this.tableLayoutPanel1.ColumnCount = 3;
						this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.28261F));
						this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.71739F));
						this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
						this.tableLayoutPanel1.Controls.Add(this.tbAlias, 2, 2);
						this.tableLayoutPanel1.Controls.Add(this.dtpTo, 1, 2);
						this.tableLayoutPanel1.Controls.Add(this.dtpFrom, 0, 2);
						this.tableLayoutPanel1.Controls.Add(this.lblTime, 0, 1);
						this.tableLayoutPanel1.Controls.Add(this.lblTo, 1, 1);
						this.tableLayoutPanel1.Controls.Add(this.lblAlias, 2, 1);
						this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
						this.tableLayoutPanel1.Name = "tableLayoutPanel1";
						this.tableLayoutPanel1.RowCount = 3;
						this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
						this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.62295F));
						this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.37705F));
						this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
						this.tableLayoutPanel1.Size = new System.Drawing.Size(332, 61);
						this.tableLayoutPanel1.TabIndex = 9;
						// 
						// tbAlias
						// 
						this.tbAlias.AcceptsReturn = false;
						this.tbAlias.AcceptsTab = false;
						this.tbAlias.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
						this.tbAlias.ForeColor = System.Drawing.Color.Black;
						this.tbAlias.HideSelection = true;
						this.tbAlias.Location = new System.Drawing.Point(172, 33);
						this.tbAlias.MaxLength = 32767;
						this.tbAlias.Modified = false;
						this.tbAlias.Multiline = false;
						this.tbAlias.Name = "tbAlias";
						this.tbAlias.NullText = "";
						this.tbAlias.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
						this.tbAlias.PasswordChar = '\0';
						this.tbAlias.ReadOnly = false;
						this.tbAlias.RootElement.ForeColor = System.Drawing.Color.Black;
						this.tbAlias.ScrollBars = System.Windows.Forms.ScrollBars.None;
						this.tbAlias.SelectedText = "";
						this.tbAlias.SelectionLength = 0;
						this.tbAlias.SelectionStart = 0;
						this.tbAlias.ShortcutsEnabled = true;
						this.tbAlias.Size = new System.Drawing.Size(154, 20);
						this.tbAlias.TabIndex = 7;
						this.tbAlias.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
						this.tbAlias.WordWrap = true;
						this.tbAlias.TextChanged += new System.EventHandler(this.tbAlias_TextChanged);
						// 
						// dtpTo
						// 
						this.dtpTo.Checked = false;
						this.dtpTo.CustomFormat = "h:mm tt";
						this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
						this.dtpTo.Location = new System.Drawing.Point(83, 33);
						this.dtpTo.Name = "dtpTo";
						this.dtpTo.ShowCheckBox = true;
						this.dtpTo.ShowUpDown = true;
						this.dtpTo.Size = new System.Drawing.Size(83, 20);
						this.dtpTo.TabIndex = 4;
						this.dtpTo.Value = new System.DateTime(1900, 1, 1, 10, 29, 0, 0);
						this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
						// 
						// dtpFrom
						// 
						this.dtpFrom.CustomFormat = "h:mm tt";
						this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
						this.dtpFrom.Location = new System.Drawing.Point(3, 33);
						this.dtpFrom.Name = "dtpFrom";
						this.dtpFrom.ShowUpDown = true;
						this.dtpFrom.Size = new System.Drawing.Size(72, 20);
						this.dtpFrom.TabIndex = 3;
						this.dtpFrom.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
						this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
						// 
						// lblTime
						// 
						this.lblTime.AutoSize = true;
						this.lblTime.Location = new System.Drawing.Point(3, 8);
						this.lblTime.Name = "lblTime";
						this.lblTime.Size = new System.Drawing.Size(33, 13);
						this.lblTime.TabIndex = 0;
						this.lblTime.Text = "TIME";
						// 
						// lblTo
						// 
						this.lblTo.AutoSize = true;
						this.lblTo.Location = new System.Drawing.Point(83, 8);
						this.lblTo.Name = "lblTo";
						this.lblTo.Size = new System.Drawing.Size(70, 13);
						this.lblTo.TabIndex = 1;
						this.lblTo.Text = "TO (Optional)";
						// 
						// lblAlias
						// 
						this.lblAlias.AutoSize = true;
						this.lblAlias.Location = new System.Drawing.Point(172, 8);
						this.lblAlias.Name = "lblAlias";
						this.lblAlias.Size = new System.Drawing.Size(37, 13);
						this.lblAlias.TabIndex = 2;
						this.lblAlias.Text = "ALIAS";
						// 
						// gridPanel
						// 
						this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
						this.gridPanel.Controls.Add(this.listView);
						this.gridPanel.Location = new System.Drawing.Point(3, 132);
						this.gridPanel.Name = "gridPanel";
						this.gridPanel.Size = new System.Drawing.Size(332, 304);
						this.gridPanel.TabIndex = 10;
						// 
						// listView
						// 
						this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.headerTime,
            this.headerTo,
            this.headerAlias});
						this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
						this.listView.FullRowSelect = true;
						this.listView.HideSelection = false;
						this.listView.Location = new System.Drawing.Point(0, 0);
						this.listView.MultiSelect = false;
						this.listView.Name = "listView";
						this.listView.Size = new System.Drawing.Size(332, 304);
						this.listView.TabIndex = 0;
						this.listView.UseCompatibleStateImageBehavior = false;
						this.listView.View = System.Windows.Forms.View.Details;
						this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
						// 
						// headerTime
						// 
						this.headerTime.Text = "TIME";
						this.headerTime.Width = 68;
						// 
						// headerTo
						// 
						this.headerTo.Text = "TO (Optional)";
						this.headerTo.Width = 81;
						// 
						// headerAlias
						// 
						this.headerAlias.Text = "ALIAS";
						this.headerAlias.Width = 158;
						// 
						// btMoveUp
						// 
						this.btMoveUp.Location = new System.Drawing.Point(367, 132);
						this.btMoveUp.Name = "btMoveUp";
						this.btMoveUp.Size = new System.Drawing.Size(75, 23);
						this.btMoveUp.TabIndex = 11;
						this.btMoveUp.Text = "Move Up";
						this.btMoveUp.UseVisualStyleBackColor = true;
						this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
						// 
						// btMoveDown
						// 
						this.btMoveDown.Location = new System.Drawing.Point(367, 161);
						this.btMoveDown.Name = "btMoveDown";
						this.btMoveDown.Size = new System.Drawing.Size(75, 23);
						this.btMoveDown.TabIndex = 12;
						this.btMoveDown.Text = "Move Down";
						this.btMoveDown.UseVisualStyleBackColor = true;
						this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
						// 
						// _lblPatientCareMsg
						// 
						this._lblPatientCareMsg.AutoSize = true;
						this._lblPatientCareMsg.Location = new System.Drawing.Point(210, 11);
						this._lblPatientCareMsg.Name = "_lblPatientCareMsg";
						this._lblPatientCareMsg.Size = new System.Drawing.Size(267, 13);
						this._lblPatientCareMsg.TabIndex = 13;
						this._lblPatientCareMsg.Text = "(Used in med pass and MAR for Patient-Centered Care)";
						// 
						// CommonTimesControl
						// 
						this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
						this.AutoSize = true;
						this.Controls.Add(this._lblPatientCareMsg);
						this.Controls.Add(this.btMoveDown);
						this.Controls.Add(this.btMoveUp);
						this.Controls.Add(this.gridPanel);
						this.Controls.Add(this.tableLayoutPanel1);
						this.Controls.Add(this.editorControl);
						this.Name = "CommonTimesControl";
						this.Size = new System.Drawing.Size(474, 439);
						this.Load += new System.EventHandler(this.CommonTimesControl_Load);
						this.tableLayoutPanel1.ResumeLayout(false);
						this.tableLayoutPanel1.PerformLayout();
						((System.ComponentModel.ISupportInitialize)(this.tbAlias)).EndInit();
						this.gridPanel.ResumeLayout(false);
						this.ResumeLayout(false);
						this.PerformLayout();

				}

				#endregion

				private EditorControl editorControl;
				private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
				private System.Windows.Forms.Label lblTime;
				private System.Windows.Forms.Label lblTo;
				private System.Windows.Forms.Label lblAlias;
				private System.Windows.Forms.DateTimePicker dtpFrom;
				private System.Windows.Forms.DateTimePicker dtpTo;
				private Telerik.WinControls.UI.RadTextBox tbAlias;
				private System.Windows.Forms.Panel gridPanel;
				private System.Windows.Forms.ListView listView;
				private System.Windows.Forms.ColumnHeader headerTime;
				private System.Windows.Forms.ColumnHeader headerTo;
				private System.Windows.Forms.ColumnHeader headerAlias;
				private System.Windows.Forms.Button btMoveUp;
				private System.Windows.Forms.Button btMoveDown;
				private System.Windows.Forms.Label _lblPatientCareMsg;
		}
}
