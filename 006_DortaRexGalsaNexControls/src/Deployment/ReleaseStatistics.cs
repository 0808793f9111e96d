/*
 * Shows summary statistics and a grid of per-organisation schedules for one client-app release.
 * Data is read from storage and never written back. CopyDataFromEntityToView stores the release
 * and calls ReloadData. ReloadData hands OrganizationReleaseSchedules.Get for that release's Id to
 * the data loader. The loader reports back through OnDataLoaded, which fills both grids, or
 * through OnErrorOccurred. The refresh button repeats the same load for the stored release.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Deployment;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Deployment
{
	public partial class ReleaseStatistics : UserControl, IClientAppReleaseView
	{
		/// <summary>
		/// One row of the statistics grid; Title and Value match the property names bound in
		/// InitializeStatisticsGridView.
		/// </summary>
		private class StatisticsRowItem
		{
			public string Title { get; }
			public string Value { get; }

			public StatisticsRowItem(string title, string value)
			{
				this.Title = title;
				this.Value = value;
			}
		}

		private ClientAppRelease _release;
		private OrganizationReleaseSchedules _schedules;

		/// <summary>
		/// Builds three rows from the schedules, or an empty list when schedules is null, which
		/// clears the grid.
		/// </summary>
		private static IList<StatisticsRowItem> PrepareStatistics(OrganizationReleaseSchedules schedules) {
			var statistics = new List<StatisticsRowItem>();

			if (schedules != null) {
				int orgCount = schedules.Count;
				int orgReleasedCount = schedules.Count(s => s.IsCompleted);

				// A schedule with no computer count adds zero to both sums.
				int totalComputersCount = schedules.Sum(s => s.TotalComputersCount ?? 0);
				int updatedComputersCount = schedules.Sum(s => s.UpdatedComputersCount ?? 0);

				// With 30 updated of 40 computers, 30/40 = 0.75 and format P0 shows it as a whole
				// percentage, 75%. A zero total shows 0 instead of dividing by zero.
				statistics.Add(
					new StatisticsRowItem(
						$"Percentage of current sessions on latest release",
						(totalComputersCount != 0 ? ((decimal) updatedComputersCount)/totalComputersCount : 0m).ToString("P0")
					)
				);
				statistics.Add(
					new StatisticsRowItem(
						$"Number of facilities to whom it has been released",
						orgReleasedCount.ToString()
					)
				);
				// Same zero guard as above: with no organisations the percentage is 0 rather than
				// a division by zero.
				statistics.Add(
					new StatisticsRowItem(
						$"Percentage of facilities to whom it has been released",
						(orgCount != 0 ? ((decimal) orgReleasedCount)/orgCount : 0m).ToString("P0")
					)
				);
			}

			return statistics;
		}

		public ReleaseStatistics()
		{
			InitializeComponent();

			// Columns are added by hand because the designer turns off AutoGenerateColumns.
			InitializeStatisticsGridView(gridStatistics);
			InitializeScheduledReleasesGridView(gridScheduledReleases);


			// Handlers are attached here, before any ReloadData can start a load.
			_dataLoader.OnErrorOccurred += OnErrorOccurred;
			_dataLoader.OnDataLoaded += OnDataLoaded;
		}

		public event EventHandler OnValuesChanged;

		public void CopyDataFromEntityToView(ClientAppRelease release)
		{
			_release = release;
			ReloadData();
		}

		public void CopyDataFromViewToEntity() { }

		protected void InitializeScheduledReleasesGridView(RadGridView gridView) {
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "OrganizationName", "Organisation", 160, true);
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "OrganizationIntId", "ID", 40, true);
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "CurrentVersion", "Current Version", 80, true);

			// This sort descriptor keeps rows ordered by ID whatever order the data arrives in.
			gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("OrganizationIntId", ListSortDirection.Ascending));
		}

		protected void InitializeStatisticsGridView(RadGridView gridView) {
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Title", "Title", 200, true);
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Value", "Value", 40, true);
		}

		public bool IsValid() {
			return true;
		}

		private readonly AsyncDataLoaderForControl<ReleaseStatistics> _dataLoader = new AsyncDataLoaderForControl<ReleaseStatistics>();

		/// <summary>
		/// Any result other than OrganizationReleaseSchedules becomes null, which empties both
		/// grids. selectedGuid is ignored.
		/// </summary>
		private void OnDataLoaded(object items, Guid? selectedGuid) {
			var schedules = items as OrganizationReleaseSchedules;
			gridStatistics.DataSource = PrepareStatistics(schedules);
			gridScheduledReleases.DataSource = schedules;
		}

		private void OnErrorOccurred(Exception exc, Thread thread) {
			ExceptionDialog.DisplayException(exc, ParentForm, thread);
		}

		private void OnRefreshButtonClick(object sender, EventArgs e)
		{
			ReloadData();
		}

		/// <summary>
		/// With no release the control is disabled and nothing is loaded. Exceptions thrown while
		/// starting the load are shown here, and the cursor is always restored.
		/// </summary>
		private void ReloadData() {
			try {
				Cursor = Cursors.WaitCursor;
				if (_release != null) {
					_dataLoader.ReloadData(new BaseListViewFilter<ReleaseStatistics> {
						Control = this,
						LoadData = () => OrganizationReleaseSchedules.Get(_release.Id)
					});
					Enabled = true;
				} else {
					Enabled = false;
				}
			} catch (Exception ex) {
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			} finally {
				Cursor = Cursors.Default;
			}
		}
	}
}
