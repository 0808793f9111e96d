/*
 * A user control that lists one client app's organisation holds in a grid and lets the user add,
 * view or edit, remove them or open their change log. Init must run before the control's Load
 * event, because Load calls ReloadData, whose loader lambda reads _clientApp.Id. ReloadData hands
 * that lambda to the async loader. OnDataLoaded caches the result in _holds, binds the grid and
 * refreshes the buttons. Each add, edit or remove saves through the business objects and then
 * reloads the whole list. Button state depends on the inherited _offline flag, CanEdit and the
 * selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;


using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Localization;

using DortaRex.GalsaNex.Objects.Business.Deployment;

using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Deployment
{
    public partial class HoldList : Base
    {
        #region Fields

        /// <summary>
        /// Runs the load off the calling path and reports back through OnDataLoaded or
        /// OnErrorOccurred, which the constructor wires up.
        /// </summary>
        private readonly AsyncDataLoaderForControl<HoldList> _dataLoader = new AsyncDataLoaderForControl<HoldList>();

        /// <summary>
        /// Backing field for EditEnabled. ToggleButtons reads _offline and CanEdit, not this field.
        /// </summary>
        private bool _canEdit;
        private ClientApp _clientApp;
        private Func<IEnumerable<ClientAppRelease>> _getReleases;
        /// <summary>
        /// The last loaded list, deleted holds included. It is null until the first load completes
        /// or Holds is read, and it is handed to the add/edit dialog.
        /// </summary>
        private OrganizationHoldInfoList _holds;

        #endregion
        #region Constructors

        public HoldList()
        {
            InitializeComponent();
            InitializeGridView(gridHolds);

            _dataLoader.OnErrorOccurred += OnErrorOccurred;
            _dataLoader.OnDataLoaded += OnDataLoaded;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Always true, so editing is gated only by offline state and selection.
        /// </summary>
        internal bool CanEdit
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The setter reruns ToggleButtons only when the value actually changes.
        /// </summary>
        internal bool EditEnabled
        {
            get
            {
                return _canEdit;
            }
            set
            {
                if (_canEdit != value)
                {
                    _canEdit = value;
                    ToggleButtons();
                }
            }
        }

        internal IEnumerable<OrganizationHoldInfo> Holds
        {
            // If no load has filled _holds yet, fetches the list synchronously with the same
            // arguments ReloadData uses and caches it. This needs Init to have set _clientApp.
            get { return _holds ?? (_holds = OrganizationHoldInfoList.Get(_clientApp.Id, false)); }
        }

        protected OrganizationHoldInfo SelectedHold
        {
            get
            {
                // Uses only the first selected row and returns null when nothing is selected. Rows
                // are bound to OrganizationHoldInfo objects, not editable holds.
                return gridHolds.SelectedRows.Count > 0 ? (OrganizationHoldInfo)gridHolds.SelectedRows[0].DataBoundItem : null;
            }
        }

        #endregion

        /// <summary>
        /// Only stores the arguments and loads nothing. Either argument being null throws
        /// ArgumentNullException.
        /// </summary>
        public void Init(ClientApp clientApp, Func<IEnumerable<ClientAppRelease>> getReleases)
        {
            if (clientApp == null)
                throw new ArgumentNullException("clientApp");
            if (getReleases == null)
                throw new ArgumentNullException("getReleases");

            _clientApp = clientApp;
            _getReleases = getReleases;
        }

        #region Helper methods

        /// <summary>
        /// Columns bind by property name, so each name must match an OrganizationHoldInfo property.
        /// The grid starts sorted ascending by OrganizationIntId.
        /// </summary>
        protected void InitializeGridView(RadGridView gridView)
        {
            gridView.AddGridTextColumn(typeof(string), "OrganizationName", "Organisation", 250, true);
            gridView.AddGridTextColumn(typeof(string), "OrganizationIntId", "Organisation ID", 150, true);
            gridView.AddGridTextColumn(typeof(string), "OrganizationType", "Organisation Type", 150, true);

            gridView.AddGridTextColumn(typeof(DateTime), "Added", "Added", 200, true, DateFormat.ShortDateTimeFormat);
            gridView.AddGridTextColumn(typeof(string), "ReleaseVersion", "Hold Version", 150, true);
            gridView.AddGridTextColumn(typeof(string), "UserName", "User", 150, true);
            gridView.AddGridTextColumn(typeof(string), "Notes", "Notes", 150, true);

            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("OrganizationIntId", System.ComponentModel.ListSortDirection.Ascending));
        }

        /// <summary>
        /// Going offline disables editing through EditEnabled. The tooltips explain the disabled
        /// buttons, and passing null removes a tooltip when back online.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            EditEnabled = !offline && CanEdit;

            ttMain.SetToolTip(btnAdd, offline ? "Cannot add while Offline" : null);
            ttMain.SetToolTip(btnEdit, offline ? "Cannot edit while Offline" : null);
            ttMain.SetToolTip(btnRemove, offline ? "Cannot remove while Offline" : null);
            ttMain.SetToolTip(btnChangeLog, offline ? "Cannot see change log while Offline" : null);
        }

        #endregion
        #region Events handler methods

        /// <summary>
        /// A fresh hold is initialised for the current client app before the dialog opens. On OK
        /// the edit is applied, saved and the list reloaded. Otherwise CancelEdit discards the
        /// changes.
        /// </summary>
        private void OnButtonAddClick(object sender, EventArgs e)
        {
            var hold = new OrganizationHold();
            hold.Init(_clientApp);

            this.ExecuteLongOperation(() =>
            {
                using (var dlg = new AddOrganizationHoldDialog(_getReleases, _holds, hold))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        dlg.Hold.ApplyEdit();
                        dlg.Hold.Save();

                        ReloadData();
                    }
                    else
                    {
                        hold.CancelEdit();
                    }
                }
            });
        }

        /// <summary>
        /// The wait cursor is reset in finally, so it is restored even if opening the history
        /// throws. With no selection nothing is shown.
        /// </summary>
        private void OnButtonChangeLogClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var hold = SelectedHold;

                if (hold != null)
                {
                    ChangeHistoryDialog.ShowHistory(ParentForm, "Organisation Hold", "OrganizationHold",
                        hold.Id, true);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Grid rows hold read-only info objects, so the editable hold is fetched again by Id
        /// before the dialog opens. The OK/cancel handling matches the add flow.
        /// </summary>
        private void OnButtonEditClick(object sender, EventArgs e)
        {
            var selHold = SelectedHold;

            if (selHold != null)
            {
                var hold = OrganizationHolds.Get(selHold.Id);
                if (hold != null)
                {
                    this.ExecuteLongOperation(() =>
                    {
                        using (var dlg = new AddOrganizationHoldDialog(_getReleases, _holds, hold))
                        {
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                dlg.Hold.ApplyEdit();
                                dlg.Hold.Save();

                                ReloadData();
                            }
                            else
                                hold.CancelEdit();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before doing anything. Removal is a soft delete: IsDeleted is set
        /// and saved, so after the reload the hold still appears, greyed, when removed holds are
        /// shown.
        /// </summary>
        private void OnButtonRemoveClick(object sender, EventArgs e)
        {
            var selHold = SelectedHold;

            if (selHold != null)
            {
                if (MessageBoxOKCancel.ShowMessageBox("Remove Hold",
                                                      "By removing this hold, the latest public version will be released to this organisation.",
                                                      ParentForm, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;

                var hold = OrganizationHolds.Get(selHold.Id);

                if (hold != null)
                {
                    hold.IsDeleted = true;
                    hold.Save();

                    ReloadData();
                }
            }
        }

        private void OnControlLoad(object sender, EventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// Results that are not an OrganizationHoldInfoList are ignored. When the checkbox is clear
        /// the grid gets a filtered copy, so toggling the checkbox needs a rebind, which its
        /// handler gets through a full reload.
        /// </summary>
        private void OnDataLoaded(object items, Guid? selectedGuid)
        {
            var list = items as OrganizationHoldInfoList;
            if (list != null)
            {
                _holds = list;
                gridHolds.DataSource = !cbxShowRemovedHolds.IsChecked
                    ? _holds.Where(h => !h.IsDeleted).ToList()
                    : _holds.AsEnumerable();

                // update state of buttons
                ToggleButtons();
            }
        }

        /// <summary>
        /// Shows loader failures, passing along the thread the loader reported.
        /// </summary>
        private void OnErrorOccurred(Exception exc, Thread thread)
        {
            ExceptionDialog.DisplayException(exc, ParentForm, thread);
        }

        /// <summary>
        /// Double-clicking a row behaves like View / Edit.
        /// </summary>
        private void OnGridHoldsdoubleClick(object sender, EventArgs e)
        {
            OnButtonEditClick(sender, e);
        }

        /// <summary>
        /// Grey text marks removed holds in data cells. The else branch resets the colour to black
        /// because the grid reuses cell elements for different rows while scrolling.
        /// </summary>
        private void OnHoldListCellFormatting(object sender, CellFormattingEventArgs e)
        {
            var item = e.CellElement.RowElement.RowInfo.DataBoundItem as OrganizationHoldInfo;
            if (e.CellElement is GridDataCellElement && item != null && item.IsDeleted)
            {
                e.CellElement.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                e.CellElement.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void OnSelectedHoldChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void OnShowRemovedHoldsCheckedChanged(object sender, StateChangedEventArgs args)
        {
            ReloadData();
        }

        /// <summary>
        /// The cursor goes back to default as soon as the load is started, not when it finishes.
        /// Load failures arrive later through OnErrorOccurred; this catch only covers errors raised
        /// while starting the load.
        /// </summary>
        private void ReloadData()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // start asynchronous data loading
                _dataLoader.ReloadData(new BaseListViewFilter<HoldList>
                                       {
                                           Control = this,
                                           LoadData = () => OrganizationHoldInfoList.Get(_clientApp.Id, false)
                                       });
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Add and Change Log depend only on offline state and CanEdit. Edit and Remove also need a
        /// selected row, and Remove stays off for a hold that is already removed.
        /// </summary>
        private void ToggleButtons()
        {
            btnAdd.Enabled = !_offline && CanEdit;
            btnChangeLog.Enabled = !_offline;

            var hold = SelectedHold;
            if (hold != null)
            {
                btnEdit.Enabled = !_offline && CanEdit;
                btnRemove.Enabled = !_offline && CanEdit && !hold.IsDeleted;
            }
            else
            {
                btnEdit.Enabled = false;
                btnRemove.Enabled = false;
            }
        }

        #endregion
    }
}
