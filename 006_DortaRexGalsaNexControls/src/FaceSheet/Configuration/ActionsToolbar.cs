/*
 * Turns clicks on its three buttons into the NewClick, EditClick and DeleteClick events, with the
 * toolbar as the sender. A click with no handler attached does nothing.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Configuration
{
    /// <summary>
    /// The New, Edit and Delete buttons of a configuration list.
    /// </summary>
    public class ActionsToolbar : UserControl
    {
        private RadButton btnNew;
        private RadButton btnEdit;
        private RadButton btnDelete;

        public event EventHandler NewClick;

        public event EventHandler EditClick;

        public event EventHandler DeleteClick;

        public ActionsToolbar()
        {
            InitializeComponent();
        }

        private void OnNewClick(object sender, EventArgs e)
        {
            // The button's event arguments pass on unchanged, but the sender becomes the toolbar.
            NewClick?.Invoke(this, e);
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            EditClick?.Invoke(this, e);
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            DeleteClick?.Invoke(this, e);
        }

        /// <summary>
        /// Places the three buttons side by side on one row and wires each click to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNew = new Telerik.WinControls.UI.RadButton();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(0, 38);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(50, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.OnNewClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(53, 38);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(50, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.OnEditClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(106, 38);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(50, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // ActionsToolbar
            // 
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDelete);
            this.Name = "ActionsToolbar";
            this.Size = new System.Drawing.Size(156, 64);
            this.ResumeLayout(false);
        }
    }
}
