using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    partial class AddressControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.txtAddress1 = new Telerik.WinControls.UI.RadTextBox();
            this.txtAddress2 = new Telerik.WinControls.UI.RadTextBox();
            this.txtCity = new Telerik.WinControls.UI.RadTextBox();
            this.popState = new StateSelectorControl();
            this.txtZipCode = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = false; 
            this.pnlMain.ColumnCount = 5;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.pnlMain.Controls.Add(this.txtAddress1, 0, 0);
            this.pnlMain.Controls.Add(this.txtAddress2, 0, 1);
            this.pnlMain.Controls.Add(this.txtCity, 0, 2);
            this.pnlMain.Controls.Add(this.popState, 0, 3);
            this.pnlMain.Controls.Add(this.txtZipCode, 2, 3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 4;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // txtAddress1
            // 
            this.txtAddress1.AutoSize = false;
            this.txtAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAddress1.MaxLength = 128;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.NullText = "address 1";
            this.txtAddress1.ShowNullText = true;
            this.pnlMain.SetColumnSpan(this.txtAddress1, 3);
            // 
            // txtAddress2
            // 
            this.txtAddress2.AutoSize = false;
            this.txtAddress2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAddress2.MaxLength = 128;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.NullText = "address 2";
            this.txtAddress2.ShowNullText = true;
            this.pnlMain.SetColumnSpan(this.txtAddress2, 3);
            // 
            // txtCity
            // 
            this.txtCity.AutoSize = false;
            this.txtCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCity.MaxLength = 128;
            this.txtCity.Name = "txtCity";
            this.txtCity.NullText = "city";
            this.txtCity.ShowNullText = true; 
            this.pnlMain.SetColumnSpan(this.txtCity, 3);
            // 
            // popState
            // 
            this.popState.AutoSize = false;
            this.popState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popState.Name = "popState";
            this.popState.TextBoxElement.TextBoxItem.NullText = "select a state";
            this.popState.ShowTextBox = true;
            this.popState.TextBoxElement.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.popState.TextBoxElement.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            // 
            // txtZipCode
            //
            this.txtZipCode.AutoSize = false;
            this.txtZipCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtZipCode.MaxLength = 10;
            this.txtZipCode.NullText = "zip";
            this.txtZipCode.ShowNullText = true;
            this.txtZipCode.Name = "edtZipCode";
            // 
            // AddressControl
            //
            this.AutoSize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Size = new System.Drawing.Size(250, 104);
            this.Text = "AddressControl";
            this.Name = "AddressControl";
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private RadTextBox txtAddress1;
        private RadTextBox txtAddress2;
        private RadTextBox txtCity;
        private StateSelectorControl popState;
        private RadTextBox txtZipCode;
    }
}
