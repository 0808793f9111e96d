/*
 * Lists category settings in a list view sorted by code, and lets the user add, edit or remove
 * them through a dialog. DisplayCategories must be called before any button is used, because it
 * stores the list that the buttons change. Each change raises DataChanged and then rebuilds the
 * view from that stored list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Forms;
using DortaRex.GalsaNex.Objects;

namespace GalsaNex.Pharmacy.DataInterface.UserControls
{
	public class CategoryCodesEditControl : UserControl
	{

		#region Fields

		/// <summary>
		/// Set only by DisplayCategories, so it stays null until that method has run once.
		/// </summary>
		private CategoryConfigList _configList;

		private IContainer components = null;
		private Button btnEdit;
		private Button btnRemove;
		private Button btnAdd;
		private ListView lvwCategoryNames;
		private ColumnHeader colCategoryId;
		private ColumnHeader colCategoryName;
		private ColumnHeader colImportAs;
		private ColumnHeader colOnMAR;

		#endregion


		#region Constructors

		public CategoryCodesEditControl()
		{
			InitializeComponent();
		}

		#endregion


		#region Events

		public event EventHandler DataChanged;

		#endregion

		#region Event Handlers

		private void btnAdd_Click(object sender, EventArgs e)
		{
			CategoryConfigData catData = _configList.CreateNew();
			if (new EditCategoryDialog().ShowDialog(this.ParentForm, catData) == DialogResult.OK)
			{
				// The duplicate check runs after the dialog closes. If the code is already in the
				// list, the new entry is discarded: nothing is added and DataChanged is not
				// raised.
				if (_configList[catData.Code] != null)
				{
					MessageBox.Show(this.ParentForm, "Code '" + catData.Code + "' already defined.", "Duplicate Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				_configList.Add(catData);
				FireDataChangeEvent();
				DisplayCategories(_configList);
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lvwCategoryNames.SelectedItems.Count > 0 && lvwCategoryNames.SelectedItems[0].Tag is CategoryConfigData)
			{
				_configList.Remove((CategoryConfigData)lvwCategoryNames.SelectedItems[0].Tag);
				FireDataChangeEvent();
				DisplayCategories(_configList);
			}
		}

		public void DisplayCategories(CategoryConfigList list)
		{
			lvwCategoryNames.Items.Clear();
			// The list is sorted before rows are built, so after every add or edit the rows appear
			// in code order.
			list.Sort("Code");
			_configList = list;
			foreach (CategoryConfigData cat in list)
			{
				var item = lvwCategoryNames.Items.Add(cat.Code);
				item.SubItems.Add(cat.Title);
				item.SubItems.Add(cat.OrderType.ToString());
				item.SubItems.Add(cat.PrintOnMAR ? "Y" : "N");
				// The Tag holds the data object itself, so Edit and Remove act on the stored entry
				// rather than on the displayed text.
				item.Tag = cat;
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (lvwCategoryNames.SelectedItems.Count > 0 && lvwCategoryNames.SelectedItems[0].Tag is CategoryConfigData)
			{
				// The selected object is passed to the dialog. On OK the view is rebuilt, so a
				// changed code moves to its sorted place.
				if (new EditCategoryDialog().ShowDialog(this.ParentForm, (CategoryConfigData)lvwCategoryNames.SelectedItems[0].Tag) == DialogResult.OK)
				{
					FireDataChangeEvent();
					DisplayCategories(_configList);
				}
			}
		}

		private void FireDataChangeEvent()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}

		private void lvwCategoryNames_DoubleClick(object sender, EventArgs e)
		{
			// Edit is forwarded only when a row is selected.
			if (lvwCategoryNames.SelectedItems.Count > 0)
			{
				btnEdit_Click(this, new EventArgs());
			}
		}

		#endregion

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
			this.btnEdit = new Button();
			this.btnRemove = new Button();
			this.btnAdd = new Button();
			this.lvwCategoryNames = new ListView();
			this.colCategoryId = new ColumnHeader();
			this.colCategoryName = new ColumnHeader();
			this.colImportAs = new ColumnHeader();
			this.colOnMAR = new ColumnHeader();
			this.SuspendLayout();
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnEdit.Location = new Point(451, 32);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new Size(75, 23);
			this.btnEdit.TabIndex = 36;
			this.btnEdit.Text = "Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnRemove.Location = new Point(452, 84);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(75, 23);
			this.btnRemove.TabIndex = 35;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnAdd.Location = new Point(451, 3);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(75, 23);
			this.btnAdd.TabIndex = 34;
			this.btnAdd.Text = "Add...";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			// 
			// lvwCategoryNames
			// 
			this.lvwCategoryNames.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right)));
			this.lvwCategoryNames.Columns.AddRange(new ColumnHeader[] {
				this.colCategoryId,
				this.colCategoryName,
				this.colImportAs,
				this.colOnMAR});
			this.lvwCategoryNames.FullRowSelect = true;
			this.lvwCategoryNames.Location = new Point(3, 3);
			this.lvwCategoryNames.Name = "lvwCategoryNames";
			this.lvwCategoryNames.Size = new Size(443, 104);
			this.lvwCategoryNames.TabIndex = 33;
			this.lvwCategoryNames.UseCompatibleStateImageBehavior = false;
			this.lvwCategoryNames.View = View.Details;
			this.lvwCategoryNames.DoubleClick += new EventHandler(this.lvwCategoryNames_DoubleClick);
			// 
			// colCategoryId
			// 
			this.colCategoryId.Text = "Code";
			this.colCategoryId.Width = 70;
			// 
			// colCategoryName
			// 
			this.colCategoryName.Text = "Name";
			this.colCategoryName.Width = 147;
			// 
			// colImportAs
			// 
			this.colImportAs.Text = "Import As";
			this.colImportAs.Width = 107;
			// 
			// colOnMAR
			// 
			this.colOnMAR.Text = "On MAR";
			// 
			// CategoryCodesEditControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lvwCategoryNames);
			this.Name = "CategoryCodesEditControl";
			this.Size = new Size(529, 110);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
