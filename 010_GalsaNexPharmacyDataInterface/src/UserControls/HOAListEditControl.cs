/*
 * A list editor for an HOAScheduleList that shows each schedule's code and details. The user adds,
 * edits or removes schedules through HOAScheduleEditDialog. Init must run before the control is
 * used, since it stores the list and configuration and fills the view. Each accepted change calls
 * the configuration's FireDataChangedEvent and then rebuilds the view from the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataInterface.UserControls
{
    public class HOAListEditControl : UserControl
    {
        HOAScheduleList _schedules;
        private ConfigData _config;
        /// <summary>
        /// Passed through to the edit dialog to choose which fields it shows.
        /// </summary>
        bool _showTimes = true;
        bool _showDoses = false;

        private System.ComponentModel.IContainer components = null;
        private Button btnRemove;
        private Button btnEdit;
        private Button btnAdd;
        private ListView lvwSchedules;
        private ColumnHeader colName;
        private ColumnHeader colDetails;

        public HOAListEditControl()
        {
            InitializeComponent();
        }

        public void Init(ConfigData config, HOAScheduleList scheduleList, bool showTimes)
        {
            Init(config, scheduleList, showTimes, false);
        }

        public void Init(ConfigData config, HOAScheduleList scheduleList, bool showTimes, bool showDoses)
        {
            this._schedules = scheduleList;
            this._config = config;
            this._showTimes = showTimes;
            this._showDoses = showDoses;
            PopulateSIGs();
        }

        /// <summary>
        /// Sorts the shared list itself by Code before listing it. Each schedule is kept in its
        /// item's Tag so a selection maps back to the object.
        /// </summary>
        private void PopulateSIGs()
        {
            lvwSchedules.Items.Clear();
            _schedules.Sort("Code");
            foreach (HOASchedule i in _schedules)
            {
                ListViewItem item = lvwSchedules.Items.Add(i.Code);
                item.Tag = i;
                item.SubItems.Add(i.GetDetails());
            }
        }

        /// <summary>
        /// The first selected schedule, or null when nothing is selected.
        /// </summary>
        HOASchedule SelectedItem
        {
            get
            {
                if (lvwSchedules.SelectedItems.Count > 0)
                    return (HOASchedule)lvwSchedules.SelectedItems[0].Tag;
                return null;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (HOAScheduleEditDialog dlg = new HOAScheduleEditDialog())
            {
                // The new schedule is added to the list only when the dialog returns OK.
                HOASchedule sig = _schedules.CreateNew();
                if (dlg.ShowDialog(ParentForm, sig, _showTimes, _showDoses) == DialogResult.OK)
                {
                    _schedules.Add(sig);
                    _config.FireDataChangedEvent();
                    PopulateSIGs();
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                using (HOAScheduleEditDialog dlg = new HOAScheduleEditDialog())
                {
                    // Edits the selected schedule object in place; on Cancel nothing is fired or
                    // refreshed.
                    if (dlg.ShowDialog(ParentForm, SelectedItem, _showTimes, _showDoses) == DialogResult.OK)
                    {
                        _config.FireDataChangedEvent();
                        PopulateSIGs();
                    }
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                HOASchedule sig = SelectedItem;
                // Asks for confirmation before removing.
                if (MessageBox.Show(ParentForm, "Delete SIG '" + sig.Code + "'?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _schedules.Remove(sig);
                    _config.FireDataChangedEvent();
                    PopulateSIGs();
                }
            }
        }

        private void lvwSchedules_DoubleClick(object sender, EventArgs e)
        {
            // A double-click behaves like the Edit button.
            btnEdit_Click(this, new EventArgs());
        }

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
            this.btnRemove = new Button();
            this.btnEdit = new Button();
            this.btnAdd = new Button();
            this.lvwSchedules = new ListView();
            this.colName = new ColumnHeader();
            this.colDetails = new ColumnHeader();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRemove.Location = new Point(390, 76);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 24);
            this.btnRemove.TabIndex = 19;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEdit.Location = new Point(390, 31);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 24);
            this.btnEdit.TabIndex = 18;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Location = new Point(390, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 24);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // lvwSchedules
            // 
            this.lvwSchedules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwSchedules.Columns.AddRange(new ColumnHeader[] { this.colName, this.colDetails });
            this.lvwSchedules.FullRowSelect = true;
            this.lvwSchedules.HideSelection = false;
            this.lvwSchedules.Location = new Point(4, 5);
            this.lvwSchedules.Name = "lvwSchedules";
            this.lvwSchedules.Size = new Size(373, 168);
            this.lvwSchedules.TabIndex = 20;
            this.lvwSchedules.UseCompatibleStateImageBehavior = false;
            this.lvwSchedules.View = View.Details;
            this.lvwSchedules.DoubleClick += new EventHandler(this.lvwSchedules_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Code";
            this.colName.Width = 77;
            // 
            // colDetails
            // 
            this.colDetails.Text = "Details";
            this.colDetails.Width = 155;
            // 
            // HOAListEditControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lvwSchedules);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Name = "HOAListEditControl";
            this.Size = new Size(472, 176);
            this.ResumeLayout(false);
        }
    }
}
