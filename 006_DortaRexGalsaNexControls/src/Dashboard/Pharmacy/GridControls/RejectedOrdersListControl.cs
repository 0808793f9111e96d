/*
 * Lists rejected orders in a Telerik grid through BaseListControl, which calls the
 * InitializeGridView and GetValues overrides. The grid gets seven text columns and an editable
 * IsChecked check box column. Rows are grouped by AlcName and sorted by AlcName and then the
 * hidden FullName. Details and TreatmentInfo text wraps, and a search row is shown. GetValues
 * returns several text fields for each order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls
{
	public class RejectedOrdersListControl: BaseListControl<RejectedOrdersList, RejectedOrderInfo>
	{
		private IContainer components;

		public RejectedOrdersListControl():
			base()
		{
			InitializeComponent();
		}

		protected override void InitializeGridView(RadGridView gridView)
		{
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.AlcName, "Alc Name", 100, true);
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.GroupExpression, "Resident", 100, true);
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.FullName, "Full Name", 100, true);
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.TreatmentInfo, "Description", 250, true);
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.EnteredBy, "EnteredBy", 150, true);
			// The column returned by AddGridTextColumn is used directly to turn on text wrapping
			// for Details.
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.Details, "Details", 200, true).WrapText = true;
			gridView.AddGridTextColumn(typeof(string), RejectedOrderInfo.Prop.OrderStatus, "Status", 100, true);

			// Bound to a field named IsChecked; equal Width, MinWidth and MaxWidth fix it at 50
			// pixels, and AllowEditRow on the template is turned on next so the box can be edited.
			var checkboxColumn = new GridViewCheckBoxColumn
			{
				Name = "IsChecked", 
				DataType = typeof(bool), 
				FieldName = "IsChecked", 
				ReadOnly = false, 
				Width = 50, 
				MaxWidth = 50, 
				MinWidth = 50,
			};
			gridView.MasterTemplate.Columns.Add(checkboxColumn);
			gridView.MasterTemplate.AllowEditRow = true;

			// Group headers show only the AlcName value, because of Format "{1}".
			var grd = new GroupDescriptor(new SortDescriptor(RejectedOrderInfo.Prop.AlcName, ListSortDirection.Ascending))
			{
				Format = "{1}",
			};
			var sortList = gridView.MasterTemplate.GroupDescriptors;
			sortList.Add(grd);

			// The lookup by Prop name depends on the column having been added above.
			gridView.Columns[RejectedOrderInfo.Prop.TreatmentInfo].WrapText = true;

			// Within each group, rows sort by AlcName and then FullName; FullName still sorts even
			// though its column is hidden next.
			gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor(RejectedOrderInfo.Prop.AlcName, ListSortDirection.Ascending));
			gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor(RejectedOrderInfo.Prop.FullName, ListSortDirection.Ascending));
			gridView.Columns[RejectedOrderInfo.Prop.FullName].IsVisible = false;
			gridView.AllowSearchRow = true;
		}

		private void gridView_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			if (e.Column.ReadOnly)
			{
				e.CellElement.BackColor = Color.Red;
				e.CellElement.RowElement.BackColor = Color.Red;
			}
			else
			{
				e.CellElement.BackColor = Color.Green;
				e.CellElement.RowElement.BackColor = Color.Green;
			}
		}

		/// <summary>
		/// Returns five entries in the order shown, with FullName in the first and third slots;
		/// null properties stay in the list as null entries.
		/// </summary>
		protected override IList<string> GetValues(RejectedOrderInfo entity)
		{
			return new List<string>()
			{
				entity.FullName,
				entity.Details,
				entity.FullName,
				entity.GroupExpression,
				entity.TreatmentInfo,
			};
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
