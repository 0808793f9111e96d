namespace DortaRex.GalsaNex.Controls.BaseControls
{
	partial class EditorControl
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
			this.ibtnNew = new ImageButton4Editor();
			this.ibtnDelete = new ImageButton4Editor();
			this.ibtnEdit = new ImageButton4Editor();
			this.ibtnSave = new ImageButton4Editor();
			this.ibtnCancel = new ImageButton4Editor();
			this.flpnlContent = new System.Windows.Forms.FlowLayoutPanel();
			this.flpnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// ttMain
			// 
			this.ttMain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			// 
			// ibtnNew
			// 
			this.ibtnNew.Caption = "Add";
			this.ibtnNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ibtnNew.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
			this.ibtnNew.Location = new System.Drawing.Point(0, 0);
			this.ibtnNew.Margin = new System.Windows.Forms.Padding(0);
			this.ibtnNew.Name = "ibtnNew";
			this.ibtnNew.Size = new System.Drawing.Size(44, 56);
			this.ibtnNew.TabIndex = 0;
			this.ttMain.SetToolTip(this.ibtnNew, "Add New Item");
			this.ibtnNew.Click += new System.EventHandler(this.NewButtonClick);
			// 
			// ibtnDelete
			// 
			this.ibtnDelete.Caption = "Delete";
			this.ibtnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ibtnDelete.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
			this.ibtnDelete.Location = new System.Drawing.Point(176, 0);
			this.ibtnDelete.Margin = new System.Windows.Forms.Padding(0);
			this.ibtnDelete.Name = "ibtnDelete";
			this.ibtnDelete.Size = new System.Drawing.Size(44, 56);
			this.ibtnDelete.TabIndex = 4;
			this.ttMain.SetToolTip(this.ibtnDelete, "Delete Selected Item");
			this.ibtnDelete.Click += new System.EventHandler(this.DeleteButtonClick);
			// 
			// ibtnEdit
			// 
			this.ibtnEdit.Caption = "Edit";
			this.ibtnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ibtnEdit.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_pencil_square_o;
			this.ibtnEdit.Location = new System.Drawing.Point(44, 0);
			this.ibtnEdit.Margin = new System.Windows.Forms.Padding(0);
			this.ibtnEdit.Name = "ibtnEdit";
			this.ibtnEdit.Size = new System.Drawing.Size(44, 56);
			this.ibtnEdit.TabIndex = 2;
			this.ttMain.SetToolTip(this.ibtnEdit, "Edit Selected Item");
			this.ibtnEdit.Click += new System.EventHandler(this.EditButtonClick);
			// 
			// ibtnSave
			// 
			this.ibtnSave.Caption = "Save";
			this.ibtnSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ibtnSave.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.save_24;
			this.ibtnSave.Location = new System.Drawing.Point(88, 0);
			this.ibtnSave.Margin = new System.Windows.Forms.Padding(0);
			this.ibtnSave.Name = "ibtnSave";
			this.ibtnSave.Size = new System.Drawing.Size(44, 56);
			this.ibtnSave.TabIndex = 3;
			this.ttMain.SetToolTip(this.ibtnSave, "Save Changes");
			this.ibtnSave.Click += new System.EventHandler(this.SaveButtonClick);
			// 
			// ibtnCancel
			// 
			this.ibtnCancel.Caption = "Cancel";
			this.ibtnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ibtnCancel.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Edit_UndoHS;
			this.ibtnCancel.Location = new System.Drawing.Point(132, 0);
			this.ibtnCancel.Margin = new System.Windows.Forms.Padding(0);
			this.ibtnCancel.Name = "ibtnCancel";
			this.ibtnCancel.Size = new System.Drawing.Size(44, 56);
			this.ibtnCancel.TabIndex = 4;
			this.ttMain.SetToolTip(this.ibtnCancel, "Cancel Changes");
			this.ibtnCancel.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// flpnlContent
			// 
			this.flpnlContent.AutoSize = true;
			this.flpnlContent.Controls.Add(this.ibtnNew);
			this.flpnlContent.Controls.Add(this.ibtnEdit);
			this.flpnlContent.Controls.Add(this.ibtnSave);
			this.flpnlContent.Controls.Add(this.ibtnCancel);
			this.flpnlContent.Controls.Add(this.ibtnDelete);
			this.flpnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpnlContent.Location = new System.Drawing.Point(0, 0);
			this.flpnlContent.Margin = new System.Windows.Forms.Padding(0);
			this.flpnlContent.Name = "flpnlContent";
			this.flpnlContent.Size = new System.Drawing.Size(250, 56);
			this.flpnlContent.TabIndex = 29;
			this.flpnlContent.WrapContents = false;
			// 
			// EditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.flpnlContent);
			this.Name = "EditorControl";
			this.Size = new System.Drawing.Size(250, 56);
			this.flpnlContent.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolTip ttMain;
		private System.Windows.Forms.FlowLayoutPanel flpnlContent;
		private ImageButton4Editor ibtnNew;
		private ImageButton4Editor ibtnDelete;
		private ImageButton4Editor ibtnSave;
		private ImageButton4Editor ibtnCancel;
		private ImageButton4Editor ibtnEdit;
	}
}
