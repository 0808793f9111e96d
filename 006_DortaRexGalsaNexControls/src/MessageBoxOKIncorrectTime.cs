/*
 * Shows a modal warning that the computer's clock or time zone looks wrong, with the computer's
 * time shown beside the correct time. A caller creates the form, sets ComputerTime and
 * CorrectTime, and passes the form to ShowMessageBox, which sets the caption and localizes the
 * form before showing it. The link label opens the system Date and Time panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using System.ComponentModel;
using System.Media;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls
{
	public class MessageBoxOKIncorrectTime : SkinnedFormBase
	{
		public MessageBoxOKIncorrectTime()
		{
			InitializeComponent();
		}

        #region Public members
        /// <summary>
        /// Shows the message box.
        /// </summary>
        /// <param name="dlg">The DLG.</param>
        /// <param name="parentForm">The parent form.</param>
		public static void ShowMessageBox(MessageBoxOKIncorrectTime dlg, Form parentForm)
		{
			dlg.Caption = @"Date/Time Mismatch";
            Base.LocalizeForm( dlg, dlg.TitleBar);
			dlg.ShowDialog(parentForm);

			return;
		}

        /// <summary>
        ///  Gets the message icon and play sound.
        /// </summary>
        /// <returns></returns>
		public static Image GetMessageIconAndPlaySound()
		{
			//Play a standard system sound.
			SystemSounds.Exclamation.Play();

			Image image = Properties.Resources.Warning;
			return image;
		}
        #endregion

		/// <summary>
		/// btnOK also returns OK through its designer DialogResult; Close ends the modal loop.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The link area (6, 4) covers the word here in the label text. Launching the panel can
		/// fail, so errors go to the exception dialog and the finally resets the cursor either way.
		/// </summary>
		private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			//Run system module "Date and Time"
			try
			{
				Cursor = Cursors.WaitCursor;
				System.Diagnostics.Process.Start("timedate.cpl");
			}
			catch (Exception exp)
			{
				Forms.ExceptionDialog.DisplayException(exp, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

        #region Properties
        /// <summary>
        /// Gets or sets the computer time.
        /// </summary>
        /// <value>The computer time.</value>
		public string ComputerTime
		{
			get { return computerTimeLabel.Text; }
			// A null value keeps the last non-null text, so assigning null shows the previous time
			// again instead of clearing the label; before any value is set, it shows the field's
			// initial empty text in place of the designer placeholder.
			set
			{
				if (value != null)
				{
					text = value;
				}
				
				computerTimeLabel.Text = text;
			}
		}

        /// <summary>
        /// Gets or sets the correct time.
        /// </summary>
        /// <value>The correct time.</value>
		public string CorrectTime
		{
			get
			{
				return correctTimeLabel.Text;
			}
			// Same null rule as ComputerTime, backed by correctText.
			set
			{
				if (value != null)
				{
					correctText = value;
				}

				correctTimeLabel.Text = correctText;
			}
		}
        #endregion

        #region Window Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxOKIncorrectTime));
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.fromEBoxButton = new Telerik.WinControls.UI.RadButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.computerTimeLabel = new System.Windows.Forms.Label();
            this.correctTimeLabel = new System.Windows.Forms.Label();
            this.LinkLabel = new System.Windows.Forms.LinkLabel();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromEBoxButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.picIcon);
            this.contentPanel.Controls.Add(this.LinkLabel);
            this.contentPanel.Controls.Add(this.correctTimeLabel);
            this.contentPanel.Controls.Add(this.computerTimeLabel);
            this.contentPanel.Controls.Add(this.label3);
            this.contentPanel.Controls.Add(this.label2);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Size = new System.Drawing.Size(408, 204);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(318, 163);
            this.btnOK.Name = "btnOK";
            // 
            // 
            // 
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(294, 163, 110, 24);
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.okButton_Click);
            // 
            // fromEBoxButton
            // 
            this.fromEBoxButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.fromEBoxButton.Location = new System.Drawing.Point(7, 120);
            this.fromEBoxButton.Name = "fromEBoxButton";
            // 
            // 
            // 
            this.fromEBoxButton.RootElement.ControlBounds = new System.Drawing.Rectangle(7, 120, 110, 24);
            this.fromEBoxButton.Size = new System.Drawing.Size(106, 28);
            this.fromEBoxButton.TabIndex = 6;
            this.fromEBoxButton.Text = "Take from e-Box";
            this.fromEBoxButton.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(58, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(340, 48);
            this.label1.TabIndex = 28;
            this.label1.Text = "The Date/Time on your computer is not correct or it is not set to the proper time " +
    "zone. If you continue, data that you record may have an incorrect date and time" +
    ".";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(68, 77);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Your Computer Time:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(105, 98);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Correct Time:";
            // 
            // computerTimeLabel
            // 
            this.computerTimeLabel.AutoSize = true;
            this.computerTimeLabel.Location = new System.Drawing.Point(172, 77);
            this.computerTimeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.computerTimeLabel.Name = "computerTimeLabel";
            this.computerTimeLabel.Size = new System.Drawing.Size(100, 13);
            this.computerTimeLabel.TabIndex = 31;
            this.computerTimeLabel.Text = "computerTimeLabel";
            // 
            // correctTimeLabel
            // 
            this.correctTimeLabel.AutoSize = true;
            this.correctTimeLabel.Location = new System.Drawing.Point(172, 98);
            this.correctTimeLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.correctTimeLabel.Name = "correctTimeLabel";
            this.correctTimeLabel.Size = new System.Drawing.Size(89, 13);
            this.correctTimeLabel.TabIndex = 32;
            this.correctTimeLabel.Text = "correctTimeLabel";
            // 
            // LinkLabel
            // 
            this.LinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkLabel.LinkArea = new System.Windows.Forms.LinkArea(6, 4);
            this.LinkLabel.Location = new System.Drawing.Point(60, 124);
            this.LinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LinkLabel.Name = "LinkLabel";
            this.LinkLabel.Size = new System.Drawing.Size(340, 34);
            this.LinkLabel.TabIndex = 33;
            this.LinkLabel.TabStop = true;
            this.LinkLabel.Text = "Click here to set your computer to the proper time and time zone.";
            this.LinkLabel.UseCompatibleTextRendering = true;
            this.LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // picIcon
            // 
            this.picIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.error;
            this.picIcon.Location = new System.Drawing.Point(11, 16);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 34;
            this.picIcon.TabStop = false;
            // 
            // MessageBoxOKIncorrectTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderWidth = 20;
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MessageBoxOKIncorrectTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromEBoxButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private members
		private System.ComponentModel.IContainer components = null;
		private Telerik.WinControls.UI.RadButton fromEBoxButton;
		private Telerik.WinControls.UI.RadButton btnOK;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label computerTimeLabel;
		private Label correctTimeLabel;
		private LinkLabel LinkLabel;
		private PictureBox picIcon;
		/// <summary>
		/// Last non-null values given to the two time properties.
		/// </summary>
		private string text = "";
		private string correctText = "";
        #endregion
	}
}
