/*
 * Shows a blue alert panel with a headline, body text and two buttons. Dismiss sends
 * DismissHomeScreenAlertCommand.Dismiss for AlertId, reports any exception in a dialog, and hides
 * the panel either way. The close icon only hides the panel. Tell me more opens LaunchUrl through
 * Process.Start and leaves the panel visible.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class HomeScreenAlert : UserControl {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label lblHeadline;
        private Label lblMessage;
        private TransparentButton btnDismiss;
        private TransparentButton btnTellMeMore;

        public HomeScreenAlert() {
            InitializeComponent();
        }

        /// <summary>
        /// Handed to Process.Start unchanged; a failure there is shown in the exception dialog.
        /// </summary>
        public string LaunchUrl { get; set; }
        public string Headline {
            get => lblHeadline.Text;
            set => lblHeadline.Text = value;
        }

        public string BodyText {
            get => lblMessage.Text;
            set => lblMessage.Text = value;
        }

        /// <summary>
        /// The key sent to the dismiss command.
        /// </summary>
        public Guid AlertId { get; set; }

        private void btnDismiss_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                DismissHomeScreenAlertCommand.Dismiss(AlertId);
            }
            catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
                // Hiding in finally removes the alert even when the dismiss call throws.
                Hide();
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e) {
            // Hides locally only; no dismiss command is sent.
            Hide();
        }

        private void btnTellMeMore_Click(object sender, EventArgs e) {
            try {
                Cursor = Cursors.WaitCursor;
                Process.Start(LaunchUrl);
            }
            catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally {
                Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(HomeScreenAlert));
            pictureBox1 = new PictureBox();
            lblHeadline = new Label();
            lblMessage = new Label();
            btnTellMeMore = new TransparentButton();
            btnDismiss = new TransparentButton();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox1.BackgroundImage = Resources.fa_close;
            pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox1.Cursor = Cursors.Hand;
            pictureBox1.Location = new Point(636, 9);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(16, 16);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            // 
            // lblHeadline
            // 
            lblHeadline.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblHeadline.Font = new Font("Tahoma", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeadline.ForeColor = Color.White;
            lblHeadline.Location = new Point(3, 58);
            lblHeadline.Name = "lblHeadline";
            lblHeadline.Size = new Size(656, 23);
            lblHeadline.TabIndex = 1;
            lblHeadline.Text = "Here is the Headline!";
            lblHeadline.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblMessage.ForeColor = Color.White;
            lblMessage.Location = new Point(44, 112);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(555, 263);
            lblMessage.TabIndex = 2;
            lblMessage.Text = resources.GetString("lblMessage.Text");
            lblMessage.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnTellMeMore
            // 
            btnTellMeMore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTellMeMore.BackColor = Color.Transparent;
            btnTellMeMore.BorderWidth = 2;
            btnTellMeMore.BubbleText = null;
            btnTellMeMore.Cursor = Cursors.Hand;
            btnTellMeMore.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnTellMeMore.ForeColor = Color.White;
            btnTellMeMore.Location = new Point(85, 393);
            btnTellMeMore.Name = "btnTellMeMore";
            btnTellMeMore.Size = new Size(182, 54);
            btnTellMeMore.TabIndex = 5;
            btnTellMeMore.Text = "Tell me more!";
            btnTellMeMore.TextAlign = ContentAlignment.MiddleCenter;
            btnTellMeMore.Click += btnTellMeMore_Click;
            // 
            // btnDismiss
            // 
            btnDismiss.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDismiss.BackColor = Color.Transparent;
            btnDismiss.BorderWidth = 2;
            btnDismiss.BubbleText = null;
            btnDismiss.Cursor = Cursors.Hand;
            btnDismiss.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDismiss.ForeColor = Color.White;
            btnDismiss.Location = new Point(379, 393);
            btnDismiss.Name = "btnDismiss";
            btnDismiss.Size = new Size(182, 54);
            btnDismiss.TabIndex = 4;
            btnDismiss.Text = "Dismiss";
            btnDismiss.TextAlign = ContentAlignment.MiddleCenter;
            btnDismiss.Click += btnDismiss_Click;
            // 
            // HomeScreenAlert
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.RoyalBlue;
            Controls.Add(btnTellMeMore);
            Controls.Add(btnDismiss);
            Controls.Add(lblMessage);
            Controls.Add(lblHeadline);
            Controls.Add(pictureBox1);
            Name = "HomeScreenAlert";
            Size = new Size(662, 468);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }

}
