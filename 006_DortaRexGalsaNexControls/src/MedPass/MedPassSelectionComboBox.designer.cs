namespace DortaRex.GalsaNex.Controls.MedPass
{
	partial class MedPassSelectionComboBox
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
			if(disposing && (components != null))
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
			this.SuspendLayout();
			// 
			// MedPassSelectionComboBox
			// 
			this.Name = "MedPassSelectionComboBox";
      		this.Size = new System.Drawing.Size(359, 150);
			this.ResumeLayout(false);
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}

		#endregion
	}
}
