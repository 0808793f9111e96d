/*
 * Shows a center's patients in a details list view with four columns: name, an out-of-facility
 * icon, room and medication cart. Rows are filtered by a security right and by a name search box.
 * ReloadPatientList puts up a "Loading..." row, disables the control and starts a worker thread.
 * That thread fetches the patients and builds rows into active and discontinued lists, then posts
 * them back through BeginInvoke to DisplayPatientsHandler, which groups, filters, sorts and
 * reselects. The built rows are cached, so typing in the search box refilters without fetching
 * again, and UpdatePatientInfo and UpdatePatientFlags patch single rows in place. Selecting a row
 * raises OnBeforePatientChange and then OnPatientChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls
{
    public class PatientsControl : UserControl
    {
        /// <summary>
        /// Center whose patients and med carts are loaded. It is set by Initialize, read by every
        /// load and cart lookup, and cleared after disposal.
        /// </summary>
        private AssistedLivingCenter _alc;
        /// <summary>
        /// True from the moment FillPatientList starts a load until DisplayPatientsHandler finishes
        /// showing the result. IsLoading exposes it.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Patients whose IsAllowed check fails for this right are left out of the list. It is
        /// captured when each load starts.
        /// </summary>
        private SecurityRight _filterRight = SecurityRight.ViewResidents;
        /// <summary>
        /// Times only the UI-thread display pass. It is started, stopped and reset within
        /// DisplayPatientsHandler so each pass is measured from zero.
        /// </summary>
        private readonly Stopwatch _watch = new Stopwatch();

        private Guid _selectedPatientGuid;

        /// <summary>
        /// When false, GetImageIndex returns -1 for every patient, so no status icon is drawn.
        /// </summary>
        private bool _useImages;
        /// <summary>
        /// Column and direction used by PatientListSorter. Initialize replaces this default
        /// instance with one shared with the caller.
        /// </summary>
        private SortOrderHolder _sortOrderHolder = new SortOrderHolder();

        /// <summary>
        /// Count reported through OnPatientsCountChanged. A full display sets it, and
        /// UpdatePatientInfo adjusts it by one when it removes or adds a row.
        /// </summary>
        private int _patientsCount;

        private IContainer components;
        private CheckBox showAllCheckbox;
        private ListView lvPatients;
        private ColumnHeader chName;
        private ColumnHeader chRoom;
        private ImageList imlMain;
        private ColumnHeader chCart;
        private ColumnHeader chOOF;
        private SearchTextBox searchUserBox;

        public PatientsControl()
        {
            // Must run before FillImageList, because imlMain is created inside
            // InitializeComponent.
            InitializeComponent();

            FillImageList();
        }

        public delegate void PatientChanged(PatientInfo patientInfo);
        public delegate void BeforePatientChange(PatientInfo patientInfo);
        public delegate void PatientsCountChanged(int count);

        #region Public Properties

        /// <summary>
        /// Called once at the end of a display pass and then cleared in its finally block, so a
        /// caller must set it again before each reload it wants to hear about.
        /// </summary>
        public Action OnReloadPatientListFinished { get; set; }

        public bool IsLoading
        {
            get { return _loading; }
        }

        public SecurityRight FilterByRight
        {
            get { return _filterRight; }
            set { _filterRight = value; }
        }

        public bool UseImages
        {
            get { return _useImages; }
            set
            {
                _useImages = value;
                // Only the image list is swapped. Rows keep their current ImageIndex until a
                // reload or an update recomputes it.
                lvPatients.SmallImageList = _useImages ? imlMain : null;
            }
        }

        /// <summary>
        /// When true, letter keys on KeyDown and every KeyPress and KeyUp are marked handled before
        /// the list view acts on them.
        /// </summary>
        public bool IgnoreKeystrokes { get; set; }

        /// <summary>
        /// The events start with empty handlers, so they can be invoked without a null check.
        /// </summary>
        public event PatientChanged OnPatientChanged = (a) => { };
        public event BeforePatientChange OnBeforePatientChange = (a) => { };
        public event PatientsCountChanged OnPatientsCountChanged = (a) => { };

        #endregion

        #region Public Services

        public PatientInfo SelectedPatient
        {
            get
            {
                // MultiSelect is off, so the first selected item is the only one. The "Loading..."
                // row has no PatientInfo tag and yields null.
                if (lvPatients.SelectedItems.Count > 0)
                {
                    return lvPatients.SelectedItems[0].Tag as PatientInfo;
                }

                return null;
            }
        }

        /// <summary>
        /// Clears current selection
        /// </summary>
        public void ClearSelection()
        {
            // If this raises a selection change, OnSelectPatient returns early on the now empty
            // selection.
            lvPatients.SelectedItems.Clear();
        }


        /// <summary>
        /// Count of Patient in PatientList
        /// </summary>
        public int PatientsCount { get { return _patientsCount; } }


        public void Initialize(AssistedLivingCenter alc, SortOrderHolder sortOrderHolder)
        {
            // This only stores state and does not load anything. ReloadPatientList must be called
            // afterwards. Column clicks write into this holder and call its StoreOrderAction.
            _alc = alc;
            _sortOrderHolder = sortOrderHolder;
        }


        /// <summary>
        /// Select Patient by guid
        /// </summary>
        /// <param name="patientGuid"></param>
        /// <returns>True if patient is selected</returns>
        public bool SelectPatientByGuid(Guid patientGuid)
        {
            // Stays false for Guid.Empty, for a GUID equal to _selectedPatientGuid, or when no
            // listed row matches, such as a patient hidden by the search text.
            bool patientSelected = false;

            // do not change the selected value unless it's different
            if (_selectedPatientGuid != patientGuid
                && patientGuid != Guid.Empty)
            {
                foreach (ListViewItem item in lvPatients.Items)
                {
                    if (item.Tag is PatientInfo
                        && ((PatientInfo)item.Tag).PatientGUID == patientGuid)
                    {
                        try
                        {
                            // BeginUpdate is paired with EndUpdate in finally, so painting resumes
                            // even when the loop breaks out or an exception is thrown.
                            lvPatients.BeginUpdate();
                            lvPatients.SelectedItems.Clear();
                            // Selecting the item goes through the list view's normal selection
                            // change, which OnSelectPatient handles.
                            item.Selected = true;

                            if (lvPatients.SelectedItems.Count > 0)
                            {
                                lvPatients.SelectedItems[0].EnsureVisible();
                            }

                            patientSelected = true;
                            break;
                        }
                        finally
                        {
                            lvPatients.EndUpdate();
                        }
                    }
                }
            }

            return patientSelected;
        }

        /// <summary>
        /// Update Patient's Red flag sign on the list 
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="treatList"></param>
        public void UpdatePatientFlags(PatientInfo patient, TreatmentList treatList)
        {
            // Each flag is an OR over all treatments. For example, of three treatments where only
            // one has NeedsReview set, hasNewOrderReview ends up true.
            bool hasNewOrderReview = false;
            bool hasOrdersNeedsReview = false;
            bool newOrders = false;

            // check if there are still orders to review on the patient
            foreach (TreatmentInfo o in treatList)
            {
                hasNewOrderReview |= o.NeedsReview;
                // A new order counts only while it is not discontinued.
                newOrders |= o.IsNewOrder && !o.IsDiscontinued;
                hasOrdersNeedsReview |= o.ReviewNeeded;
            }

            foreach (ListViewItem item in lvPatients.Items)
            {
                var p = item.Tag as PatientInfo;
                // Only the GUID of the passed patient is used to find its row. The flags come from
                // treatList alone.
                if (p == null || p.PatientGUID != patient.PatientGUID)
                {
                    continue;
                }

                p.NeedsReview = hasNewOrderReview;
                p.HasNewOrders = newOrders;
                p.HasOrdersNeedsReview = hasOrdersNeedsReview;

                int imageIndex = GetImageIndex(p);
                // The flags are already written to the row's PatientInfo. The repaint is skipped
                // only when the icon would not change.
                if (imageIndex == item.ImageIndex)
                {
                    break;
                }

                item.ImageIndex = imageIndex;

                lvPatients.Refresh();
                break;
            }
        }

        /// <summary>
        /// Update patient's informaiton in the list
        /// If such patient is not on the list already, but becomes part of the group, then add him to the list
        /// </summary>
        /// <param name="patient"></param>
        public void UpdatePatientInfo(Patient patient)
        {
            // A patient not yet saved cannot be in the list, so there is nothing to update or add.
            if (patient.IsNew)
            {
                return;
            }

            try
            {
                foreach (ListViewItem item in lvPatients.Items)
                {
                    // Any exception thrown while scanning or rewriting rows is swallowed by the
                    // empty catch below, and the add step that follows still runs.
                    var pi = (PatientInfo)item.Tag;

                    if (pi.PatientGUID != patient.GUID)
                    {
                        continue;
                    }

                    pi.ResetPatien(patient);

                    // The row is rewritten only when a displayed or grouping-related field
                    // differs. When nothing differs, the scan moves on to the next row.
                    if (pi.PatientFullName != patient.FullNameReverse
                        || pi.RoomNumber != patient.RoomNumber
                        || pi.CartGuid != patient.CartGuid
                        || pi.NeedsReview != patient.NeedsReview
                        || pi.IsActive != patient.IsActive
                        || pi.PresenceCode != patient.PresenceCode)
                    {
                        lvPatients.BeginUpdate();

                        try
                        {
                            pi.FirstName = patient.FirstName;
                            pi.LastName = patient.LastName;
                            pi.RoomNumber = patient.RoomNumber;
                            pi.NeedsReview = patient.NeedsReview;
                            // The red-flag field mirrors NeedsReview, so GetImageIndex shows the
                            // red flag whenever review is needed.
                            pi.PatientRedFlagged = patient.NeedsReview;
                            pi.CartGuid = patient.CartGuid;
                            pi.PresenceCode = patient.PresenceCode;

                            string cartName = "";
                            // Cart names come from the med cart list. A GUID with no matching cart
                            // leaves the cart cell empty.
                            Collection<CartInfo> cartList =
                                DataCache.GetCartList(_alc, CartGroup.Med);
                            foreach (CartInfo cart in cartList)
                            {
                                Guid pc = cart.CartGuid; //for avoid sharing violation
                                if (pc.Equals(pi.CartGuid))
                                {
                                    cartName = cart.CartName;
                                    break;
                                }
                            }

                            item.ImageIndex = GetImageIndex(pi);
                            // Sub-item indices follow the column order Name, OOF, Room, Cart.
                            // Index 0 is the item's own text, and index 1 is left blank because
                            // DrawSubItem paints that cell.
                            item.SubItems[0].Text = pi.PatientFullName;
                            item.SubItems[1].Text = string.Empty;
                            item.SubItems[2].Text = pi.RoomNumber;
                            item.SubItems[3].Text = cartName;
                            item.Tag = pi;

                            // pi.IsActive still holds the old value here, so this detects a change
                            // of active status.
                            if (pi.IsActive != patient.IsActive)
                            {
                                if (showAllCheckbox.Checked)
                                {
                                    // With Show All on, both groups exist under these keys, set by
                                    // DisplayPatientsHandler. The row moves from its old group to
                                    // the new one.
                                    var activeGroup = lvPatients.Groups["lvActive"];
                                    var discontinuedGroup =
                                        lvPatients.Groups["lvDiscontinued"];
                                    (patient.IsActive
                                        ? discontinuedGroup
                                        : activeGroup).Items.Remove(item);
                                    (patient.IsActive
                                        ? activeGroup
                                        : discontinuedGroup).Items.Add(item);
                                }
                                else
                                {
                                    // Without Show All the list was loaded with active patients
                                    // only, so a status change here drops the row and lowers the
                                    // count by one.
                                    lvPatients.Items.Remove(item);
                                    OnPatientsCountChanged.Invoke(--_patientsCount);
                                }

                                pi.IsActive = patient.IsActive;
                            }
                        }
                        finally
                        {
                            lvPatients.EndUpdate();
                        }

                        break;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Patient is not on the list, but qualifies to be added. 
            if (!showAllCheckbox.Checked && patient.IsActive)
            {
                // Add step: runs only when Show All is off and the patient is active. It stops if
                // a row for the patient already exists, including one just updated above.
                foreach (var obj in lvPatients.Items)
                {
                    var pi = ((ListViewItem)obj).Tag as PatientInfo;
                    if (pi != null && pi.PatientGUID == patient.GUID)
                    {
                        return;
                    }
                }

                // The row is built from the cached PatientInfo. When the cache has none, a full
                // reload is started instead of an add.
                var patientInfo = DataCache.GetPatientInfo(patient.GUID);
                if (patientInfo == null)
                {
                    ReloadPatientList();
                    return;
                }

                lvPatients.BeginUpdate();

                try
                {
                    var medCarts = new Dictionary<Guid, string>();
                    foreach (CartInfo cart in DataCache.GetCartList(_alc, CartGroup.Med))
                    {
                        medCarts.Add(cart.CartGuid, cart.CartName);
                    }

                    // The group is null because groups exist only in Show All mode, which this
                    // branch excludes.
                    AppendPatientInfoToListView(patientInfo, null, GetImageIndex(patientInfo), medCarts);

                    OnPatientsCountChanged.Invoke(++_patientsCount);
                }
                finally
                {
                    lvPatients.EndUpdate();
                }

                // The new row was appended at the end, so the current sorter is applied again to
                // move it into place.
                lvPatients.Sort();
            }
        }

        public void ReloadPatientList()
        {
            // Loading needs a window handle, because results return through BeginInvoke.
            if (IsHandleCreated)
            {
                FillPatientList();
            }
            else
            {
                // The handler is never detached. Each call made before the handle exists adds
                // another load, and each one runs again on any later handle creation.
                HandleCreated += (sender, e) =>
                {
                    FillPatientList();
                };
            }
        }
        #endregion

        private delegate void BackgroundWorkerFailed();

        /// <summary>
        /// Rows built by the last background pass, kept so the search box can refilter them. The
        /// worker thread assigns them just before posting the display call.
        /// </summary>
        private List<ListViewItem> _activeGroup = new List<ListViewItem>();
        private List<ListViewItem> _discontinueGroup = new List<ListViewItem>();

        /// <summary>
        /// Runs on the worker thread and reaches the control only through the filter snapshot. It
        /// builds ListViewItem objects but never touches lvPatients; that happens on the UI thread.
        /// </summary>
        private static void PrepareDataForPatientList(object filterObject)
        {
            Trace.WriteLine("PrepareDataForPatientList starting...");

            var filter = (PatientFiltration)filterObject;

            if (!filter.PatiensControl.IsHandleCreated)
            {
                return;
            }

            // Show All loads every patient; otherwise only active ones are loaded.
            var listFilter = filter.ShowAll
                  ? PatientList.Filter.All
                  : PatientList.Filter.Active;

            try
            {
                var patientList = filter.ALC.GetPatientList(listFilter, true);

                var active = new List<ListViewItem>();
                var discontinue = new List<ListViewItem>();

                var medCarts = new Dictionary<Guid, string>();
                // Dictionary.Add throws on a duplicate cart GUID, which sends the whole load to
                // the catch block.
                foreach (CartInfo cart in DataCache.GetCartList(filter.ALC, CartGroup.Med))
                {
                    medCarts.Add(cart.CartGuid, cart.CartName);
                }

                foreach (PatientInfo pi in patientList)
                {
                    if (pi.IsAllowed(filter.FilterByRight))
                    {
                        // Uses the UseImages value captured at load start, not the current
                        // property.
                        int imageIndex = GetImageIndex(pi, filter.UseImages);
                        // Each allowed patient goes to exactly one list, chosen by IsActive.
                        AppendPatientInfoToListViewEx(pi, pi.IsActive ? active : discontinue, imageIndex, medCarts);
                    }
                }

                filter.PatiensControl._activeGroup = active;
                filter.PatiensControl._discontinueGroup = discontinue;

                if (filter.PatiensControl.IsHandleCreated)
                {
                    // The same row lists are posted to the UI thread, where DisplayPatientsHandler
                    // adds them to the view.
                    filter.PatiensControl.BeginInvoke(new DisplayPatients(filter.PatiensControl.DisplayPatientsHandler),
                      filter.ShowAll, active, discontinue, filter.SelectedPatientGuid);
                }
                else
                {
                    Trace.WriteLine("PrepareDataForPatientList for some reasons handle of 'PatiensControl' was not created.");
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, filter.PatiensControl.ParentForm, Thread.CurrentThread);
                // The error dialog is shown from this thread, and re-enabling the control is
                // posted back to the UI thread.
                filter.PatiensControl.BeginInvoke(new BackgroundWorkerFailed(filter.PatiensControl.BackgroundWorkerFailedHandler));
            }
            finally
            {
                Trace.WriteLine("PrepareDataForPatientList has finished.");
            }
        }

        private void BackgroundWorkerFailedHandler()
        {
            Enabled = true;
        }

        private delegate void DisplayPatients(bool showAll, List<ListViewItem> activeGroup,
          List<ListViewItem> discontinueGroup, Guid selectedPatientGuid);

        /// <summary>
        /// Runs on the UI thread after each load and on every search-box change. Each time it
        /// rebuilds the view from the passed row lists.
        /// </summary>
        private void DisplayPatientsHandler(bool showAll, List<ListViewItem> active,
          List<ListViewItem> discontinue, Guid selectedPatientGuid)
        {
            try
            {
                _watch.Start();
                Trace.WriteLine("Start Showing Patients...");

                lvPatients.BeginUpdate();
                ClearPatientListSorting(); //so that we can add items in any order, and we'll sort it in the end of method.
                lvPatients.Items.Clear();
                lvPatients.Groups.Clear();

                ListViewGroup activeGroup = null;
                ListViewGroup discontinuedGroup = null;

                // Groups exist only in Show All mode. Otherwise both groups stay null, and
                // fillPatientGroup adds rows to the view ungrouped.
                if (showAll)
                {
                    activeGroup = lvPatients.Groups.Add("lvActive", "Active Patients");
                    discontinuedGroup = lvPatients.Groups.Add("lvDiscontinued", "Discontinued Patients");
                }

                string searchByName = searchUserBox.Text;

                ListViewItem selectedLvItem = fillPatientGroup(searchByName, active, activeGroup, selectedPatientGuid);
                // A match in the discontinued list wins. The ?? keeps the active-list match when
                // the discontinued list has none.
                selectedLvItem = fillPatientGroup(searchByName, discontinue, discontinuedGroup, selectedPatientGuid) ?? selectedLvItem;

                // Installing the sorter makes the list view sort the rows just added.
                SortPatients(_sortOrderHolder);

                if (selectedLvItem != null)
                {
                    selectedLvItem.Selected = true;
                    selectedLvItem.EnsureVisible();
                }

                // This counts every built row, including rows hidden by the search text.
                _patientsCount = active.Count + discontinue.Count;
                OnPatientsCountChanged.Invoke(_patientsCount);

                if (lvPatients.SelectedItems.Count > 0)
                {
                    lvPatients.SelectedItems[0].EnsureVisible();
                }

                _loading = false;
                OnReloadPatientListFinished?.Invoke();
            }
            finally
            {
                // Cleared even when the display fails, so a callback never fires for a later
                // reload or search.
                OnReloadPatientListFinished = null;
                lvPatients.EndUpdate();
                Enabled = true;
                _loading = false;

                _watch.Stop();
                long watchElapsedMilliseconds = _watch.ElapsedMilliseconds;
                Trace.WriteLine($"End Update Patient List, Elapsed: {watchElapsedMilliseconds} milliseconds");

                _watch.Reset();
            }
        }

        /// <summary>
        /// Matches a case-insensitive substring of the first or last name, and a blank search
        /// matches everyone. For example, "an" matches first name "Dana" and last name "Grant".
        /// Returns the row whose GUID equals selectedPatientGuid, if it passes the filter.
        /// </summary>
        private ListViewItem fillPatientGroup(string searchString, List<ListViewItem> groupList, ListViewGroup group, Guid selectedPatientGuid)
        {
            ListViewItem selectedLvItem = null;

            foreach (var item in groupList)
            {
                var pi = (PatientInfo)item.Tag;

                if (string.IsNullOrWhiteSpace(searchString)
                    || pi.FirstName.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0
                    || pi.LastName.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    if (pi.PatientGUID == selectedPatientGuid)
                    {
                        selectedLvItem = item;
                    }

                    group?.Items.Add(item);
                    lvPatients.Items.Add(item);
                }
            }

            return selectedLvItem;
        }

        /// <summary>
        /// Get Patient List from server and loads it to the list view
        /// </summary>
        private void FillPatientList()
        {
            // Snapshot of UI state for the worker thread, which must not read controls. The
            // current selection's GUID is kept so the same patient is reselected after the reload.
            var filterObject = new PatientFiltration
            {
                ShowAll = showAllCheckbox.Checked,
                ALC = _alc,
                UseImages = _useImages,
                FilterByRight = FilterByRight,
                PatiensControl = this,
                SelectedPatientGuid = SelectedPatient != null ? SelectedPatient.PatientGUID : Guid.Empty
            };

            _loading = true;

            lvPatients.BeginUpdate();
            lvPatients.Items.Clear();
            lvPatients.Groups.Clear();
            // The placeholder row has no tag, so SelectedPatient and the drawing code treat it as
            // "no patient".
            lvPatients.Items.Add("Loading...");
            // Stays disabled until DisplayPatientsHandler or BackgroundWorkerFailedHandler sets
            // Enabled back to true.
            Enabled = false;
            lvPatients.EndUpdate();

            // Every reload starts its own thread. Overlapping reloads each post their own display
            // call, and the last one to arrive wins.
            var thread = new Thread(PrepareDataForPatientList) { Name = "PatientsListLoading" };
            thread.Start(filterObject);
        }

        /// <summary>
        /// Load images for patient indicators
        /// </summary>
        private void FillImageList()
        {
            imlMain.Images.Clear();
            // The order fixes the indices GetImageIndex returns: 0 is Flag, 1 is new_smallicon, 2
            // is GreenFlag.
            imlMain.Images.AddRange(new Image[]
            {
                Resources.Flag,
                Resources.new_smallicon,
                Resources.GreenFlag
            });
        }

        /// <summary>
        /// Determine what imageIndex shold be used to denote paitent status
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <returns></returns>
        private int GetImageIndex(PatientInfo patientInfo)
        {
            return GetImageIndex(patientInfo, _useImages);
        }

        /// <summary>
        /// Precedence is red flag, then review-enabled orders needing review, then new orders, then
        /// no icon. For example, a patient with both NeedsReview and HasNewOrders gets 0.
        /// </summary>
        private static int GetImageIndex(PatientInfo patientInfo, bool useImages)
        {
            // when not using images (and using a single char for the spot instead)
            if (!useImages)
            {
                return -1;
            }

            // set to review
            if (patientInfo.NeedsReview
                || patientInfo.PatientRedFlagged)
            {
                return 0;
            }

            // or need review
            if (patientInfo.ReviewEnabled
                && patientInfo.HasOrdersNeedsReview)
            {
                return 2;
            }

            // or it has new orders
            if (patientInfo.HasNewOrders)
            {
                return 1;
            }

            // standard icon
            return -1;
        }

        /// <summary>
        /// UI-thread variant: it adds the row straight to the view and selects it when its GUID
        /// equals _selectedPatientGuid.
        /// </summary>
        private void AppendPatientInfoToListView(PatientInfo patientInfo, ListViewGroup grp, int imageIndex, Dictionary<Guid, string> medCarts)
        {
            // row has the name followed by the "open" indicator, the location, and the cart name
            var li = new ListViewItem
            {
                Text = patientInfo.PatientFullName,
                Tag = patientInfo,
                ImageIndex = imageIndex
            };

            li.SubItems.Add(string.Empty); // OOF place holder
            li.SubItems.Add(patientInfo.RoomNumber);

            string cartName = medCarts.ContainsKey(patientInfo.CartGuid)
                ? medCarts[patientInfo.CartGuid]
                : "";
            li.SubItems.Add(cartName);

            grp?.Items.Add(li);
            lvPatients.Items.Add(li);

            if (_selectedPatientGuid == patientInfo.PatientGUID)
            {
                li.Selected = true;
                li.EnsureVisible();
            }
        }

        /// <summary>
        /// Thread-free variant: it only builds the row into a plain list, leaving the view
        /// untouched, so it can run on the worker thread.
        /// </summary>
        private static void AppendPatientInfoToListViewEx(PatientInfo patientInfo, List<ListViewItem> group, int imageIndex, Dictionary<Guid, string> medCarts)
        {
            // row has the name followed by the "open" indicator, the location, and the cart name
            var li = new ListViewItem
            {
                Text = patientInfo.PatientFullName,
                Tag = patientInfo,
                ImageIndex = imageIndex
            };

            li.SubItems.Add(string.Empty); // OOF place holder
            li.SubItems.Add(patientInfo.RoomNumber);

            string cartName = medCarts.ContainsKey(patientInfo.CartGuid)
                ? medCarts[patientInfo.CartGuid]
                : "";
            li.SubItems.Add(cartName);

            group?.Add(li);
        }

        /// <summary>
        /// Event Handler for the checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowAllCheckboxClick(object sender, EventArgs e)
        {
            // Each click reloads from the server, because Show All changes which patients are
            // fetched.
            ReloadPatientList();
        }

        // Select a Patient with the current selected indexes
        private void OnSelectPatient(object sender, EventArgs e)
        {
            var patientInfo = SelectedPatient;
            // Returns when there is no real patient row selected, such as during a clear or while
            // the placeholder is shown.
            if (patientInfo == null)
            {
                return;
            }

            // Note that SelectedIndexChanged can get fired for Checkboxes, therfore we use
            // the listview's SelectedIndexCollection.
            try
            {
                Cursor = Cursors.WaitCursor;

                // Both events are raised in order inside one try. An exception from either handler
                // is shown in a dialog, and the cursor is restored in every case.
                OnBeforePatientChange.Invoke(patientInfo);
                OnPatientChanged.Invoke(patientInfo);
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

        #region Sorting methods

        /// <summary>
        /// Sorting Helper class
        /// </summary>
        private class PatientListSorter : IComparer
        {
            private readonly int _colIdx;
            private readonly int _sortOrder;

            public PatientListSorter(int colIdx, SortOrder sortOrder)
            {
                _colIdx = colIdx;
                // The order becomes a multiplier, 1 for ascending and -1 for descending, which
                // flips each comparison result.
                _sortOrder = sortOrder == SortOrder.Ascending
                    ? 1
                    : -1;
            }

            public int Compare(object x, object y)
            {
                var xx = (ListViewItem)x;
                var yy = (ListViewItem)y;

                string subItemX = xx.SubItems[_colIdx].Text;
                string subItemY = yy.SubItems[_colIdx].Text;

                if (_colIdx == 0)
                {
                    return subItemX.CompareTo(subItemY) * _sortOrder;
                }

                if (_colIdx == 1)
                {
                    var patientX = xx.Tag as PatientInfo;
                    var patientY = yy.Tag as PatientInfo;

                    // The OOF column sorts on the flag, not the blank cell text. Ascending puts
                    // in-facility patients (false) before out-of-facility ones (true).
                    return patientX.IsOutOfFacility.CompareTo(patientY.IsOutOfFacility) * _sortOrder;
                }

                if (_colIdx == 2)
                {
                    return Patient.GetRoomSortString(subItemX).CompareTo(Patient.GetRoomSortString(subItemY)) * _sortOrder;
                }

                if (_colIdx == 3)
                {
                    // Cart ties are broken by name. For example, cart "North" with "Baker" and
                    // "Adams" compares "North  Adams" against "North  Baker", so Adams comes
                    // first.
                    subItemX += "  " + xx.Text;
                    subItemY += "  " + yy.Text;

                    return subItemX.CompareTo(subItemY) * _sortOrder;
                }

                return subItemX.CompareTo(subItemY) * _sortOrder;
            }
        }

        /// <summary>
        /// Immutable-by-use snapshot handed to the worker thread as its single start argument.
        /// </summary>
        private class PatientFiltration
        {
            public bool ShowAll { get; set; }
            public AssistedLivingCenter ALC { get; set; }
            public SecurityRight FilterByRight { get; set; }
            public bool UseImages { get; set; }
            public PatientsControl PatiensControl { get; set; }
            public Guid SelectedPatientGuid { get; set; }
        }

        public class SortOrderHolder
        {
            public SortOrder Order { get; set; }
            public int ColumnIndex { get; set; }
            /// <summary>
            /// Called on every column click without a null check, so it must be set before the user
            /// can click a header.
            /// </summary>
            public Action<SortOrder, int> StoreOrderAction { get; set; }
        }


        /// <summary> 
        /// Handler for sorting.
        /// </summary>
        private void OnPatientsColumnClick(object sender, ColumnClickEventArgs e)
        {
            _sortOrderHolder.ColumnIndex = e.Column;
            // The direction toggles on any click, even on a different column. Ascending by Name
            // followed by a click on Room gives Room descending.
            _sortOrderHolder.Order = _sortOrderHolder.Order == SortOrder.Ascending
                ? SortOrder.Descending
                : SortOrder.Ascending;

            _sortOrderHolder.StoreOrderAction(_sortOrderHolder.Order, _sortOrderHolder.ColumnIndex);

            SortPatients(_sortOrderHolder);
        }

        private void ClearPatientListSorting()
        {
            lvPatients.ListViewItemSorter = null; // this will avoid sorting of list while we are manupulating it
        }

        private void SortPatients(SortOrderHolder sortOrder)
        {
            // A null holder falls back to column 0 ascending. Assigning the sorter also sorts the
            // current rows.
            lvPatients.ListViewItemSorter = new PatientListSorter(sortOrder?.ColumnIndex ?? 0,
                sortOrder?.Order ?? SortOrder.Ascending);
        }
        #endregion

        #region KeyDown events

        /// <summary>
        ///   Don't do anything on keypress (for hotkeys)
        /// </summary>
        private void lvPatients_KeyDown(object sender, KeyEventArgs e)
        {
            // 65–90 and 97–122 are the ASCII ranges for A–Z and a–z, so only letter keys are
            // suppressed here.
            if (e.KeyValue >= 65 && e.KeyValue <= 90 || e.KeyValue >= 97 && e.KeyValue <= 122)
            {
                e.Handled = IgnoreKeystrokes;
            }
        }

        /// <summary>
        ///   Don't do anything on keypress (for hotkeys)
        /// </summary>
        private void lvPatients_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike KeyDown, KeyPress and KeyUp suppress every key when IgnoreKeystrokes is set.
            e.Handled = IgnoreKeystrokes;
        }

        private void lvPatients_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = IgnoreKeystrokes;
        }
        #endregion


        #region Dawing
        /// <summary>
        /// Loaded once and shared by all instances. A null resource just means no icon is drawn.
        /// </summary>
        private static readonly Bitmap OofIcon = Resources.oof_smallicon;

        private void OnPatientListDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only column 1 is painted here. Every other cell uses the default drawing required by
            // OwnerDraw.
            e.DrawDefault = true;

            if (e.ColumnIndex == 1)
            {
                e.DrawDefault = false;
                // Custom drawing skips the list view's own selection painting, so the cell copies
                // it. It uses the highlight color when focused and the control color when
                // unfocused, since HideSelection is off. The cell is filled with that color
                // rather than given it: setting a sub-item's color repaints the list (Mono).
                Color backColor;
                if (e.Item.Selected && e.Item.ListView.Focused)
                {
                    backColor = SystemColors.Highlight;
                }
                else if (e.Item.Selected && !e.Item.ListView.Focused)
                {
                    backColor = SystemColors.Control;
                }
                else
                {
                    backColor = e.Item.ListView.BackColor;
                }

                using (var brush = new SolidBrush(backColor)) e.Graphics.FillRectangle(brush, e.Bounds);
                var patient = e.Item.Tag as PatientInfo;
                Bitmap icon = OofIcon;

                // The icon is centered in the cell, with coordinates below zero clamped to zero.
                // For example, a cell at X=139 and 16 wide with a 16-pixel icon draws at x=139.
                if (patient != null && patient.IsOutOfFacility && icon != null)
                {
                    int x = e.Bounds.X + (e.Bounds.Width - icon.Width) / 2;
                    int y = e.Bounds.Y + (e.Bounds.Height - icon.Height) / 2;
                    e.Graphics.DrawImage(icon, new Point((x >= 0 ? x : 0), (y >= 0 ? y : 0)));
                }
            }
        }

        private void OnPatientListDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // OwnerDraw is on, so headers must opt back in to default drawing or they would not
            // appear.
            e.DrawDefault = true;
        }

        private void OnSearchUserBoxTextChanged(object sender, EventArgs e)
        {
            // Refilters the cached rows from the last load without fetching, and keeps the current
            // selection where it still matches.
            DisplayPatientsHandler(showAllCheckbox.Checked, _activeGroup, _discontinueGroup, SelectedPatient?.PatientGUID ?? Guid.Empty);
        }

        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
            // The center reference is dropped after base disposal, so any later load attempt has
            // no center to use.
            _alc = null;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Column order here defines the sub-item indices used by the update, sort and draw code.
        /// OwnerDraw makes the draw handlers required, HideSelection off keeps the selection
        /// visible when unfocused, and MultiSelect off guarantees a single selected row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.showAllCheckbox = new CheckBox();
            this.lvPatients = new ListView();
            this.searchUserBox = new SearchTextBox();
            this.chName = new ColumnHeader();
            this.chOOF = new ColumnHeader();
            this.chRoom = new ColumnHeader();
            this.chCart = new ColumnHeader();
            this.imlMain = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // showAllCheckbox
            // 
            this.showAllCheckbox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.showAllCheckbox.AutoSize = true;
            this.showAllCheckbox.Location = new Point(7, 521);
            this.showAllCheckbox.Name = "showAllCheckbox";
            this.showAllCheckbox.Size = new Size(67, 17);
            this.showAllCheckbox.TabIndex = 1;
            this.showAllCheckbox.Text = "Show All";
            this.showAllCheckbox.UseVisualStyleBackColor = true;
            this.showAllCheckbox.Click += new EventHandler(this.ShowAllCheckboxClick);
            // 
            // searchUserBox
            // 
            this.searchUserBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.searchUserBox.Location = new Point(0, 0);
            this.searchUserBox.Name = "searchUserBox";
            this.searchUserBox.Size = new Size(236, 16);
            this.searchUserBox.TabIndex = 0;
            this.searchUserBox.NullText = " search";
            this.searchUserBox.TextChanged += new EventHandler(this.OnSearchUserBoxTextChanged);
            // 
            // lvPatients
            // 
            this.lvPatients.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvPatients.BorderStyle = BorderStyle.FixedSingle;
            this.lvPatients.Columns.AddRange(new ColumnHeader[]
            {
                this.chName,
                this.chOOF,
                this.chRoom,
                this.chCart
            });
            this.lvPatients.FullRowSelect = true;
            this.lvPatients.HideSelection = false;
            this.lvPatients.LabelWrap = false;
            this.lvPatients.Location = new Point(0, 28);
            this.lvPatients.MultiSelect = false;
            this.lvPatients.Name = "lvPatients";
            this.lvPatients.OwnerDraw = true;
            this.lvPatients.Size = new Size(236, 487);
            this.lvPatients.SmallImageList = this.imlMain;
            this.lvPatients.TabIndex = 0;
            this.lvPatients.UseCompatibleStateImageBehavior = false;
            this.lvPatients.View = View.Details;
            this.lvPatients.ColumnClick += new ColumnClickEventHandler(this.OnPatientsColumnClick);
            this.lvPatients.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.OnPatientListDrawColumnHeader);
            this.lvPatients.DrawSubItem += new DrawListViewSubItemEventHandler(this.OnPatientListDrawSubItem);
            this.lvPatients.SelectedIndexChanged += new EventHandler(this.OnSelectPatient);
            this.lvPatients.KeyDown += new KeyEventHandler(this.lvPatients_KeyDown);
            this.lvPatients.KeyPress += new KeyPressEventHandler(this.lvPatients_KeyPress);
            this.lvPatients.KeyUp += new KeyEventHandler(this.lvPatients_KeyUp);
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 139;
            // 
            // chOOF
            // 
            this.chOOF.Text = "";
            this.chOOF.Width = 16;
            // 
            // chRoom
            // 
            this.chRoom.Text = "Room";
            this.chRoom.TextAlign = HorizontalAlignment.Center;
            this.chRoom.Width = 50;
            // 
            // chCart
            // 
            this.chCart.Text = "$(Cart)";
            this.chCart.Width = 80;
            // 
            // imlMain
            // 
            this.imlMain.ColorDepth = ColorDepth.Depth24Bit;
            this.imlMain.ImageSize = new Size(16, 16);
            this.imlMain.TransparentColor = Color.Transparent;
            // 
            // PatientsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.showAllCheckbox);
            this.Controls.Add(this.lvPatients);
            this.Controls.Add(this.searchUserBox);
            this.Name = "PatientsControl";
            this.Size = new Size(236, 542);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
