using DortaRex.GalsaNex.Objects.Offline;
using System.Drawing;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class OfflineBanner
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        Label lblMessage;
        LinkLabel lblGetHelp;
        Panel panel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (_refreshTimer != null)
            {
                _refreshTimer.Dispose();
                _refreshTimer = null;
            }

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblGetHelp = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();

            // lblMessage
            this.lblMessage.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(31, 1);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(470, 21);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "lblMessage";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // lblGetHelp
            this.lblGetHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblGetHelp.AutoSize = true;
            this.lblGetHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGetHelp.Font = new Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            this.lblGetHelp.Location = new System.Drawing.Point(500, 1);
            this.lblGetHelp.Name = "lblGetHelp";
            this.lblGetHelp.Size = new System.Drawing.Size(103, 17);
            this.lblGetHelp.TabIndex = 0;
            this.lblGetHelp.TabStop = true;
            this.lblGetHelp.Text = "Find Problem...";
            this.lblGetHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblViewDetails_LinkClicked);
            this.panel1 = new Panel();
            this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                   | AnchorStyles.Left))));
            this.panel1.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_times_circle_32;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(22, 18);
            this.panel1.TabIndex = 1;
            this.panel1.TabStop = true;
            // OfflineBanner
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblGetHelp);
            this.Controls.Add(this.lblMessage);
            this.Name = "OfflineBanner";
            this.Size = new System.Drawing.Size(602, 22);
            this.Load += new System.EventHandler(this.OfflineBanner_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }




        #endregion
    }

}
