namespace DortaRex.GalsaNex.Controls.Messaging
{
    partial class MessageDetails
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.messageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DateReceivedLabel = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.ReplyButton = new Telerik.WinControls.UI.RadButton();
            this.lblSentDate = new Telerik.WinControls.UI.RadLabel();
            this.lblRecDate = new Telerik.WinControls.UI.RadLabel();
            this.btnMarkRead = new Telerik.WinControls.UI.RadButton();
            this.btnReplyAll = new Telerik.WinControls.UI.RadButton();
            this.btnForward = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.tlpDetailsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.MessageTextBox = new Telerik.WinControls.UI.RadTextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this._lblSubject = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.radLabel3 = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.radLabel1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.messageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateReceivedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplyButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSentDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRecDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReplyAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.tlpDetailsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // messageBindingSource
            // 
            this.messageBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Messaging.MessageInfo);
            // 
            // DateReceivedLabel
            // 
            this.DateReceivedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DateReceivedLabel.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.DateReceivedLabel.Location = new System.Drawing.Point(326, 27);
            this.DateReceivedLabel.Name = "DateReceivedLabel";
            this.DateReceivedLabel.Size = new System.Drawing.Size(53, 18);
            this.DateReceivedLabel.TabIndex = 0;
            this.DateReceivedLabel.Text = "Received:";
            this.DateReceivedLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.DateReceivedLabel.Visible = false;
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel4.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.radLabel4.Location = new System.Drawing.Point(348, 3);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(31, 18);
            this.radLabel4.TabIndex = 0;
            this.radLabel4.Text = "Sent:";
            this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReplyButton
            // 
            this.ReplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReplyButton.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.reply;
            this.ReplyButton.Location = new System.Drawing.Point(627, 79);
            this.ReplyButton.Name = "ReplyButton";
            this.ReplyButton.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.ReplyButton.Size = new System.Drawing.Size(105, 24);
            this.ReplyButton.TabIndex = 1;
            this.ReplyButton.Text = "Reply...";
            this.ReplyButton.Click += new System.EventHandler(this.ReplyButton_Click);
            // 
            // lblSentDate
            // 
            this.lblSentDate.AutoSize = false;
            this.lblSentDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSentDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSentDate.Location = new System.Drawing.Point(385, 3);
            this.lblSentDate.Name = "lblSentDate";
            this.lblSentDate.Size = new System.Drawing.Size(226, 18);
            this.lblSentDate.TabIndex = 10;
            this.lblSentDate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRecDate
            // 
            this.lblRecDate.AutoSize = false;
            this.lblRecDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRecDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecDate.Location = new System.Drawing.Point(385, 27);
            this.lblRecDate.Name = "lblRecDate";
            this.lblRecDate.Size = new System.Drawing.Size(226, 18);
            this.lblRecDate.TabIndex = 11;
            this.lblRecDate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnMarkRead
            // 
            this.btnMarkRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarkRead.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_check;
            this.btnMarkRead.Location = new System.Drawing.Point(623, 22);
            this.btnMarkRead.Name = "btnMarkRead";
            this.btnMarkRead.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnMarkRead.Size = new System.Drawing.Size(109, 24);
            this.btnMarkRead.TabIndex = 0;
            this.btnMarkRead.Text = "Mark as Read";
            this.btnMarkRead.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMarkRead.Click += new System.EventHandler(this.btnMarkRead_Click);
            // 
            // btnReplyAll
            // 
            this.btnReplyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplyAll.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.reply_all;
            this.btnReplyAll.Location = new System.Drawing.Point(627, 107);
            this.btnReplyAll.Name = "btnReplyAll";
            this.btnReplyAll.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnReplyAll.Size = new System.Drawing.Size(105, 24);
            this.btnReplyAll.TabIndex = 2;
            this.btnReplyAll.Text = "Reply All...";
            this.btnReplyAll.Click += new System.EventHandler(this.btnReplyAll_Click);
            // 
            // btnForward
            // 
            this.btnForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForward.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.forward;
            this.btnForward.Location = new System.Drawing.Point(627, 135);
            this.btnForward.Name = "btnForward";
            this.btnForward.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnForward.Size = new System.Drawing.Size(105, 24);
            this.btnForward.TabIndex = 3;
            this.btnForward.Text = "Forward...";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.btnDelete.Location = new System.Drawing.Point(627, 218);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnDelete.Size = new System.Drawing.Size(105, 24);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.Location = new System.Drawing.Point(627, 163);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnPrint.Size = new System.Drawing.Size(105, 24);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // tlpDetailsLayout
            // 
            this.tlpDetailsLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpDetailsLayout.ColumnCount = 4;
            this.tlpDetailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpDetailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpDetailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDetailsLayout.Controls.Add(this.MessageTextBox, 0, 3);
            this.tlpDetailsLayout.Controls.Add(this.lblSubject, 1, 2);
            this.tlpDetailsLayout.Controls.Add(this._lblSubject, 0, 2);
            this.tlpDetailsLayout.Controls.Add(this.lblTo, 1, 1);
            this.tlpDetailsLayout.Controls.Add(this.radLabel3, 0, 1);
            this.tlpDetailsLayout.Controls.Add(this.lblFrom, 1, 0);
            this.tlpDetailsLayout.Controls.Add(this.lblRecDate, 3, 1);
            this.tlpDetailsLayout.Controls.Add(this.DateReceivedLabel, 2, 1);
            this.tlpDetailsLayout.Controls.Add(this.lblSentDate, 3, 0);
            this.tlpDetailsLayout.Controls.Add(this.radLabel4, 2, 0);
            this.tlpDetailsLayout.Controls.Add(this.radLabel1, 0, 0);
            this.tlpDetailsLayout.Location = new System.Drawing.Point(7, 8);
            this.tlpDetailsLayout.Name = "tlpDetailsLayout";
            this.tlpDetailsLayout.RowCount = 4;
            this.tlpDetailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDetailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDetailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDetailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDetailsLayout.Size = new System.Drawing.Size(614, 255);
            this.tlpDetailsLayout.TabIndex = 14;
            // 
            // MessageTextBox
            // 
            this.MessageTextBox.AcceptsReturn = true;
            this.MessageTextBox.AcceptsTab = true;
            this.MessageTextBox.AutoScroll = true;
            this.MessageTextBox.AutoSize = false;
            this.tlpDetailsLayout.SetColumnSpan(this.MessageTextBox, 4);
            this.MessageTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.messageBindingSource, "MessageText", true));
            this.MessageTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageTextBox.Location = new System.Drawing.Point(3, 70);
            this.MessageTextBox.Multiline = true;
            this.MessageTextBox.Name = "MessageTextBox";
            this.MessageTextBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.MessageTextBox.ReadOnly = true;
            this.MessageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.MessageTextBox.Size = new System.Drawing.Size(608, 182);
            this.MessageTextBox.TabIndex = 15;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.tlpDetailsLayout.SetColumnSpan(this.lblSubject, 3);
            this.lblSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubject.Location = new System.Drawing.Point(73, 51);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(3);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(538, 13);
            this.lblSubject.TabIndex = 14;
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblSubject
            // 
            this._lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSubject.AutoSize = true;
            this._lblSubject.Location = new System.Drawing.Point(3, 51);
            this._lblSubject.Margin = new System.Windows.Forms.Padding(3);
            this._lblSubject.Name = "_lblSubject";
            this._lblSubject.Size = new System.Drawing.Size(64, 13);
            this._lblSubject.TabIndex = 13;
            this._lblSubject.Text = "Subject:";
            this._lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.Location = new System.Drawing.Point(73, 27);
            this.lblTo.Margin = new System.Windows.Forms.Padding(3);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(226, 18);
            this.lblTo.TabIndex = 12;
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTo.MouseHover += new System.EventHandler(this.lblTo_MouseHover);
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel3.AutoSize = true;
            this.radLabel3.Location = new System.Drawing.Point(3, 27);
            this.radLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(64, 13);
            this.radLabel3.TabIndex = 11;
            this.radLabel3.Text = "To:";
            this.radLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrom.Location = new System.Drawing.Point(73, 3);
            this.lblFrom.Margin = new System.Windows.Forms.Padding(3);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(226, 18);
            this.lblFrom.TabIndex = 10;
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel1.AutoSize = true;
            this.radLabel1.Location = new System.Drawing.Point(3, 3);
            this.radLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(64, 13);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "From:";
            this.radLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnForward);
            this.Controls.Add(this.btnReplyAll);
            this.Controls.Add(this.btnMarkRead);
            this.Controls.Add(this.ReplyButton);
            this.Controls.Add(this.tlpDetailsLayout);
            this.MinimumSize = new System.Drawing.Size(400, 0);
            this.Name = "MessageDetails";
            this.Size = new System.Drawing.Size(739, 284);
            ((System.ComponentModel.ISupportInitialize)(this.messageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateReceivedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReplyButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSentDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRecDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReplyAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.tlpDetailsLayout.ResumeLayout(false);
            this.tlpDetailsLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageTextBox)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.UI.RadLabel DateReceivedLabel;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private System.Windows.Forms.BindingSource messageBindingSource;
        private Telerik.WinControls.UI.RadButton ReplyButton;
        private Telerik.WinControls.UI.RadLabel lblSentDate;
        private Telerik.WinControls.UI.RadLabel lblRecDate;
        private Telerik.WinControls.UI.RadButton btnMarkRead;
        private Telerik.WinControls.UI.RadButton btnReplyAll;
        private Telerik.WinControls.UI.RadButton btnForward;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadButton btnPrint;
        private System.Windows.Forms.TableLayoutPanel tlpDetailsLayout;
        private Telerik.WinControls.UI.RadTextBox MessageTextBox;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label _lblSubject;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label radLabel3;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label radLabel1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
