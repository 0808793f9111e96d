namespace DortaRex.GalsaNex.Controls.MedPass
{
	partial class StylishExceptionComboBox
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
            this.btnDropDown = new DortaRex.GalsaNex.Controls.MedPass.Results.RoundedRadDropDownButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnDropDown)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDropDown
            // 
            this.btnDropDown.AutoSize = true;
            this.btnDropDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDropDown.Location = new System.Drawing.Point(0, 0);
            this.btnDropDown.Name = "btnDropDown";
            this.btnDropDown.Padding = new System.Windows.Forms.Padding(10, 3, 3, 10);
            this.btnDropDown.FillColor = NO_EXCEPTION_COLOR;
            this.btnDropDown.ForeColor = System.Drawing.Color.White;
            this.btnDropDown.Radius = 5;
            this.btnDropDown.ShowArrow = false;
            this.btnDropDown.TabIndex = 0;
            this.btnDropDown.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDropDown.Text = DEFAULT_EXCEPTION_DESCRIPTION;
            this.btnDropDown.MinimumSize = new System.Drawing.Size(120, 24);
            this.btnDropDown.MaximumSize = new System.Drawing.Size(200, 24);
            // 
            // StylishExceptionComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.btnDropDown);
            this.Name = "StylishExceptionComboBox";
            ((System.ComponentModel.ISupportInitialize)(this.btnDropDown)).EndInit();
            this.ResumeLayout(false);
		}
        private DortaRex.GalsaNex.Controls.MedPass.Results.RoundedRadDropDownButton btnDropDown;

		#endregion
	}
}
