/*
 * Shows a notes popup with a multiline text box, an OK button and a clear button. Both buttons
 * raise NotesChanged and then close the popup. The clear button empties the text first, so a
 * listener that reads Notes afterwards sees an empty string. ParentRadItem anchors the popup to
 * the control that hosts a Telerik element. ReadOnly locks the text box and disables both buttons
 * together, so in read-only mode the user cannot raise NotesChanged from this popup.
 */
using DortaRex.GalsaNex.Controls.Simple.Base;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class AddNotesPopup : SelectionPopup
    {
        private System.ComponentModel.IContainer components;
        private RadButton btnOk;
        private RadButton btnClear;
        private RadTextBox txtNotes;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel pnlMain;

        public AddNotesPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text is cleared before the event is raised, so handlers read an empty Notes value
        /// rather than the text the user discarded.
        /// </summary>
        private void BtnClear_Click(object sender, System.EventArgs e)
        {
            txtNotes.Clear();
            NotesChanged?.Invoke(this, new System.EventArgs());
            Close();
        }

        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            NotesChanged?.Invoke(this, new System.EventArgs());
            Close();
        }

        /// <summary>
        /// An element of a Telerik control to open under: the popup opens under its control.
        /// </summary>
        public Telerik.WinControls.RadItem ParentRadItem
        {
            get { return _parentRadItem; }
            set
            {
                _parentRadItem = value;
                // Only the hosting control of the element's tree is passed on, so a null item, or
                // one not yet placed in a tree, leaves ParentControl null.
                ParentControl = value?.ElementTree?.Control;
            }
        }

        private Telerik.WinControls.RadItem _parentRadItem;

        /// <summary>
        /// NullText and Notes keep no state of their own; they read and write the text box
        /// directly.
        /// </summary>
        public string NullText
        {
            get
            {
                return txtNotes.NullText;
            }
            set
            {
                txtNotes.NullText = value;
            }
        }

        public string Notes
        {
            get
            {
                return txtNotes.Text;
            }
            set
            {
                txtNotes.Text = value;
            }
        }

        private bool _readonly;
        public bool ReadOnly
        {
            get { return _readonly; }
            set
            {
                _readonly = value;
                txtNotes.ReadOnly = _readonly;
                btnClear.Enabled = !_readonly;
                btnOk.Enabled = !_readonly;
                // Read-only mode stores explicit gray colors. Switching back sets the background
                // to white and resets the border color to its default value, not to any color held
                // before.
                if (value)
                {
                    txtNotes.BackColor = System.Drawing.SystemColors.Control;
                    txtNotes.TextBoxElement.Border.ForeColor = System.Drawing.SystemColors.ControlDark;
                }
                else
                {
                    txtNotes.BackColor = System.Drawing.Color.White;
                    txtNotes.TextBoxElement.Border.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty);
                }
            }
        }

        public event System.EventHandler<System.EventArgs> NotesChanged;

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
            this.txtNotes = new RadTextBox();
            this.btnOk = new RadButton();
            this.btnClear = new RadButton();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNotes
            // 
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.Multiline = true;
            this.txtNotes.NullText = "Enter some notes...";
            this.txtNotes.ShowNullText = true;
            this.txtNotes.AutoScroll = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Controls.Add(this.btnClear, 3, 0);
            this.pnlBottom.Controls.Add(this.btnOk, 2, 0);
            this.pnlBottom.Size = new System.Drawing.Size(350, 37);
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(0);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = false;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.TabIndex = 1;
            this.pnlMain.ColumnCount = 1;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlMain.Controls.Add(this.txtNotes, 0, 0);
            this.pnlMain.RowCount = 1;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = false;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(25, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_check_green;
            this.btnOk.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.TabStop = false;
            // 
            // btnClear
            // 
            this.btnClear.AutoSize = false;
            this.btnClear.Click += new System.EventHandler(this.BtnClear_Click);
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(25, 25);
            this.btnClear.TabIndex = 0;
            this.btnClear.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.clean;
            this.btnClear.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear.TabStop = false;
            // 
            // pnlContents
            // 
            this.pnlContents.AutoSize = false;
            this.pnlContents.Padding = new System.Windows.Forms.Padding(0);
            this.pnlContents.Controls.Add(this.pnlMain);
            this.pnlContents.Controls.Add(this.pnlBottom);
            // 
            // AddNotesPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(300, 100);
            this.pnlContents.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
