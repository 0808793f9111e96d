/*
 * Shows exception records in a Telerik grid built on BaseListControl, which is handed the grid
 * through the InitializeGridView override and reads strings for each entity through GetValues.
 * InitializeGridView adds eight text columns keyed by ExceptionInfo.Prop names, nests grouping by
 * AlcName and then GroupExpression, hides FullName and turns on the search row.
 * InitializeComponent only creates the components container that Dispose later releases.
 */
using System;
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
	public class ExceptionsListControl: BaseListControl<ExceptionsList, ExceptionInfo>
	{
		private IContainer components;

		public ExceptionsListControl():
			base()
		{
			InitializeComponent();
		}

		protected override void InitializeGridView(RadGridView gridView)
		{
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.AlcName, "Alc Name", 100, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.GroupExpression, "Group Expression", 250, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.FullName, "Full Name", 100, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.Description, "Description", 250, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.Time, "Time", 65, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.Date, "Date", 75, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.Exception, "Exception", 200, true);
			gridView.AddGridTextColumn(typeof(string), ExceptionInfo.Prop.Caregiver, "Caregiver", 100, true);
			
			// Format "{1}" makes each group header show only the group value and not the field
			// name; this descriptor is added first, so AlcName is the outer grouping level.
			var grd = new GroupDescriptor(new SortDescriptor(ExceptionInfo.Prop.AlcName, ListSortDirection.Ascending)) 
			{ 
				Format = "{1}",
			};
			var sortList = gridView.MasterTemplate.GroupDescriptors;
			sortList.Add(grd);
			// The second descriptor nests inside the first, so rows under one AlcName are split
			// again by GroupExpression, both ascending.
			grd = new GroupDescriptor(new SortDescriptor(ExceptionInfo.Prop.GroupExpression, ListSortDirection.Ascending))
			{
				Format = "{1}",
			};
			sortList = gridView.MasterTemplate.GroupDescriptors;
			sortList.Add(grd);

			// The lookup by Prop name works only because the column was added above; the column
			// stays in the grid but is not shown.
			gridView.Columns[ExceptionInfo.Prop.FullName].IsVisible = false;
			gridView.AllowSearchRow = true;
		}

		/// <summary>
		/// Returns a one-element list holding Description; a null Description still gives one null
		/// entry, not an empty list.
		/// </summary>
		protected override IList<string> GetValues(ExceptionInfo entity)
		{
			return new List<string>()
			{
				entity.Description,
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
