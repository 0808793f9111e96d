/*
 * Displays manual orders in an editable, filterable Telerik grid hosted by BaseListControl, which
 * calls the InitializeGridView and GetValues overrides. InitializeGridView adds text columns, a
 * flag image column and an editable IsChecked check box column, groups rows by AlcName, sorts by
 * AlcName and then the hidden FullName, wraps the description text and enables the search row and
 * filtering. GetValues supplies the treatment, time and entered-by strings for each order.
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
	public class ManualOrdersListControl: BaseListControl<ManualOrdersList, ManualOrderInfo>
	{
		private IContainer components;

		public ManualOrdersListControl():
			base()
		{
			InitializeComponent();
		}

		protected override void InitializeGridView(RadGridView gridView)
		{
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.AlcName, "Alc Name", 100, true);
			gridView.AddGridImageColumn(ManualOrderInfo.Prop.FlagPicture, "Flag", 50, 50);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.GroupExpression, "Resident", 100, true);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.FullName, "Full Name", 100, true);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.RXNumber, "RX", 100, true);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.TreatmentInfo, "Description", 250, true);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.EnteredBy, "EnteredBy", 150, true);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.Time, "Time", 150, true);
			gridView.AddGridTextColumn(typeof(string), ManualOrderInfo.Prop.OrderStatus, "Status", 100, true);

			// The check box is bound to a field named IsChecked and pinned at 50 pixels by equal
			// Width, MinWidth and MaxWidth; editing it also needs AllowEditRow on the template,
			// which is set next.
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

			// Groups rows by AlcName, with each group header showing only the value.
			var grd = new GroupDescriptor(new SortDescriptor(ManualOrderInfo.Prop.AlcName, ListSortDirection.Ascending)) 
			{ 
				Format = "{1}",
			};
			var sortList = gridView.MasterTemplate.GroupDescriptors;
			sortList.Add(grd);

			// Must run after the column is created, because the column is looked up by its Prop
			// name.
			gridView.Columns[ManualOrderInfo.Prop.TreatmentInfo].WrapText = true;

			// Rows inside each group are ordered by AlcName and then FullName; FullName still
			// sorts even though its column is hidden below.
			gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor(ManualOrderInfo.Prop.AlcName, ListSortDirection.Ascending));
			gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor(ManualOrderInfo.Prop.FullName, ListSortDirection.Ascending));
			gridView.RowFormatting += new RowFormattingEventHandler(gridView_RowFormatting);
			gridView.Columns[ManualOrderInfo.Prop.FullName].IsVisible = false;
			gridView.AllowSearchRow = true;
			gridView.EnableFiltering = true;
			gridView.MasterTemplate.EnableFiltering = true;
		}

		private void gridView_RowFormatting(object sender, RowFormattingEventArgs e)
		{
		}

		/// <summary>
		/// Returns three entries in the order TreatmentInfo, Time, EnteredBy; null properties stay
		/// in the list as null entries.
		/// </summary>
		protected override IList<string> GetValues(ManualOrderInfo entity)
		{
			return new List<string>()
			{
				entity.TreatmentInfo,
				entity.Time,
				entity.EnteredBy,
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
