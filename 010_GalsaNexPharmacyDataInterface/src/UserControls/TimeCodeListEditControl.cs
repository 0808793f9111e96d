/*
 * Lists time codes with their details in a list view sorted by code, and lets the user add, edit
 * or remove them through a dialog. Init must be called first: it supplies the list that is changed
 * and the ConfigData that reports each change. Every successful change calls FireDataChangedEvent
 * on that ConfigData and then refills the view. SingleTimesOnly is passed to every dialog call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataInterface.UserControls
{
	public class TimeCodeListEditControl : UserControl
	{

		#region Fields

		/// <summary>
		/// Passed to each dialog call as the show-times flag; it starts true.
		/// </summary>
		private bool _showTimes = true;
		private TimeCodeList _times;
		private ConfigData _config;
		private bool _singleTimes = false;

		private IContainer components = null;
		private Button btnRemove;
		private Button btnEdit;
		private Button btnAdd;
		private ListView lvwSchedules;
		private ColumnHeader colName;
		private ColumnHeader colDetails;
		#endregion

		#region Constructors

		public TimeCodeListEditControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Stores both references and fills the view at once, so the buttons rely on this call
		/// having run.
		/// </summary>
		public void Init(ConfigData config, TimeCodeList timeList)
		{
			_times = timeList;
			_config = config;
			PopulateTimes();
		}

		/// <summary>
		/// determines whether the values of this list can have more than one value per code.
		/// </summary>
		public bool SingleTimesOnly
		{
			get { return _singleTimes; }
			set { _singleTimes = value; }
		}

		private void PopulateTimes()
		{
			lvwSchedules.Items.Clear();
			_times.Sort("Code");
			foreach (TimeCode time in _times)
			{
				ListViewItem item = lvwSchedules.Items.Add(time.Code);
				item.Tag = time;
				item.SubItems.Add(time.GetDetails());
			}
		}

		/// <summary>
		/// Returns the Tag of the first selected row, or null when nothing is selected; Edit and
		/// Remove do nothing on null.
		/// </summary>
		private TimeCode SelectedItem
		{
			get
			{
				if (lvwSchedules.SelectedItems.Count > 0)
				{
					return (TimeCode)lvwSchedules.SelectedItems[0].Tag;
				}
				return null;
			}
		}

		#endregion

		#region Event Handlers

		private void btnAdd_Click(object sender, EventArgs e)
		{
			using (TimeCodeEditDialog dlg = new TimeCodeEditDialog())
			{
				// The new code is added to the list only after OK; a cancelled dialog leads to no
				// Add call.
				TimeCode time = _times.CreateNew();
				if (dlg.ShowDialog(this.ParentForm, time, _showTimes, SingleTimesOnly) == DialogResult.OK)
				{
					_times.Add(time);
					_config.FireDataChangedEvent();
					PopulateTimes();
				}
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (SelectedItem != null)
			{
				using (TimeCodeEditDialog dlg = new TimeCodeEditDialog())
				{
					if (dlg.ShowDialog(this.ParentForm, SelectedItem, _showTimes, SingleTimesOnly) == DialogResult.OK)
					{
						_config.FireDataChangedEvent();
						PopulateTimes();
					}
				}
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (SelectedItem != null)
			{
				TimeCode time = SelectedItem;
				// Only a Yes answer removes the code and reports the change.
				if (MessageBox.Show(this.ParentForm, "Delete Code '" + time.Code + "'?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					_times.Remove(time);
					_config.FireDataChangedEvent();
					PopulateTimes();
				}
			}
		}

		#endregion

		private void lvwSchedules_DoubleClick(object sender, EventArgs e)
		{
			// Forwarded without a selection check, because btnEdit_Click already ignores the call
			// when nothing is selected.
			btnEdit_Click(this, new EventArgs());
		}

		#region Component Designer generated code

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
			this.btnRemove.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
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
			this.btnEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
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
			this.btnAdd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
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
			this.lvwSchedules.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right)));
			this.lvwSchedules.Columns.AddRange(new ColumnHeader[] {
				this.colName,
				this.colDetails});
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
			this.colName.Width = 84;
			// 
			// colDetails
			// 
			this.colDetails.Text = "Times";
			this.colDetails.Width = 213;
			// 
			// TimeCodeListEditControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lvwSchedules);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAdd);
			this.Name = "TimeCodeListEditControl";
			this.Size = new Size(472, 176);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
