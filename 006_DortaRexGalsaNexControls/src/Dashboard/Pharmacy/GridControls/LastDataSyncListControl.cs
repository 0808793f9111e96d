/*
 * Lists data sync records in a Telerik grid through BaseListControl, which calls the
 * InitializeGridView and GetValues overrides. Six text columns are added under DataSyncInfo.Prop
 * names, rows are grouped by AlcName with headers showing only the value, column headers are
 * forced visible and the search row is enabled. GetValues hands back just the PCName.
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
	public class LastDataSyncListControl: BaseListControl<DataSyncList, DataSyncInfo>
	{
		private IContainer components;

		public LastDataSyncListControl():
			base()
		{
			InitializeComponent();
		}
		
		protected override void InitializeGridView(RadGridView gridView)
		{
			gridView.AddGridTextColumn(typeof(string), DataSyncInfo.Prop.AlcName, "Alc Name", 100, true);
			gridView.AddGridTextColumn(typeof(string), DataSyncInfo.Prop.PCName, "Computer", 150, true);
			gridView.AddGridTextColumn(typeof(string), DataSyncInfo.Prop.AppVersion, "Version", 50, true);
			gridView.AddGridTextColumn(typeof(string), DataSyncInfo.Prop.CartName, "Cart", 150, true);
			gridView.AddGridTextColumn(typeof(string), DataSyncInfo.Prop.LastSyncDateTime, "Last Sync", 100, true);
			gridView.AddGridTextColumn(typeof(string), DataSyncInfo.Prop.PendingUpdateCount, "Pending Items", 100, true);
			// Format "{1}" limits each group header to the AlcName value, and groups are ordered
			// ascending by that value.
			var grd = new GroupDescriptor(new SortDescriptor(DataSyncInfo.Prop.AlcName, ListSortDirection.Ascending))
			{
				Format = "{1}",
			};
			gridView.MasterTemplate.GroupDescriptors.Add(grd);
			gridView.MasterTemplate.ShowColumnHeaders = true;
			gridView.AllowSearchRow = true;
		}

		/// <summary>
		/// Returns a one-element list; a null PCName gives a list with one null entry rather than
		/// an empty list.
		/// </summary>
		protected override IList<string> GetValues(DataSyncInfo entity)
		{
			return new List<string>()
			{
				entity.PCName,
			};
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is set in InitializeComponent, so the null check matters only if
			// construction stopped before that call ran.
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
