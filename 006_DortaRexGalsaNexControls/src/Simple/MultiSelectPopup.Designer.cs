using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class MultiSelectPopup : Base.SelectionPopup
    {
        public MultiSelectPopup() : base()
        {
            this.InitializeComponent();
        }

        public event ItemsSelectedEventHandler ItemsSelected;

        public delegate void ItemsSelectedEventHandler(MultiSelectPopup sender,ref bool cancel);

        public event System.EventHandler<SelectedItemsEventArgs> SelectionWasChanged;
        public class SelectedItemsEventArgs : System.EventArgs
        {
            public IEnumerable<IKeyValueItem> Items { get; set; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (this.ItemsSelected != null)
                {
                    bool cancel = false;
                    this.ItemsSelected.Invoke(this,ref cancel);
                    if (cancel)
                        e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }

        private IKeyValueItem[] _allItems;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckedListBox lstValues;

        internal virtual IKeyValueItem[] AllItems
        {
            get
            {
                return this._allItems;
            }
            set
            {
                this._allItems = value;
                this.lstValues.DataSource = null;
                this.lstValues.Items.Clear();
                this.lstValues.DataSource = this._allItems;
                this.lstValues.DisplayMember = "DisplayTitle";
            }
        }

        internal IList<IKeyValueItem> SelectedItems
        {
            get
            {
                var res = new List<IKeyValueItem>();
                foreach (IKeyValueItem item in this.lstValues.CheckedItems)
                {
                    res.Add(item);
                }
                return res;
            }
        }

        internal string[] SelectedKeys
        {
            get
            {
                var res = new List<string>();
                foreach (IKeyValueItem item in this.lstValues.CheckedItems)
                {
                    res.Add(item.Key);
                }
                return res.ToArray();
            }
            set
            {
                for (var i = 0; i < this.lstValues.Items.Count; i++)
                {
                    var sel = false;
                    foreach (var key in value)
                    {
                        if (key == ((IKeyValueItem)this.lstValues.Items[i]).Key)
                        {
                            sel = true;
                            break;
                        }
                    }
                    this.lstValues.SetItemChecked(i, sel);
                }
            }
        }

        internal void ClearSelection()
        {
            for (var i = 0; i < this.lstValues.Items.Count; i++)
            {
                this.lstValues.SetItemChecked(i, false);
            }

        }

        private void lstValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.SelectionWasChanged != null)
            {
                this.SelectionWasChanged(sender, new SelectedItemsEventArgs { Items = this.SelectedItems });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstValues = new System.Windows.Forms.CheckedListBox();
            this.pnlContents.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContents
            // 
            this.pnlContents.Controls.Add(this.lstValues);
            this.pnlContents.Size = new System.Drawing.Size(164, 198);
            // 
            // lstValues
            // 
            this.lstValues.CheckOnClick = true;
            this.lstValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstValues.FormattingEnabled = true;
            this.lstValues.IntegralHeight = false;
            this.lstValues.Location = new System.Drawing.Point(4, 0);
            this.lstValues.Name = "lstValues";
            this.lstValues.Size = new System.Drawing.Size(156, 194);
            this.lstValues.TabIndex = 1;
            this.lstValues.SelectedIndexChanged += new System.EventHandler(this.lstValues_SelectedIndexChanged);
            // 
            // MultiSelectPopup
            // 
            this.ClientSize = new System.Drawing.Size(166, 221);
            this.Name = "MultiSelectPopup";
            this.pnlContents.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
