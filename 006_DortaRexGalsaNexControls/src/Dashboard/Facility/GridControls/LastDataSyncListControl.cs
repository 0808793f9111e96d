/*
 * Shows one row per facility computer with its version, trolley, sync state and emergency MAR
 * state. The user can toggle the Force RalteNix flag and open a computer's change history.
 * InitializeGridView keeps the grid and the interactive columns in fields, then wires click,
 * formatting, tooltip and selection handlers that compare the event's column against those fields.
 * A toggle requires the EditFacilitySettings right and a yes/no confirmation. It then writes the
 * new flag to the entity, calls SetRalteNixForcedCommand, and reverts the entity if that call
 * throws. Selection changes go out through the SelectedItemChanged callback, and
 * UpdateDeviceActivation lets the owner push a new access status back into a row.
 */
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using GalsaNex.Security;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
    public partial class LastDataSyncListControl : BaseListControl<DataSyncList, DataSyncInfo>
    {
        /// <summary>
        /// Set in InitializeGridView. The handlers and UpdateDeviceActivation all read the grid
        /// through this field, so they depend on InitializeGridView having run first.
        /// </summary>
        private RadGridView _gridView;
        private GridViewCheckBoxColumn _forceRalteNixColumn;
        private GridViewImageColumn _changeLogColumn;
        /// <summary>
        /// Stays null unless the control is not in design mode and the current facility requires
        /// device activation. UpdateDeviceActivation checks for null before using it.
        /// </summary>
        private GridViewTextBoxColumn _deviceActivationColumn;

        /// <summary>
        /// A public delegate field, invoked on each selection change with the current row's
        /// DataSyncInfo. It receives null when there is no current row or that row is not bound to
        /// a DataSyncInfo.
        /// </summary>
        public Action<DataSyncInfo> SelectedItemChanged;

        public LastDataSyncListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the new status into the given item, then repaints only the Device Access column.
        /// When that column was never created, the item still changes but nothing is redrawn.
        /// </summary>
        public void UpdateDeviceActivation(DataSyncInfo selectedItem, DeviceStatus newStatus)
        {
            selectedItem.DeviceAccess = newStatus;
            if (_deviceActivationColumn != null)
            {
                _gridView.MasterTemplate.Refresh(_deviceActivationColumn);
            }
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            _gridView = gridView;
            gridView.AllowEditRow = true;
            // A 35-pixel header row leaves room for the wrapping header text set on the narrower
            // columns below.
            gridView.MasterView.TableHeaderRow.Height = 35;
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "PCName", "Computer", 150, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "AppVersion", "Version", 50, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "CartName", "Trolley", 150, true);

            var ralteNixEnabledColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "RalteNixEnabled", "RalteNix Enabled", 70, true);
            ralteNixEnabledColumn.WrapText = true;
            ralteNixEnabledColumn.MinWidth = 65;
            ralteNixEnabledColumn.TextAlignment = ContentAlignment.MiddleCenter;
            // Clicks on this boolean column go through UpdateForceRalteNixColumn, which sets the
            // entity's flag and then refreshes this column.
            _forceRalteNixColumn = RadGridViewHelper.AddGridBooleanColumn(gridView, "ForceEnableRalteNix", "Force RalteNix", 70, true, false);
            _forceRalteNixColumn.WrapText = true;
            _forceRalteNixColumn.MinWidth = 65;

            var lastDataDownloadColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "LastSyncSuccessDateTime", "Last Sync", 90, true);
            lastDataDownloadColumn.WrapText = true;
            lastDataDownloadColumn.MinWidth = 95;

            var pendingUpdatesCountColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "PendingUpdateCount", "Pending Sync Items", 70, true);
            pendingUpdatesCountColumn.WrapText = true;

            var emergencyMARsEnabledColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "EmergencyMARsEnabled", "Emergency MARs", 70, true);
            emergencyMARsEnabledColumn.WrapText = true;
            emergencyMARsEnabledColumn.MinWidth = 65;
            emergencyMARsEnabledColumn.TextAlignment = ContentAlignment.MiddleCenter;
            var lastEmergencyMARsDownloaded = RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "EmergencyMARsLastDownloaded", "Last Emergency MARs Download", 90, true);
            lastEmergencyMARsDownloaded.MinWidth = 95;
            lastEmergencyMARsDownloaded.WrapText = true;

            if (!DesignMode)
            {
                // When there is no current facility, the null falls back to false, so the Device
                // Access column is skipped.
                if (EnvironmentInfo.CurrentFacility?.RequireDeviceActivation ?? false)
                {
                    _deviceActivationColumn = RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "DeviceAccessText", "Device Access", 60, true);
                    _deviceActivationColumn.WrapText = true;
                    _deviceActivationColumn.MinWidth = 60;
                }
            }


            _changeLogColumn = RadGridViewHelper.AddGridImageColumn(gridView, "", "", 50, 50);
            // The chained assignment sets both limits to 30, pinning the width at 30 pixels
            // despite the 50 passed when the column was created.
            _changeLogColumn.MinWidth = _changeLogColumn.MaxWidth = 30;
            _changeLogColumn.ImageLayout = ImageLayout.Zoom;
            _changeLogColumn.ImageAlignment = ContentAlignment.MiddleCenter;

            gridView.MasterTemplate.ShowColumnHeaders = true;
            // Rows grow in height to fit text in the wrapping columns.
            gridView.AutoSizeRows = true;

            // These handlers are attached here on each call, so calling InitializeGridView again
            // on the same grid would attach them a second time.
            gridView.CellDoubleClick += GridView_CellDoubleClick;
            gridView.CellClick += GridView_CellClick;
            gridView.CellFormatting += GridView_CellFormatting;
            gridView.ToolTipTextNeeded += GridView_ToolTipTextNeeded;
            gridView.SelectionChanged += GridView_SelectionChanged;
        }

        private void GridView_SelectionChanged(object sender, EventArgs e)
        {
            var selectedInfo = _gridView.CurrentRow?.DataBoundItem as DataSyncInfo;
            SelectedItemChanged?.Invoke(selectedInfo);
        }

        private void GridView_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // The sender is the cell element. Only data cells that have a bound item and belong to
            // the change log column get the tooltip; headers and other columns get none.
            GridDataCellElement cell = sender as GridDataCellElement;
            if (cell != null)
            {
                if (cell.RowInfo.DataBoundItem != null &&
                     cell.ColumnIndex == _changeLogColumn.Index)
                {
                    e.ToolTipText = "Show Change Log..";
                }
            }

        }

        private void GridView_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.Column == _changeLogColumn)
            {
                // Any cell text is hidden, and the history icon is drawn in every cell of the
                // change log column.
                e.CellElement.DrawText = false;
                e.CellElement.Image = Properties.Resources.fa_history_18;
            }
        }

        private void GridView_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Column == _forceRalteNixColumn)
            {
                // The cell value is the flag as it was before the click. A value that is not a
                // bool, such as null, is ignored.
                if (e.Value is bool)
                    UpdateForceRalteNixColumn((bool)e.Value);
            }
            else
            if (e.Column == _changeLogColumn)
            {
                var info = (DataSyncInfo)e.Row.DataBoundItem;
                // Opens the history for the computer in the clicked row.
                ShowChangeLog(info);
            }

        }

        private void GridView_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Column == _forceRalteNixColumn)
            {
                // Performs the same toggle as a single click on this column.
                if (e.Value is bool)
                    UpdateForceRalteNixColumn((bool)e.Value);
            }
        }

        /// <summary>
        /// The parameter forced holds the current value, and the action applies its negation. For
        /// example, a row showing true asks to "deactivate" and then sets ForceEnableRalteNix to
        /// false.
        /// </summary>
        private void UpdateForceRalteNixColumn(bool forced)
        {
            // A user without EditFacilitySettings only gets an information message, and nothing
            // changes.
            if (!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditFacilitySettings))
            {
                MessageBoxOK.ShowMessageBox("Information", "Only Administrator can change this option.", this.ParentForm, MessageBoxIcon.Information);
                return;
            }

            // Acts on the grid's current row rather than the event's row, and returns if that row
            // is not bound to a DataSyncInfo.
            DataSyncInfo info = _gridView.CurrentRow.DataBoundItem as DataSyncInfo;
            if (info == null) return;
            string message = string.Format("Do you want to {0} the Force RalteNix option for {1}?"
                , forced ? "deactivate" : "activate"
                , info.PCName);
            if (MessageBoxYesNo.ShowMessageBox("Force RalteNix", message, this.ParentForm) ==
                    DialogResult.Yes)
            {
                //Update
                info.ForceEnableRalteNix = !forced;
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The entity is updated before this call so that the refreshed column shows
                    // the new value. If the command throws, the catch block puts the old value
                    // back.
                    SetRalteNixForcedCommand.Set(info.ComputerId, !forced, UserIdentity.LoggedInUser.ContactGUID);
                    _gridView.MasterTemplate.Refresh(_forceRalteNixColumn);
                }
                catch (Exception ex)
                {
                    // Restores the value read at click time, undoing the change made before the
                    // command ran.
                    info.ForceEnableRalteNix = forced;
                    ExceptionDialog.DisplayException(ex, this.ParentForm);
                }
                finally
                {
                    // Runs after success and after a caught error alike, so the wait cursor is
                    // always reset.
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void ShowChangeLog(DataSyncInfo info)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string name = info.PCName;
                // The computer id is first mapped to its GUID. If the result is null, no history
                // dialog opens and no message is shown.
                Guid? guid = GetClientComputerGuidCommand.GetGuidById(info.ComputerId);
                if (guid != null)
                    ChangeHistoryDialog.ShowHistory(this.ParentForm, name, "Computer", guid.Value, false);
            }
            catch (Exception ex)
            {
                // Errors from the lookup or the dialog are shown to the user instead of escaping
                // the click handler.
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        protected override IList<string> GetValues(DataSyncInfo entity)
        {
            // Only the computer name goes back for each row.
            return new List<string> { entity.PCName };
        }
    }
}
