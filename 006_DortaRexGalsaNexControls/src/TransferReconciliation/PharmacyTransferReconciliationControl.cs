/*
 * Lets staff reconcile a resident's medication orders across a pharmacy transfer, using a
 * cart-filtered resident list and two grids that pair current orders with the orders of the
 * resident chosen in the destination facility. Picking a resident loads current orders
 * synchronously and preselects any recorded destination resident. Picking that destination
 * resident loads new orders, which OnNewOrdersLoaded merges into two equal-length BindingLists
 * where index i is row i on both sides, with stub wrappers filling gaps. Match, Keep, Discontinue
 * and Mark Resident Complete edit the records in _patients, save it, copy the outcome onto the
 * wrappers and call ToggleButtons. _isLoading is raised around programmatic changes so the
 * handlers they fire return early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using static DortaRex.GalsaNex.Objects.Business.PickListItem;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Transfer;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Pharmacy;
using DortaRex.GalsaNex.Objects.ReadOnly.Transfer;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
	public class PharmacyTransferReconciliationControl : UserControl
	{
		/// <summary>
		/// Static images shared by all instances and used by OnOrderGridViewCellFormatting:
		/// _chevronIcon marks a match, _doubleChevronIcon a kept existing order, _greenTag a kept
		/// new-only order, _dcdSmallIcon a discontinued one, and _noteImage an order with a note.
		/// </summary>
		private static readonly Image _noteImage = Resources.fa_sticky_note;
		private static readonly Image _dcdSmallIcon = Resources.dcd_smallicon_slim;
		private static readonly Image _chevronIcon = Resources.fa_equals_16;
		private static readonly Image _doubleChevronIcon = Resources.fa_chevron2_right;
		private static readonly Image _greenTag = Resources.new_smallicon;

		/// <summary>
		/// Facility and pharmacy of the current orders; the editor gets them whenever it shows a
		/// left-hand order.
		/// </summary>
		private readonly AssistedLivingCenter _alc;
		private readonly Pharmacy _pharmacy;

		/// <summary>
		/// Destination context loaded from the transfer's StagingFacilityId and ToPharmacyId, each
		/// left null when its id is absent, and handed to the editor for right-hand orders.
		/// </summary>
		private readonly AssistedLivingCenter _staggeringAlc;
		private readonly Pharmacy _staggeringPharmacy;
		/// <summary>
		/// Organization cache keyed by GUID, used to print the from and to pharmacy names in the
		/// grid titles.
		/// </summary>
		private readonly IDictionary<Guid, OrganizationInfo> _organizations;

		/// <summary>
		/// One loader per asynchronously filled area; each passes its loaded object to
		/// OnDataLoaded, where the handlers type-check it before use.
		/// </summary>
		private readonly AsyncDataLoaderForControl<TableLayoutPanel> _currentOrdersLoader = new AsyncDataLoaderForControl<TableLayoutPanel>();
		private readonly AsyncDataLoaderForControl<TableLayoutPanel> _newOrdersLoader = new AsyncDataLoaderForControl<TableLayoutPanel>();
		private readonly AsyncDataLoaderForControl<ListView> _patientsLoader = new AsyncDataLoaderForControl<ListView>();

		/// <summary>
		/// Read from the facility once; it decides which review flag icons
		/// GetImageIndexForTreatment returns for the Flags column.
		/// </summary>
		private readonly bool _reviewEnabled;

		private PharmacyTransfer _pharmacyTransfer;

		/// <summary>
		/// Cart GUIDs that pass the resident filter; the list object is created once and refilled
		/// in place by OnSelectedCartsChanged.
		/// </summary>
		private readonly List<Guid> _selectedCarts;
		/// <summary>
		/// While true, the view toggle, row-changed and view-changing handlers return without
		/// acting, so selection and toggle changes made by code don't bounce between grids or raise
		/// unsaved-changes prompts.
		/// </summary>
		private bool _isLoading;
		/// <summary>
		/// Stops UpdateScrollPosition from recursing when setting one scrollbar raises the other
		/// grid's ScrollerUpdated.
		/// </summary>
		private bool _isSyncingScroll;
		/// <summary>
		/// Transfer state: the from and to facility resident lists, one mapping record per
		/// resident, and the TransferTreatments decision records; replaced on every load and by the
		/// object each Save returns.
		/// </summary>
		private PharmacyTransferPatients _patients;
		/// <summary>
		/// Kept across reloads so FillPatientList can reselect the same resident after the cart
		/// filter changes.
		/// </summary>
		private Guid _selectedPatientId;
		/// <summary>
		/// Starts as Comparison, the enum's zero value.
		/// </summary>
		private ViewState _viewState;

		/// <summary>
		/// _fontForCompletedResident reuses the list's own font, _fontForResident is a bold copy
		/// made in the constructor, and _boldCellFont is created on the first formatted
		/// unreconciled cell.
		/// </summary>
		private Font _fontForCompletedResident;
		private Font _fontForResident;
		private Font _boldCellFont;

		/// <summary>
		/// Index of the row last clicked or made current in each grid, -1 for none; a second click
		/// on the tracked row clears the selection.
		/// </summary>
		private int _trackSelectionIndexForCurrent = -1;
		private int _trackSelectionIndexForNew = -1;

		/// <summary>
		/// Row sources for the two grids: OnNewOrdersLoaded replaces both instances and rebinds
		/// them, while the action handlers insert, replace or remove at the same index in both
		/// lists.
		/// </summary>
		private BindingList<TransferTreatmentWrapper> _currentOrders = new BindingList<TransferTreatmentWrapper>();
		private BindingList<TransferTreatmentWrapper> _newOrders = new BindingList<TransferTreatmentWrapper>();

		private IContainer components;
		private Panel pnlTop;
		private RadLabel lblPharmacyTransferReconciliation;
		private RadLabel lblTransferDate;
		private SplitContainer scMain;
		private Panel pnlFiltration;
		private Label lblCarts;
		private Panel pnlBottom;
		private RadButton btnTransferReconciliation;
		private Panel pnlContent;
		private PatientInformation riNewPatient;
		private PatientInformation riCurrentPatient;
		private CustomDropDownList cddlCarts;
		private ListView lvPatients;
		private ColumnHeader chName;
		private ColumnHeader chRoom;
		private ImageList ilPatients;
		private TableLayoutPanel tlpContent;
		private RadButton btnMarkResidentComplete;
		private Label lblNewOrders;
		private Label lblCurrentOrders;
		private RadCheckBox cbHideReconciledRows;
		private RadGridView gridCurrentOrders;
		private RadGridView gridNewOrders;
		private TableLayoutPanel tlpActions;
		private RadButton btnMarkReconciled;
		private RadButton btnKeepOrder;
		private RadButton btnDiscontinue;
		private Label lblResidentConfirmation;
		private TreatmentEditControl teOrder;
		private TreatmentsInformation tiComparison;
		private TableLayoutPanel tlpViewSwitcherLayout;
		private RadToggleButton btnComparison;
		private RadToggleButton btnCurrentOrder;
		private RadToggleButton btnNewOrder;
		private ImageList imlMain;
		private RadCheckBox chkApproveMatchedOrders;

		/// <summary>
		/// The ReviewOrders check comes before any control is built. When the transfer no longer
		/// exists the control shows a message, disables itself and returns before any loader, grid
		/// or view state is set up.
		/// </summary>
		public PharmacyTransferReconciliationControl(AssistedLivingCenter alc, Pharmacy pharmacy)
		{
			UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.ReviewOrders);

			InitializeComponent();

			_alc = alc ?? throw new ArgumentNullException(nameof(alc));
			_pharmacy = pharmacy;
			_organizations = DataCache.GetOrganizations().ToDictionary(o => o.OrganizationGuid);

			// At design time there is no data, so all loading and event wiring is skipped.
			if (!DesignMode)
			{
				TreatmentListViewHelper.FillImageList(imlMain);

				_reviewEnabled = _alc.ReviewEnabled;
				_pharmacyTransfer = PharmacyTransfer.Get(_alc.OrganizationGUID);

				if (_pharmacyTransfer == null)
				{
					lblTransferDate.Text = "The Transfer was deleted.";
					Enabled = false;
					return;
				}

				if (_pharmacyTransfer.StagingFacilityId.HasValue)
				{
					_staggeringAlc = OrganizationBase.GetByUid<AssistedLivingCenter>(_pharmacyTransfer.StagingFacilityId.Value);
				}

				if (_pharmacyTransfer.ToPharmacyId.HasValue)
				{
					_staggeringPharmacy = OrganizationBase.GetByUid<Pharmacy>(_pharmacyTransfer.ToPharmacyId.Value);
				}

				// Every Med-group cart starts selected, so the first resident load is not narrowed
				// by cart.
				_selectedCarts = BindFiltrationDataToListOfCarts(_alc.GetCartList(CartGroup.Med).OrderBy(c => c.CartName));

				// Handlers are attached before ReloadPatientsList so the first load's callback
				// reaches OnPatientsLoaded.
				_patientsLoader.OnErrorOccurred += OnErrorOccurred;
				_patientsLoader.OnDataLoaded += OnPatientsLoaded;
				_currentOrdersLoader.OnErrorOccurred += OnErrorOccurred;
				_currentOrdersLoader.OnDataLoaded += OnCurrentOrdersLoaded;
				_currentOrdersLoader.OnPostDataLoaded += OnCurrentOrdersPostDataLoaded;
				_newOrdersLoader.OnErrorOccurred += OnErrorOccurred;
				_newOrdersLoader.OnDataLoaded += OnNewOrdersLoaded;
				_newOrdersLoader.OnPostDataLoaded += OnNewOrdersPostDataLoaded;
				ReloadPatientsList();

				// BindDataToView reads ToPharmacyId.Value and looks both pharmacy ids up in the
				// cache, so a transfer reaching this point needs a destination pharmacy known to
				// the cache.
				BindDataToView();

				// Initial sort is by name ascending; OnPatientColumnClick flips the order on each
				// header click.
				lvPatients.Sorting = SortOrder.Ascending;
				lvPatients.ListViewItemSorter = new PatientListSorter(0, lvPatients.Sorting);
				FillImageList();

				// Only the left grid gets the MatchState column and custom drawing, which
				// GridCurrentOrders_CellPaint needs to draw its separator.
				InitializeGridView(gridCurrentOrders, true);
				gridCurrentOrders.EnableCustomDrawing = true;
				InitializeGridView(gridNewOrders, false);

				// Each grid's scroller copies its position to the other so paired rows stay side
				// by side.
				gridCurrentOrders.TableElement.RowScroller.ScrollerUpdated += OnCurrentOrdersScrollerUpdated;
				gridNewOrders.TableElement.RowScroller.ScrollerUpdated += OnNewOrdersScrollerUpdated;

				// Applies the default Comparison view, which collapses the editor row and binds
				// the comparison panel.
				UpdateViewState();
			}

			// Fonts used by OnDrawItem: completed residents keep the list's regular font and open
			// ones get a bold copy of it.
			if (_fontForCompletedResident == null)
			{
				_fontForCompletedResident = lvPatients.Font;
				_fontForResident = new Font(lvPatients.Font, FontStyle.Bold);
			}
		}

		/// <summary>
		/// The resident selected in the left list, taken from the item's Tag; null when nothing is
		/// selected, which also happens briefly whenever the selection moves.
		/// </summary>
		protected BasePatientInfo FromPatient
		{
			get => lvPatients.SelectedItems.Count > 0 ? lvPatients.SelectedItems[0].Tag as BasePatientInfo : null;
		}

		/// <summary>
		/// The left grid's current wrapper, or null when there is no current row or the row is a
		/// stub placeholder; callers treat null as no real current order.
		/// </summary>
		protected TransferTreatmentWrapper FromTreatment
		{
			get
			{
				var wrapper = gridCurrentOrders.CurrentRow?.DataBoundItem as TransferTreatmentWrapper;
				return wrapper == null || wrapper.IsStub ? null : wrapper;
			}
		}

		protected BasePatientInfo ToPatient
		{
			get => riNewPatient.SelectedPatient;
		}

		/// <summary>
		/// Same rule as FromTreatment for the right grid. After Keep it can be the very same
		/// wrapper object as FromTreatment.
		/// </summary>
		protected TransferTreatmentWrapper ToTreatment
		{
			get
			{
				var wrapper = gridNewOrders.CurrentRow?.DataBoundItem as TransferTreatmentWrapper;
				return wrapper == null || wrapper.IsStub ? null : wrapper;
			}
		}

		/// <summary>
		/// Index 0 is the green check that FillImageList puts in ilPatients; -1 shows no image, for
		/// residents with no record or an incomplete one.
		/// </summary>
		private static int GetPatientImageIndex(PharmacyTransferPatient patient)
		{
			if (patient == null)
			{
				return -1;
			}

			if (patient.IsCompleted)
			{
				return 0;
			}

			return -1;
		}

		/// <summary>
		/// Both grids get the same leading columns so rows line up; header sorting is turned off on
		/// the named columns because row i of one grid must stay beside row i of the other.
		/// </summary>
		protected void InitializeGridView(RadGridView gridView, bool showMatchState)
		{
			RadGridViewHelper.AddGridImageColumn(gridView, "Flags", string.Empty, 28, 28);
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Description", "Name", 200, true);
			RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Schedule", "Schedule", 50, true);
			RadGridViewHelper.AddGridImageColumn(gridView, "Note", string.Empty, 24, 24);

			// Only the left grid shows the per-row decision icon.
			if (showMatchState)
			{
				RadGridViewHelper.AddGridImageColumn(gridView, "MatchState", string.Empty, 32, 32);
				gridView.Columns["MatchState"].AllowSort = false;
			}

			gridView.Columns["Description"].AllowSort = false;
			gridView.Columns["Schedule"].AllowSort = false;
			gridView.Columns["Note"].AllowSort = false;
		}

		/// <summary>
		/// The Comparison view gets both residents, both orders and the approve-matched setting. A
		/// single-order view loads that side's treatment into the editor together with the facility
		/// and pharmacy it belongs to, or null when that side has no real order.
		/// </summary>
		private void BindDataToTreatmentControls()
		{
			if (_viewState == ViewState.Comparison)
			{
				tiComparison.BindData(FromPatient, FromTreatment, ToPatient, ToTreatment, _pharmacyTransfer.ApproveMatchedOrders);
			}
			else
			{
				var treatment = _viewState == ViewState.CurrentOrder ? FromTreatment : ToTreatment;
				var alc = _viewState == ViewState.CurrentOrder ? _alc : _staggeringAlc;
				var pharmacy = _viewState == ViewState.CurrentOrder ? _pharmacy : _staggeringPharmacy;

				teOrder.SetTreatmentWithALC(treatment?.Treatment?.GetItemLocal(), alc, pharmacy);
			}
		}

		/// <summary>
		/// Fills header text from the transfer. The dictionary indexer throws if either pharmacy id
		/// is missing from the cache, and ToPharmacyId must have a value.
		/// </summary>
		private void BindDataToView()
		{
			lblTransferDate.Text = "Scheduled Transfer: " +
					_pharmacyTransfer.TransferDateTime?.ToString(DateFormat.ShortDateTimeFormat) + " " + _alc.TimezoneCode;

			lblCurrentOrders.Text = $"Current Orders ({_organizations[_pharmacyTransfer.FromPharmacyId].OrganizationName}):";
			lblNewOrders.Text = $"New Orders ({_organizations[_pharmacyTransfer.ToPharmacyId.Value].OrganizationName}):";
			chkApproveMatchedOrders.Checked = _pharmacyTransfer.ApproveMatchedOrders;

			// Fill the screen with empty fields.
			riCurrentPatient.BindData(null, null, null, null);
			riNewPatient.BindData(null, null, null, null);
		}

		/// <summary>
		/// Adds each cart as a checked item and returns the same GUIDs as the starting filter. Null
		/// input gives an empty filter, under which IsPatientCartSelected rejects every resident.
		/// </summary>
		private List<Guid> BindFiltrationDataToListOfCarts(IEnumerable<CartInfo> carts)
		{
			var result = new List<Guid>();

			if (carts == null)
			{
				return result;
			}

			foreach (CartInfo cart in carts)
			{
				cddlCarts.Items.Add(new CustomListDataItem
				{
					Text = cart.CartName,
					Value = cart.CartGuid,
					Checked = true,
					Selected = true
				});

				result.Add(cart.CartGuid);
			}

			cddlCarts.SelectAll();
			cddlCarts.Text = cddlCarts.AllSelectionText;

			return result;
		}

		/// <summary>
		/// Decides whether a view toggle may proceed. Toggles raised while _isLoading is set always
		/// pass, and Comparison has no editor to lose. The single-order views ask about unsaved
		/// edits to the order on their side, and the answer can cancel the toggle.
		/// </summary>
		private void CheckAbilityToToggleState(out bool cancel)
		{
			cancel = false;

			if (_isLoading)
			{
				return;
			}

			switch (_viewState)
			{
				case ViewState.CurrentOrder:
					PromtForUnsavingChangesInOrder(FromTreatment?.TransferTreatment, out cancel, out _);
					break;

				case ViewState.NewOrder:
					PromtForUnsavingChangesInOrder(ToTreatment?.TransferTreatment, out cancel, out _);
					break;
			}
		}

		/// <summary>
		/// Returns true at once when tiComparison sees no significant difference, and otherwise
		/// only when the user answers Yes.
		/// </summary>
		private bool CheckOrdersBeforeContinue()
		{
			if (!tiComparison.IsThereSignificantDifferenceBetweenOrders())
			{
				return true;
			}

			return MessageBoxYesNo.ShowMessageBox("Warning", "These orders do not appear to be similar. " +
					"Are you sure you want to continue?", ParentForm) == DialogResult.Yes;
		}

		/// <summary>
		/// Index 0 of this list is the completed-resident check used by GetPatientImageIndex.
		/// </summary>
		private void FillImageList()
		{
			ilPatients.Images.Clear();

			ilPatients.Images.AddRange(
				new[]
				{
						Resources.fa_check_green
				});

		}

		/// <summary>
		/// Rebuilds the list from the from-facility residents who pass the cart filter. Each gets
		/// the check icon when its mapping record is complete, and the resident in
		/// _selectedPatientId is reselected and scrolled into view. EndUpdate sits in finally so an
		/// exception cannot leave the list frozen.
		/// </summary>
		private void FillPatientList()
		{
			try
			{
				lvPatients.BeginUpdate();
				lvPatients.Items.Clear();
				lvPatients.Groups.Clear();

				List<BasePatientInfo> patients = _patients.FromFacilityPatients.Where(IsPatientCartSelected).ToList();

				foreach (BasePatientInfo patient in patients)
				{
					var patientTransfer = _patients.FirstOrDefault(p => p.FromPatientId == patient.Id);

					var patientItem = new ListViewItem
					{
						Text = patient.PatientFullName,
						Tag = patient,
						ImageIndex = GetPatientImageIndex(patientTransfer)
					};

					patientItem.SubItems.Add(patient.RoomNumber);

					lvPatients.Items.Add(patientItem);

					if (_selectedPatientId == patient.Id)
					{
						patientItem.Selected = true;
						patientItem.EnsureVisible();
					}
				}
			}
			finally
			{
				lvPatients.EndUpdate();
			}
		}

		/// <summary>
		/// Offers destination residents not already taken by a completed transfer, but keeps the
		/// one currently mapped. Example: for residents A, B and C, where B is the target of
		/// another resident's completed transfer, passing C's id returns A and C, and passing B's
		/// id returns all three.
		/// </summary>
		private IList<BasePatientInfo> FilterTheListOfNewPatients(Guid? selectedPatientId)
		{
			return _patients.ToFacilityPatients
					.Where(p => p.Id == selectedPatientId ||
								!_patients.Any(transfer => p.Id == transfer.ToPatientId && transfer.IsCompleted))
					.ToList();
		}

		/// <summary>
		/// Finds the decision record for the current selection. When both grids show the same
		/// wrapper, as after Keep, the right side is ignored. With useCurrent, the left order's id
		/// is matched to FromTreatmentId, falling back to the right id against ToTreatmentId when
		/// nothing real is selected on the left; without it, the right side is preferred. Callers
		/// try true then false so a record tied to either side is found.
		/// </summary>
		private PharmacyTransferTreatment GetSelectedTransferTreatment(bool useCurrent)
		{
			var fromTreatment = FromTreatment;
			var toTreatment = ToTreatment;

			if (fromTreatment == null && toTreatment == null)
			{
				return null;
			}

			if (fromTreatment != null && toTreatment != null && fromTreatment.Id == toTreatment.Id)
			{
				toTreatment = null;
			}

			return _patients.TransferTreatments
					.FirstOrDefault(t =>
							useCurrent
									? fromTreatment?.Id == t.FromTreatmentId || fromTreatment == null && toTreatment?.Id == t.ToTreatmentId
									: fromTreatment?.Id == t.FromTreatmentId && toTreatment == null || toTreatment?.Id == t.ToTreatmentId
					);
		}

		/// <summary>
		/// Hides each pair whose left wrapper is reconciled or discontinued and copies that row's
		/// visibility and current state to the right row at the same index, so both grids keep
		/// showing the same pairs. A hidden row loses current status so no invisible order stays
		/// selected.
		/// </summary>
		private void HideReconciledRows()
		{
			for (var i = 0; i < gridCurrentOrders.Rows.Count; i++)
			{
				var currentRow = gridCurrentOrders.Rows[i];
				var order = currentRow.DataBoundItem as TransferTreatmentWrapper;

				currentRow.IsVisible = order?.IsReconciled != true && order?.IsDiscontinued != true;

				if (currentRow.IsCurrent && !currentRow.IsVisible)
				{
					currentRow.IsCurrent = false;
				}

				if (gridNewOrders.RowCount <= i)
				{
					continue;
				}

				var newRow = gridNewOrders.Rows[i];

				newRow.IsVisible = currentRow.IsVisible;
				newRow.IsCurrent = currentRow.IsCurrent;
			}
		}

		/// <summary>
		/// A resident passes when their cart is among the selected carts, or, with alternate med
		/// carts enabled, their alternate cart is; a null resident never passes.
		/// </summary>
		private bool IsPatientCartSelected(BasePatientInfo patient)
		{
			return patient != null &&
					_selectedCarts.Any(cartId =>
							_alc.EnableAltMedCart
									? patient.CartId == cartId || patient.AltCartId == cartId
									: patient.CartId == cartId);
		}

		/// <summary>
		/// Ignored during _isLoading because UpdateViewState sets all three toggle states itself,
		/// which raises this event.
		/// </summary>
		private void OnComparisionButtonClick(object sender, StateChangedEventArgs args)
		{
			if (_isLoading)
			{
				return;
			}

			_viewState = ViewState.Comparison;
			UpdateViewState();
		}

		/// <summary>
		/// Same guard as the Comparison handler.
		/// </summary>
		private void OnCurrentOrderButtonClick(object sender, StateChangedEventArgs args)
		{
			if (_isLoading)
			{
				return;
			}

			_viewState = ViewState.CurrentOrder;
			UpdateViewState();
		}

		/// <summary>
		/// Keeps the pair together: a new left row moves the right grid to the same index when that
		/// row exists. _isLoading is raised first so the resulting OnNewOrderChanged returns early
		/// instead of moving the left grid back.
		/// </summary>
		private void OnCurrentOrderChanged(object sender, CurrentRowChangedEventArgs e)
		{
			if (_isLoading)
			{
				return;
			}

			try
			{
				_isLoading = true;

				if (e.CurrentRow == null)
				{
					return;
				}

				int index = e.CurrentRow.Index;

				if (index < gridNewOrders.RowCount && index >= 0)
				{
					gridNewOrders.Rows[index].IsCurrent = true;
					_trackSelectionIndexForNew = index;
				}

				BindDataToTreatmentControls();
				ToggleButtons();
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// A click on the row already tracked clears this grid's selection, and clears the other
		/// grid's too when both track the same row; any other click just starts tracking that row.
		/// If the grid refuses to drop its current row, nothing else changes.
		/// </summary>
		private void OnNewOrderCellClick(object sender, GridViewCellEventArgs e)
		{
			var row = e.Row;

			if (row == null)
			{
				_trackSelectionIndexForNew = -1;
			}

			if (row.Index == _trackSelectionIndexForNew)
			{
				try
				{
					_isLoading = true;

					if (!ResetSelectionForGrid(gridNewOrders))
					{
						return;
					}

					if (_trackSelectionIndexForNew == _trackSelectionIndexForCurrent)
					{
						ResetSelectionForGrid(gridCurrentOrders);
						_trackSelectionIndexForCurrent = -1;
					}

					_trackSelectionIndexForNew = -1;

					BindDataToTreatmentControls();
					ToggleButtons();
				}
				finally
				{
					_isLoading = false;
				}
			}
			else
			{
				_trackSelectionIndexForNew = row.Index;
			}
		}

		/// <summary>
		/// Setting CurrentRow to null raises CurrentRowChanging, where OnOrderRowChanging can
		/// cancel over unsaved edits; a row still being current afterwards means the reset was
		/// refused.
		/// </summary>
		private bool ResetSelectionForGrid(RadGridView grid)
		{
			grid.CurrentRow = null;
			if (grid.CurrentRow != null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Mirror of OnNewOrderCellClick for the left grid.
		/// </summary>
		private void OnCurrentOrderCellClick(object sender, GridViewCellEventArgs e)
		{
			var row = e.Row;

			if (row == null)
			{
				_trackSelectionIndexForCurrent = -1;
			}

			if (row.Index == _trackSelectionIndexForCurrent)
			{
				try
				{
					_isLoading = true;

					if (!ResetSelectionForGrid(gridCurrentOrders))
					{
						return;
					}

					if (_trackSelectionIndexForNew == _trackSelectionIndexForCurrent)
					{
						ResetSelectionForGrid(gridNewOrders);
						_trackSelectionIndexForNew = -1;
					}

					_trackSelectionIndexForCurrent = -1;

					BindDataToTreatmentControls();
					ToggleButtons();
				}
				finally
				{
					_isLoading = false;
				}
			}
			else
			{
				_trackSelectionIndexForCurrent = row.Index;
			}
		}

		/// <summary>
		/// Rebuilds the left list in description order from a TransferTreatmentList and binds it.
		/// The right grid keeps its old data until the new orders load and OnNewOrdersLoaded merges
		/// both sides.
		/// </summary>
		private void OnCurrentOrdersLoaded(object items, Guid? selectedGuid)
		{
			try
			{
				_isLoading = true;

				if (items is TransferTreatmentList list)
				{
					_currentOrders.Clear();

					foreach (TransferTreatmentInfo transferInfo in list.OrderBy(o => o.Description))
					{
						_currentOrders.Add(new TransferTreatmentWrapper(transferInfo));
					}

					gridCurrentOrders.DataSource = _currentOrders;
				}

				ToggleButtons();
				BindDataToTreatmentControls();
			}
			finally
			{
				_isLoading = false;
			}
		}

		private void OnCurrentOrdersPostDataLoaded(Guid? selectedGuid)
		{
			ToggleButtons();
		}

		/// <summary>
		/// When a resident id is given, binds the destination picker with that resident, the
		/// destination residents still free, the ids already mapped, and the mapped destination
		/// resident when a record exists. First requires the id to be in FromFacilityPatients,
		/// which holds for ids taken from the list FillPatientList builds.
		/// </summary>
		private void AutoSelectNewResident(Guid? selectedGuid)
		{
			if (selectedGuid.HasValue)
			{
				var selectedPatient = _patients.FirstOrDefault(p => p.FromPatientId == selectedGuid);

				riNewPatient.BindData(
						_patients.FromFacilityPatients.First(p => p.Id == selectedGuid),
						FilterTheListOfNewPatients(selectedPatient?.ToPatientId),
						_patients.Select(x => x.ToPatientId).ToList(),
						selectedPatient != null ? _patients.ToFacilityPatients.First(p => p.Id == selectedPatient.ToPatientId) : null);
			}

			ToggleButtons();
		}

		/// <summary>
		/// The left grid's vertical scrollbar is hidden in the designer, so its rows follow the
		/// right grid through this pair of handlers.
		/// </summary>
		private void OnCurrentOrdersScrollerUpdated(object sender, EventArgs e)
		{
			UpdateScrollPosition(gridNewOrders.TableElement.RowScroller.Scrollbar, gridCurrentOrders.TableElement.RowScroller.Scrollbar);
		}

		/// <summary>
		/// Records a Discontinue decision for the single order selected on one side. It reuses any
		/// record found for the selection or adds one, and fills both treatment GUIDs, with null
		/// for a side that has no row. It then saves, copies the state onto both wrappers and
		/// advances the selection. GetOrCreatePatientTransfer also clears the resident's completed
		/// flag.
		/// </summary>
		private void OnDiscontinueButtonClick(object sender, EventArgs e)
		{
			var fromTransferTreatment = gridCurrentOrders.CurrentRow?.DataBoundItem as TransferTreatmentWrapper;
			var toTransferTreatment = gridNewOrders.CurrentRow?.DataBoundItem as TransferTreatmentWrapper;

			GetOrCreatePatientTransfer(false);

			PharmacyTransferTreatment transferTreatment = GetSelectedTransferTreatment(true) ??
					GetSelectedTransferTreatment(false) ?? _patients.TransferTreatments.Add();

			TreatmentInfo fromTreatment = fromTransferTreatment?.Treatment;
			TreatmentInfo toTreatment = toTransferTreatment?.Treatment;

			transferTreatment.PharmacyTransferId = _pharmacyTransfer.Id;
			transferTreatment.Action = PharmacyTransferTreatmentAction.Discontinue;
			transferTreatment.FromTreatmentId = fromTreatment?.GUID;
			transferTreatment.ToTreatmentId = toTreatment?.GUID;

			// Save returns the object to keep using, so _patients is reassigned and later lookups
			// run against the returned instance.
			_patients.SaveTreatments();
			_patients.ApplyEdit();
			_patients = _patients.Save();

			UpdateTransferWrapperByPharmacyTransfer(transferTreatment, fromTransferTreatment, toTransferTreatment);

			MoveSelectionOneRowDownIfPossible();

			ToggleButtons();
		}

		/// <summary>
		/// Moves the selection to the row after the first selected one. With no selection the
		/// lookup yields -2 + 1 = -1, which the range check rejects, and on the last of 10 rows the
		/// index becomes 10, so nothing changes. Making the row current raises
		/// OnCurrentOrderChanged, which brings the right grid along.
		/// </summary>
		private void MoveSelectionOneRowDownIfPossible()
		{
			var index = (gridCurrentOrders.SelectedRows.FirstOrDefault()?.Index ?? -2) + 1;

			if (index >= 0 && index < gridCurrentOrders.RowCount)
			{
				gridCurrentOrders.ClearSelection();
				gridCurrentOrders.Rows[index].IsCurrent = true;
				gridCurrentOrders.Rows[index].IsSelected = true;
			}
		}

		private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		/// <summary>
		/// Owner drawing only restyles the item: open residents are drawn bold in cornflower blue,
		/// completed ones dim gray in the list's regular font, and default drawing then paints
		/// them.
		/// </summary>
		private void OnDrawItem(object sender, DrawListViewItemEventArgs e)
		{
			e.DrawDefault = true;

			var patientInfo = e.Item.Tag as BasePatientInfo;
			var patient = _patients.FirstOrDefault(p => patientInfo != null && p.FromPatientId == patientInfo.Id);
			var completed = patient != null && patient.IsCompleted;

			if (completed)
			{
				e.Item.ForeColor = Color.DimGray;
			}
			else
			{
				e.Item.ForeColor = Color.CornflowerBlue;
				e.Item.Font = _fontForResident;
			}

			if (completed)
			{
				e.Item.Font = _fontForCompletedResident;
			}
		}

		/// <summary>
		/// Shared error handler for the three loaders, which pass the thread the error came from.
		/// </summary>
		private void OnErrorOccurred(Exception exc, Thread thread)
		{
			ExceptionDialog.DisplayException(exc, ParentForm, thread);
		}

		/// <summary>
		/// Setting CheckState goes through OnViewStateChanging, so the unsaved-changes check still
		/// applies; a disabled button means that side has no real order to show.
		/// </summary>
		private void TiComparison_SwitchToNewOrder(object sender, EventArgs e)
		{
			if (btnNewOrder.Enabled)
			{
				btnNewOrder.CheckState = CheckState.Checked;
			}
		}

		private void TiComparison_SwitchToCurrentOrder(object sender, EventArgs e)
		{
			if (btnCurrentOrder.Enabled)
			{
				btnCurrentOrder.CheckState = CheckState.Checked;
			}
		}

		/// <summary>
		/// The editor acts on the treatment it holds, so the left order is loaded with the origin
		/// facility and pharmacy before approving. The three handlers below do the same for reject,
		/// and for the right order with the destination context.
		/// </summary>
		private void TiComparison_ApproveCurrentOrder(object sender, EventArgs e)
		{
			teOrder.SetTreatmentWithALC(FromTreatment?.Treatment?.GetItemLocal(), _alc, _pharmacy);
			teOrder.TryApproveOrder();
		}

		private void TiComparison_RejectCurrentOrder(object sender, EventArgs e)
		{
			teOrder.SetTreatmentWithALC(FromTreatment?.Treatment?.GetItemLocal(), _alc, _pharmacy);
			teOrder.TryRejectOrder();
		}

		private void TiComparison_ApproveNewOrder(object sender, EventArgs e)
		{
			teOrder.SetTreatmentWithALC(ToTreatment?.Treatment?.GetItemLocal(), _staggeringAlc, _staggeringPharmacy);
			teOrder.TryApproveOrder();
		}

		private void TiComparison_RejectNewOrder(object sender, EventArgs e)
		{
			teOrder.SetTreatmentWithALC(ToTreatment?.Treatment?.GetItemLocal(), _staggeringAlc, _staggeringPharmacy);
			teOrder.TryRejectOrder();
		}

		private void OnHideReconciledRowsStateChanged(object sender, StateChangedEventArgs args)
		{
			if (cbHideReconciledRows.Checked)
			{
				HideReconciledRows();
			}
			else
			{
				ShowAllRows();
			}
		}

		/// <summary>
		/// Persists the approve-matched setting on the transfer at once, then updates the Match
		/// caption and rebinds the comparison panel with the new setting.
		/// </summary>
		private void OnApproveMatchedOrders(object sender, StateChangedEventArgs args)
		{
			_pharmacyTransfer.ApproveMatchedOrders = chkApproveMatchedOrders.Checked;
			_pharmacyTransfer.ApplyEdit();

			_pharmacyTransfer = _pharmacyTransfer.Save();

			ToggleButtons();

			tiComparison.BindData(FromPatient, FromTreatment, ToPatient, ToTreatment, _pharmacyTransfer.ApproveMatchedOrders);
			tiComparison.RefreshView();
		}

		/// <summary>
		/// Records a Keep decision. When a current order is kept, the same wrapper is placed in the
		/// right list at its row, so the order appears on both sides; a new-only order keeps its
		/// row unchanged. The index comes from the left grid's current row, so one is required.
		/// ToTreatment is read before the copy, so for a kept current order ToTreatmentId stays
		/// null, which the undo in OnMarkOrderReconciledClick relies on.
		/// </summary>
		private void OnKeepOrderClick(object sender, EventArgs e)
		{
			int index = gridCurrentOrders.CurrentRow.Index;
			TreatmentInfo fromTreatment = FromTreatment?.Treatment;
			TreatmentInfo toTreatment = ToTreatment?.Treatment;

			if (fromTreatment != null)
			{
				_newOrders[index] = _currentOrders[index];
			}

			GetOrCreatePatientTransfer(false);

			PharmacyTransferTreatment transferTreatment = GetSelectedTransferTreatment(true) ??
					GetSelectedTransferTreatment(false) ?? _patients.TransferTreatments.Add();

			transferTreatment.PharmacyTransferId = _pharmacyTransfer.Id;
			transferTreatment.Action = PharmacyTransferTreatmentAction.Keep;
			transferTreatment.FromTreatmentId = fromTreatment?.GUID;
			transferTreatment.ToTreatmentId = toTreatment?.GUID;

			_patients.SaveTreatments();
			_patients.ApplyEdit();
			_patients = _patients.Save();

			UpdateTransferWrapperByPharmacyTransfer(transferTreatment, _currentOrders[index], _newOrders[index]);

			MoveSelectionOneRowDownIfPossible();

			ToggleButtons();
		}

		/// <summary>
		/// Toggles a match. If the selection's record is already settled, the decision is undone
		/// and the resident reopened. Otherwise the two selected orders are matched, after
		/// confirmation when they look different, and the new order is moved beside the current
		/// one. Both grids must have a current row, since their indexes are read here.
		/// </summary>
		private void OnMarkOrderReconciledClick(object sender, EventArgs e)
		{
			var fromTransferTreatment = gridCurrentOrders.CurrentRow?.DataBoundItem as TransferTreatmentWrapper;
			int currentOrderIndex = gridCurrentOrders.CurrentRow.Index;
			var toTransferTreatment = gridNewOrders.CurrentRow?.DataBoundItem as TransferTreatmentWrapper;
			int newOrderIndex = gridNewOrders.CurrentRow.Index;

			TreatmentInfo fromTreatment = fromTransferTreatment?.Treatment;
			TreatmentInfo toTreatment = toTransferTreatment?.Treatment;

			// A record is added here before any confirmation, so the decline path below removes it
			// again while it is still new.
			PharmacyTransferTreatment transferTreatment = GetSelectedTransferTreatment(true) ??
					GetSelectedTransferTreatment(false) ?? _patients.TransferTreatments.Add();

			// Set on the undo path, where the selection stays on its row; after a new match the
			// selection advances.
			bool moveDown = false;

			if (transferTreatment.IsReconciled)
			{
				moveDown = true;

				// Keep and Discontinue records cover one order. With no ToTreatmentId the right
				// cell is reset to a fresh stub, which removes the copy Keep placed there;
				// otherwise the left cell gets a fresh stub. The record is then removed and both
				// wrappers lose their state.
				if (transferTreatment.Action == PharmacyTransferTreatmentAction.Keep ||
						transferTreatment.Action == PharmacyTransferTreatmentAction.Discontinue)
				{
					var index = gridCurrentOrders.CurrentRow.Index;

					if (transferTreatment.ToTreatmentId == null)
					{
						_newOrders[index] = new TransferTreatmentWrapper(_pharmacyTransfer.Id);
						toTransferTreatment = _newOrders[index];
					}
					else
					{
						_currentOrders[index] = new TransferTreatmentWrapper(_pharmacyTransfer.Id);
						fromTransferTreatment = _currentOrders[index];
					}

					_patients.TransferTreatments.Remove(transferTreatment);
					fromTransferTreatment.IsReconciled = toTransferTreatment.IsDiscontinued = fromTransferTreatment.IsDiscontinued = toTransferTreatment.IsReconciled = false;
					fromTransferTreatment.Action = toTransferTreatment.Action = PharmacyTransferTreatmentAction.Undefined;
				}
				else
				{
					// The two selected orders can each have their own record when they were
					// matched with different partners. The second lookup finds the right side's
					// record, and the same record is not removed twice.
					PharmacyTransferTreatment secondTransferTreatment = GetSelectedTransferTreatment(false);

					if (secondTransferTreatment == transferTreatment)
					{
						secondTransferTreatment = null;
					}

					RemoveTreatmentTransfer(fromTransferTreatment, toTransferTreatment, transferTreatment);

					if (secondTransferTreatment != null)
					{
						RemoveTreatmentTransfer(fromTransferTreatment, toTransferTreatment, secondTransferTreatment);
					}

					// Splits a pair that was merged onto one row at match time back into sorted
					// rows.
					FindCorrectPositionForUnReconciledOrders(fromTransferTreatment, toTransferTreatment);
				}

				// Any undone decision reopens the resident; the mapping itself is dropped when no
				// displayed order still has a record.
				UnmarkPatientComplete();
			}
			else
			{
				GetOrCreatePatientTransfer(false);

				if (!CheckOrdersBeforeContinue())
				{
					if (transferTreatment.IsNew)
					{
						_patients.TransferTreatments.Remove(transferTreatment);
					}

					return;
				}

				transferTreatment.PharmacyTransferId = _pharmacyTransfer.Id;
				transferTreatment.Action = PharmacyTransferTreatmentAction.Reconciled;
				transferTreatment.FromTreatmentId = fromTreatment?.GUID;
				transferTreatment.ToTreatmentId = toTreatment?.GUID;

				UpdateTransferWrapperByPharmacyTransfer(transferTreatment, fromTransferTreatment, toTransferTreatment);

				// With the approve-matched setting on, a new order that still needs review is
				// approved through the editor as part of the match.
				if (_pharmacyTransfer.ApproveMatchedOrders && ToTreatment?.Treatment?.ReviewNeeded == true)
				{
					teOrder.Treatment = ToTreatment?.Treatment?.GetItemLocal();
					teOrder.TryApproveOrder();
				}

				// Orders matched across different rows are brought onto one row.
				if (currentOrderIndex != newOrderIndex)
				{
					RepositionOrderToMatchIndex(currentOrderIndex, newOrderIndex);
				}
			}

			// Runs for both paths; the decline path has already returned without saving.
			_patients.SaveTreatments();
			_patients.ApplyEdit();
			_patients = _patients.Save();

			if (!moveDown)
			{
				MoveSelectionOneRowDownIfPossible();
			}

			ToggleButtons();
		}

		/// <summary>
		/// Undoes the row merge from match time when the two orders have different sort values;
		/// pairs with equal values stay together, as the loader would pair them. Example: with rows
		/// A|B and C|stub after matching A with B, undo clears B, inserts stub|B before C and
		/// leaves A|stub, stub|B, C|stub.
		/// </summary>
		private void FindCorrectPositionForUnReconciledOrders(TransferTreatmentWrapper fromTransferTreatment,
			TransferTreatmentWrapper toTransferTreatment)
		{
			if (string.Compare(fromTransferTreatment.SortValue, toTransferTreatment.SortValue,
					StringComparison.InvariantCultureIgnoreCase) != 0)
			{
				int newPosition = _currentOrders.ToList()
					.FindIndex(x => string.Compare(x.SortValue, toTransferTreatment.SortValue,
						StringComparison.InvariantCultureIgnoreCase) == 0);

				// A left order with the same sort value exists, so its empty right cell is filled,
				// or a stub|new-order row is inserted at that index when the cell is taken.
				if (newPosition != -1)
				{
					if (_newOrders[newPosition].IsStub)
					{
						_newOrders[newPosition] = toTransferTreatment;
					}
					else
					{
						var newTransferTreatment = new TransferTreatmentWrapper(_pharmacyTransfer.Id);

						_currentOrders.Insert(newPosition, newTransferTreatment);
						_newOrders.Insert(newPosition, toTransferTreatment);
					}
				}
				else
				{
					// Clears the first real right entry with the new order's sort value, normally
					// its cell beside the current order, before reinserting it.
					for (int i = 0; i < _newOrders.Count; i++)
					{
						if (_newOrders[i].IsStub == false && string.Compare(_newOrders[i].SortValue, toTransferTreatment.SortValue,
								StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							_newOrders[i] = new TransferTreatmentWrapper(_pharmacyTransfer.Id);

							break;
						}
					}

					// A row's sort value is its right order's when the left side is a stub; when
					// no row sorts higher, the new order is appended at the end.
					for (int i = 0; i < _currentOrders.Count; i++)
					{
						if (string.Compare(
								_currentOrders[i].IsStub
										? _newOrders[i].SortValue
										: _currentOrders[i].SortValue, toTransferTreatment.SortValue,
								StringComparison.InvariantCultureIgnoreCase) > 0)
						{
							newPosition = i;
							break;
						}
					}

					if (newPosition == -1)
					{
						newPosition = _currentOrders.Count;
					}

					var newOrderStub = new TransferTreatmentWrapper(_pharmacyTransfer.Id);
					_currentOrders.Insert(newPosition, newOrderStub);
					_newOrders.Insert(newPosition, toTransferTreatment);
				}

				// Tidies the current order's row. If the row above has a stub on the left and a
				// new order with the same sort value on the right, that order moves down beside
				// the current order and the row above is removed; otherwise the right cell becomes
				// a stub. A current order on row 0 is left as is.
				newPosition = _currentOrders.ToList().FindIndex(x => x == fromTransferTreatment);

				if (newPosition != -1)
				{
					if (newPosition > 0)
					{
						if (string.Compare(_newOrders[newPosition - 1].SortValue,
								fromTransferTreatment.SortValue,
								StringComparison.InvariantCultureIgnoreCase) == 0 && _currentOrders[newPosition - 1].IsStub)
						{
							_newOrders[newPosition] = _newOrders[newPosition - 1];

							_currentOrders.RemoveAt(newPosition - 1);
							_newOrders.RemoveAt(newPosition - 1);
						}
						else
						{
							_newOrders[newPosition] = new TransferTreatmentWrapper(_pharmacyTransfer.Id);
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves the right order at toIndex beside the left order at fromIndex. If that right cell
		/// is taken, a row is inserted above first so its order keeps a row, and both indexes
		/// shift. Example: with rows A|X and stub|B, matching A with B gives stub|X and A|B. A
		/// stub-only row emptied by the move is removed.
		/// </summary>
		private void RepositionOrderToMatchIndex(int fromIndex, int toIndex)
		{
			try
			{
				// Raised so row-change handlers stay quiet while the bound lists change.
				_isLoading = true;

				if (!_newOrders[fromIndex].IsStub)
				{
					TransferTreatmentWrapper wrapper = new TransferTreatmentWrapper(_pharmacyTransfer.Id);

					_currentOrders.Insert(fromIndex, wrapper);
					_newOrders.Insert(fromIndex, wrapper);

					_newOrders[fromIndex] = _newOrders[fromIndex + 1];

					if (toIndex > fromIndex)
					{
						toIndex++;
					}

					fromIndex++;
				}

				// When the right cell at fromIndex was a stub, only this step runs: from rows
				// A|stub and stub|B, B moves beside A and the emptied row 1 is removed.
				_newOrders[fromIndex] = _newOrders[toIndex];
				_newOrders[toIndex] = new TransferTreatmentWrapper(_pharmacyTransfer.Id);

				if (_currentOrders[toIndex].IsStub)
				{
					_currentOrders.RemoveAt(toIndex);
					_newOrders.RemoveAt(toIndex);
				}
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Reports whether any record points at a displayed real order whose wrapper carries a
		/// decision, checking left ids against FromTreatmentId and right ids against ToTreatmentId.
		/// </summary>
		private bool ExistOrderTransfers()
		{
			var fromTransferTreatment = _patients.TransferTreatments.FirstOrDefault(
				x => x.FromTreatmentId != null && _currentOrders.FirstOrDefault(y => !y.IsStub &&
					y.TransferTreatment.Id == x.FromTreatmentId && y.Action != PharmacyTransferTreatmentAction.Undefined) != null);

			var toTransferTreatment = _patients.TransferTreatments.FirstOrDefault(
				x => x.ToTreatmentId != null && _newOrders.FirstOrDefault(y => !y.IsStub &&
					y.TransferTreatment.Id == x.ToTreatmentId && y.Action != PharmacyTransferTreatmentAction.Undefined) != null);

			return fromTransferTreatment != null || toTransferTreatment != null;
		}

		/// <summary>
		/// Deletes one record and clears the state of the wrappers it names. The passed wrappers
		/// are used when they hold the record's treatments; otherwise the lists are searched by
		/// treatment GUID, and First throws when that treatment is not displayed.
		/// </summary>
		private void RemoveTreatmentTransfer(TransferTreatmentWrapper fromTransferTreatment,
			TransferTreatmentWrapper toTransferTreatment, PharmacyTransferTreatment transferTreatment)
		{
			_patients.TransferTreatments.Remove(transferTreatment);

			if (transferTreatment.ToTreatmentId != null
					&& toTransferTreatment?.Treatment?.GUID != transferTreatment.ToTreatmentId)
			{
				toTransferTreatment = _newOrders.First(x => x.Treatment?.GUID == transferTreatment.ToTreatmentId);
			}

			if (transferTreatment.FromTreatmentId != null
					&& fromTransferTreatment?.Treatment?.GUID != transferTreatment.FromTreatmentId)
			{
				fromTransferTreatment = _currentOrders.First(x => x.Treatment?.GUID == transferTreatment.FromTreatmentId);
			}

			fromTransferTreatment.IsReconciled = toTransferTreatment.IsReconciled = fromTransferTreatment.IsDiscontinued = toTransferTreatment.IsDiscontinued = false;
			fromTransferTreatment.Action = toTransferTreatment.Action = PharmacyTransferTreatmentAction.Undefined;
		}

		/// <summary>
		/// Marks the resident complete and gives every row pair that has no record, by either side,
		/// a record with an Undefined action and both GUIDs. The button is only enabled when every
		/// wrapper on both sides is reconciled. The check icon in the resident list is updated
		/// afterwards.
		/// </summary>
		private void OnMarkResidentCompleteClick(object sender, EventArgs e)
		{
			var transferPatient = GetOrCreatePatientTransfer(true);

			for (var index = 0; index < _currentOrders.Count; index++)
			{
				var current = _currentOrders[index];
				var next = _newOrders.Count > index ? _newOrders[index] : null;

				var alreadyHasRecord = _patients.TransferTreatments.FirstOrDefault(t =>
						current?.Id == t.FromTreatmentId || next?.Id == t.ToTreatmentId) != null;

				if (alreadyHasRecord)
				{
					continue;
				}

				PharmacyTransferTreatment treatment = _patients.TransferTreatments.Add();
				treatment.PharmacyTransferId = _pharmacyTransfer.Id;
				treatment.Action = PharmacyTransferTreatmentAction.Undefined;
				treatment.FromTreatmentId = current?.Treatment?.GUID;
				treatment.ToTreatmentId = next?.Treatment?.GUID;
			}

			_patients.ApplyEdit();
			_patients.SaveTreatments();
			_patients = _patients.Save();

			var patient = FromPatient;

			UpdatePatientsList(patient.Id, transferPatient);

			ToggleButtons();
		}

		/// <summary>
		/// Finds or adds the mapping record for the selected resident and overwrites its
		/// destination resident and completed flag; nothing is saved here. Both residents must be
		/// selected, since both are dereferenced.
		/// </summary>
		private PharmacyTransferPatient GetOrCreatePatientTransfer(bool isCompleted)
		{
			var fromPatient = FromPatient;
			var toPatient = ToPatient;

			var data = _patients.FirstOrDefault(p => p.FromPatientId == fromPatient.Id) ?? _patients.Add();

			data.FromPatientId = fromPatient.Id;
			data.ToPatientId = toPatient.Id;
			data.IsCompleted = isCompleted;

			return data;
		}

		/// <summary>
		/// Reopens the selected resident. The mapping is removed when no record refers to any
		/// displayed order, which lets ToggleButtons unlock the destination picker again; the
		/// caller saves.
		/// </summary>
		private void UnmarkPatientComplete()
		{
			var fromPatient = FromPatient;
			var toPatient = ToPatient;

			var data = _patients.FirstOrDefault(p => p.FromPatientId == fromPatient.Id);

			if (data != null)
			{
				data.IsCompleted = false;

				var hasTransferTreatments = _patients.TransferTreatments.Any(t =>
						_currentOrders.Any(x => x.Id == t.FromTreatmentId) ||
						_newOrders.Any(x => x.Id == t.ToTreatmentId)
				);

				if (!hasTransferTreatments)
				{
					_patients.Remove(data);
				}

				UpdatePatientsList(fromPatient.Id, data);
			}
		}

		/// <summary>
		/// Same guard as the Comparison handler.
		/// </summary>
		private void OnNewOrderButtonClick(object sender, StateChangedEventArgs args)
		{
			if (_isLoading)
			{
				return;
			}

			_viewState = ViewState.NewOrder;
			UpdateViewState();
		}

		/// <summary>
		/// Moves the left grid to the same row only when the right order is already settled or no
		/// real left order is selected. Otherwise the left selection stays, so a new order on
		/// another row can be paired with it. Example: with a current order at row 2 and a fresh
		/// new order clicked at row 5, Match pairs rows 2 and 5.
		/// </summary>
		private void OnNewOrderChanged(object sender, CurrentRowChangedEventArgs e)
		{
			if (_isLoading)
			{
				return;
			}

			try
			{
				_isLoading = true;

				if (e.CurrentRow != null)
				{
					int index = e.CurrentRow.Index;

					if (index < gridCurrentOrders.RowCount && index >= 0)
					{
						var treatment = _newOrders[index];
						if (treatment.IsDiscontinued || treatment.IsReconciled ||
								treatment.Action == PharmacyTransferTreatmentAction.Keep || FromTreatment == null)
						{
							gridCurrentOrders.Rows[index].IsCurrent = true;
							_trackSelectionIndexForCurrent = index;
						}
					}
				}

				BindDataToTreatmentControls();
				ToggleButtons();
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Cell elements are reused for different rows, so local values left from earlier rows are
		/// cleared first. Unreconciled rows are shown in bold blue, with the bold font made once
		/// from the first such cell's font.
		/// </summary>
		private void OnOrderGridViewCellFormatting(object sender, CellFormattingEventArgs e)
		{
			e.CellElement.ResetValue(LightVisualElement.DrawTextProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(LightVisualElement.ImageProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(LightVisualElement.ImageAlignmentProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(RadItem.ToolTipTextProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
			e.CellElement.ResetValue(VisualElement.FontProperty, ValueResetFlags.Local);

			var data = e.Row.DataBoundItem as TransferTreatmentWrapper;

			if (data.IsReconciled == false)
			{
				e.CellElement.ForeColor = Color.CornflowerBlue;
				e.CellElement.Font = _boldCellFont ?? (_boldCellFont = new Font(e.CellElement.Font, FontStyle.Bold));
			}

			// Stubs get no flag icon, and None means no flag applies.
			if (e.Column.Name == "Flags" && data.IsStub == false)
			{
				e.CellElement.DrawText = false;

				var index = (TreatmentListViewHelper.ImageIndexesEnum)TreatmentListViewHelper.GetImageIndexForTreatment(data.Treatment, _reviewEnabled);
				if (index != TreatmentListViewHelper.ImageIndexesEnum.None)
				{
					e.CellElement.Image = imlMain.Images[(int)index];
				}
			}

			if (e.Column.Name == "Note")
			{
				e.CellElement.DrawText = false;
				e.CellElement.ImageLayout = ImageLayout.Stretch;

				e.CellElement.Padding = new Padding(2);
				e.CellElement.Image = data != null && data.HasNote ? _noteImage : null;
				e.CellElement.ToolTipText = data?.NoteText;
			}

			// Only the left grid has this column, so data is the left wrapper. A stub cell gets
			// the new-order tooltip and a real one the existing-order tooltip.
			if (e.Column.Name == "MatchState")
			{
				e.CellElement.DrawText = false;

				switch (data.Action)
				{
					case PharmacyTransferTreatmentAction.Reconciled:
						e.CellElement.Image = _chevronIcon;
						e.CellElement.ToolTipText = "Order matched. Existing order will DC and new order start at transfer date/time (" +
							_pharmacyTransfer.TransferDateTime?.ToShortDateString() + ")"; break;

					case PharmacyTransferTreatmentAction.Keep:
						if (data.IsStub == false)
						{
							e.CellElement.Image = _doubleChevronIcon;
							e.CellElement.ToolTipText = "Existing Order will continue after the transfer date/time (" +
								_pharmacyTransfer.TransferDateTime?.ToShortDateString() + ")";
							break;
						}

						e.CellElement.Image = _greenTag;
						e.CellElement.ToolTipText = "New Order will start at transfer date/time (" +
							_pharmacyTransfer.TransferDateTime?.ToShortDateString() + ")";
						break;

					case PharmacyTransferTreatmentAction.Discontinue:
						e.CellElement.Image = _dcdSmallIcon;

						if (data.IsStub == false)
						{
							e.CellElement.ToolTipText = "Existing Order will be discontinued at transfer date/time (" +
								_pharmacyTransfer.TransferDateTime?.ToShortDateString() + ")";
						}
						else
						{
							e.CellElement.ToolTipText = "New Order will be discontinued at transfer date/time (" +
								_pharmacyTransfer.TransferDateTime?.ToShortDateString() + ")";
						}
						break;
				}
			}
		}

		/// <summary>
		/// Draws a one-pixel blue line at the left edge of each MatchState cell; it depends on
		/// EnableCustomDrawing, set in the constructor.
		/// </summary>
		private void GridCurrentOrders_CellPaint(object sender, GridViewCellPaintEventArgs e)
		{
			if (e.Cell != null && e.Cell.ColumnInfo.Name == "MatchState")
			{
				e.Graphics.FillRectangle(Brushes.CornflowerBlue, e.Cell.Location.X + 1, e.Cell.Location.Y,
					1, e.Cell.Size.Height);
			}
		}

		/// <summary>
		/// Builds the paired rows by merging current and new orders, both sorted by SortValue, and
		/// consulting the saved records. Equal values with the same record, or none, share a row,
		/// and a kept current order shows on both sides. A new order matched to another current
		/// order waits in excludeToTreatment until that order is reached. Example: current A and C
		/// with new B and C, no records, give A|stub, stub|B, C|C.
		/// </summary>
		private void OnNewOrdersLoaded(object items, Guid? selectedGuid)
		{
			try
			{
				_isLoading = true;

				if (items is TransferTreatmentList list)
				{
					List<TransferTreatmentWrapper> currentOrdersList = _currentOrders.Where(o => !o.IsStub).OrderBy(o => o.SortValue).ToList();
					List<TransferTreatmentInfo> newOrdersList = list.OrderBy(o => o.SortValue).ToList();
					List<TransferTreatmentInfo> excludeToTreatment = new List<TransferTreatmentInfo>();
					List<TransferTreatmentWrapper> currentOrders = new List<TransferTreatmentWrapper>();
					List<TransferTreatmentWrapper> newOrders = new List<TransferTreatmentWrapper>();

					int currentIndex = 0, newIndex = 0;

					while (currentIndex < currentOrdersList.Count || newIndex < newOrdersList.Count)
					{
						// A finished side compares as greater or smaller, so the leftovers of the
						// other side get rows of their own.
						var cmp = currentIndex >= currentOrdersList.Count ? 1 : newIndex >= newOrdersList.Count ? -1 :
							string.Compare(currentOrdersList[currentIndex].SortValue, newOrdersList[newIndex].SortValue,
							StringComparison.InvariantCultureIgnoreCase);

						PharmacyTransferTreatment transferTreatment = null;
						TransferTreatmentWrapper fromTransferTreatment = null;
						TransferTreatmentWrapper toTransferTreatment = null;

						// The current order sorts first, or no new orders remain.
						if (cmp < 0)
						{
							transferTreatment = _patients.TransferTreatments.FirstOrDefault(
									t => currentOrdersList[currentIndex].Id == t.FromTreatmentId);

							if (transferTreatment != null && transferTreatment.Action == PharmacyTransferTreatmentAction.Keep)
							{
								toTransferTreatment = currentOrdersList[currentIndex];
							}
							else
							{
								toTransferTreatment = new TransferTreatmentWrapper(_pharmacyTransfer.Id);

								// A match made across different sort values: the new order is
								// taken from the remaining list, or from the set-aside list if it
								// sorted earlier, and removed so it is not emitted twice.
								if (transferTreatment?.ToTreatmentId != null)
								{
									var newTransferTreatment =
										newOrdersList.FirstOrDefault(x => x.Id == transferTreatment.ToTreatmentId);

									if (newTransferTreatment == null)
									{
										newTransferTreatment =
											excludeToTreatment.FirstOrDefault(x => x.Id == transferTreatment.ToTreatmentId);
									}

									if (newTransferTreatment != null)
									{
										toTransferTreatment = new TransferTreatmentWrapper(newTransferTreatment);

										newOrdersList.Remove(newTransferTreatment);
									}
								}
							}

							fromTransferTreatment = currentOrdersList[currentIndex++];
						}
						else if (cmp == 0)
						{
							transferTreatment = _patients.TransferTreatments.FirstOrDefault(
								t => currentOrdersList[currentIndex].Id == t.FromTreatmentId);

							var newOrderTransferTreatment = _patients.TransferTreatments.FirstOrDefault(
								t => newOrdersList[newIndex].Id == t.ToTreatmentId);

							// Also true when neither order has a record, so unmatched orders with
							// equal values start out paired.
							if (transferTreatment == newOrderTransferTreatment)
							{
								fromTransferTreatment = currentOrdersList[currentIndex++];
								toTransferTreatment = new TransferTreatmentWrapper(newOrdersList[newIndex++]);
							}
							else
							{
								// The new order is free or single-sided, so it gets its own row
								// and only the new index advances; the current order is compared
								// again on the next pass.
								if (newOrderTransferTreatment == null || newOrderTransferTreatment.Action == PharmacyTransferTreatmentAction.Keep
									|| newOrderTransferTreatment.Action == PharmacyTransferTreatmentAction.Discontinue)
								{
									transferTreatment = null;
									fromTransferTreatment = new TransferTreatmentWrapper(_pharmacyTransfer.Id);
									toTransferTreatment = new TransferTreatmentWrapper(newOrdersList[newIndex++]);

									if (newOrderTransferTreatment != null)
									{
										transferTreatment = newOrderTransferTreatment;
									}
								}
								else
								{
									// The new order is matched to a different current order, so it
									// waits in excludeToTreatment; newIndex stays put because the
									// item was removed.
									excludeToTreatment.Add(newOrdersList[newIndex]);
									newOrdersList.RemoveAt(newIndex);

									continue;
								}
							}
						}
						else
						{
							// Only a new order is left at this value.
							transferTreatment = _patients.TransferTreatments.FirstOrDefault(
								t => newOrdersList[newIndex].Id == t.ToTreatmentId);

							if (transferTreatment == null
								|| transferTreatment.Action == PharmacyTransferTreatmentAction.Keep
								|| transferTreatment.Action == PharmacyTransferTreatmentAction.Discontinue)
							{
								fromTransferTreatment = new TransferTreatmentWrapper(_pharmacyTransfer.Id);
								toTransferTreatment = new TransferTreatmentWrapper(newOrdersList[newIndex++]);
							}
							else
							{
								excludeToTreatment.Add(newOrdersList[newIndex]);
								newOrdersList.RemoveAt(newIndex);

								continue;
							}
						}

						if (transferTreatment != null)
						{
							UpdateTransferWrapperByPharmacyTransfer(transferTreatment, fromTransferTreatment, toTransferTreatment);
						}

						currentOrders.Add(fromTransferTreatment);
						newOrders.Add(toTransferTreatment);
					}

					// The final order uses the left description, or the right one for a stub row;
					// OrderBy is stable, so ties keep merge order. Both lists are replaced and
					// rebound, and the right grid scrolls to the top, which the scroll sync passes
					// to the left.
					var orderdList = currentOrders.Zip(newOrders, (first, second) => new { first, second })
						.OrderBy(x => string.IsNullOrWhiteSpace(x.first.Description) ? x.second.Description : x.first.Description).ToList();

					_currentOrders = new BindingList<TransferTreatmentWrapper>(orderdList.Select(x => x.first).ToList());
					_newOrders = new BindingList<TransferTreatmentWrapper>(orderdList.Select(x => x.second).ToList());

					gridCurrentOrders.DataSource = _currentOrders;
					gridNewOrders.DataSource = _newOrders;
					gridNewOrders.TableElement.ScrollToRow(0);
				}

				ToggleButtons();
				BindDataToTreatmentControls();
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Copies a record's reconciled and discontinued flags and its action onto the wrappers of
		/// a row; null sides are skipped.
		/// </summary>
		private static void UpdateTransferWrapperByPharmacyTransfer(PharmacyTransferTreatment transferTreatment,
			TransferTreatmentWrapper left, TransferTreatmentWrapper right)
		{
			if (left != null)
			{
				left.IsReconciled = transferTreatment.IsReconciled;
				left.IsDiscontinued = transferTreatment.IsDiscontinued;
				left.Action = transferTreatment.Action;
			}

			if (right != null)
			{
				right.IsReconciled = transferTreatment.IsReconciled;
				right.IsDiscontinued = transferTreatment.IsDiscontinued;
				right.Action = transferTreatment.Action;
			}
		}

		private void OnNewOrdersPostDataLoaded(Guid? selectedGuid)
		{
		}

		private void OnNewOrdersScrollerUpdated(object sender, EventArgs e)
		{
			UpdateScrollPosition(gridCurrentOrders.TableElement.RowScroller.Scrollbar, gridNewOrders.TableElement.RowScroller.Scrollbar);
		}

		/// <summary>
		/// Choosing a destination resident other than the mapped one discards every record tied to
		/// the displayed orders on both sides, plus the mapping, then saves and clears the check
		/// icon. The chosen resident's orders then load in the background. Clearing the choice
		/// removes stub rows from the left list and unbinds the right grid. Hide Reconciled Rows is
		/// unchecked either way.
		/// </summary>
		private void OnNewPatientSelected(object sender, EventArgs e)
		{
			cbHideReconciledRows.Enabled = cbHideReconciledRows.Checked = false;

			BasePatientInfo fromPatient = FromPatient;
			BasePatientInfo newPatient = riNewPatient.SelectedPatient;

			if (newPatient != null)
			{
				PharmacyTransferPatient data = _patients.FirstOrDefault(p => p.FromPatientId == fromPatient?.Id);
				if (data != null && data.ToPatientId != newPatient.Id)
				{
					foreach (TransferTreatmentWrapper treatment in _currentOrders)
					{
						_patients.TransferTreatments.Remove(
								_patients.TransferTreatments.FirstOrDefault(t => t.FromTreatmentId == treatment.Id)
						);
					}

					foreach (TransferTreatmentWrapper treatment in _newOrders)
					{
						_patients.TransferTreatments.Remove(
								_patients.TransferTreatments.FirstOrDefault(t => t.ToTreatmentId == treatment.Id)
						);
					}

					_patients.Remove(data);
					_patients.ApplyEdit();
					_patients = _patients.Save();
					_patients.SaveTreatments();

					UpdatePatientsList(data.FromPatientId, null);
				}

				_newOrdersLoader.ReloadData(new BaseListViewFilter<TableLayoutPanel>
				{
					Control = tlpContent,
					LoadData = () => TransferTreatmentList.Get(_pharmacyTransfer.Id, newPatient.Id, _alc.ReviewEnabled)
				});

				ToggleButtons();
			}
			else
			{
				var emptyOrders = _currentOrders.Where(t => t.IsStub).ToList();

				if (emptyOrders.Any())
				{
					foreach (TransferTreatmentWrapper order in emptyOrders)
					{
						_currentOrders.Remove(order);
					}
				}

				gridNewOrders.DataSource = null;
			}
		}

		/// <summary>
		/// Leaving a row risks unsaved editor changes only in a single-order view, and the prompt
		/// can cancel the row change. When the prompt was shown and the change goes ahead, the
		/// destination row becomes the tracked click index for its grid.
		/// </summary>
		private void OnOrderRowChanging(object sender, CurrentRowChangingEventArgs e)
		{
			TransferTreatmentInfo transferTreatment = null;

			switch (_viewState)
			{
				case ViewState.CurrentOrder:
					transferTreatment = FromTreatment?.TransferTreatment;
					break;

				case ViewState.NewOrder:
					transferTreatment = ToTreatment?.TransferTreatment;
					break;
			}

			if (transferTreatment != null)
			{
				PromtForUnsavingChangesInOrder(transferTreatment, out var cancel, out var msgWasShown);

				if (!cancel && msgWasShown)
				{
					if (sender == gridCurrentOrders)
					{
						_trackSelectionIndexForCurrent = e.NewRow?.Index ?? -1;
					}
					else
					{
						_trackSelectionIndexForNew = e.NewRow?.Index ?? -1;
					}
				}

				e.Cancel = cancel;
			}
			else
			{
				e.Cancel |= e.Cancel;
			}
		}

		/// <summary>
		/// Every header click flips the order, whichever column is clicked: after ascending by
		/// name, a click on Room sorts rooms descending.
		/// </summary>
		private void OnPatientColumnClick(object sender, ColumnClickEventArgs e)
		{
			lvPatients.Sorting = lvPatients.Sorting == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			lvPatients.ListViewItemSorter = new PatientListSorter(e.Column, lvPatients.Sorting);
			lvPatients.Sort();
		}

		/// <summary>
		/// Compares list items by the clicked column: names ordinally, rooms by their
		/// GetRoomSortString form, and other columns ordinally; descending order multiplies the
		/// result by -1.
		/// </summary>
		private sealed class PatientListSorter : IComparer
		{
			private readonly int _colIdx;
			private readonly SortOrder _sortOrder;

			public PatientListSorter(int colIdx, SortOrder sortOrder)
			{
				_colIdx = colIdx;
				_sortOrder = sortOrder;
			}

			public int Compare(object x, object y)
			{
				ListViewItem xItem = (ListViewItem)x;
				ListViewItem yItem = (ListViewItem)y;

				string xText = xItem.SubItems[_colIdx].Text;
				string yText = yItem.SubItems[_colIdx].Text;

				if (_colIdx == 0)
				{
					return string.Compare(xText, yText, StringComparison.Ordinal) * (_sortOrder == SortOrder.Ascending ? 1 : -1);
				}

				if (_colIdx == 1)
				{
					return string.Compare(Patient.GetRoomSortString(xText), Patient.GetRoomSortString(yText), StringComparison.Ordinal)
							* (_sortOrder == SortOrder.Ascending ? 1 : -1);
				}

				return string.Compare(xText, yText, StringComparison.Ordinal) * (_sortOrder == SortOrder.Ascending ? 1 : -1);
			}
		}

		/// <summary>
		/// Payloads of another type are ignored; otherwise the whole transfer state is replaced and
		/// the list rebuilt.
		/// </summary>
		private void OnPatientsLoaded(object items, Guid? selectedGuid)
		{
			if (items is PharmacyTransferPatients transferPatients)
			{
				_patients = transferPatients;

				FillPatientList();
				ToggleButtons();
			}
		}

		/// <summary>
		/// Rebuilds the filter from the selected items and reloads residents from the data source
		/// rather than refiltering the shown list.
		/// </summary>
		private void OnSelectedCartsChanged(object sender, EventArgs e)
		{
			_selectedCarts.Clear();

			_selectedCarts.AddRange(cddlCarts.Items.Where(item => item.Selected).Select(item => (Guid)item.Value));

			ReloadPatientsList();
		}

		/// <summary>
		/// ListView raises SelectedIndexChanged with nothing selected while the selection moves
		/// between items, so a null resident returns early. Otherwise the resident is remembered
		/// for reselection and shown on the left, current orders load synchronously, and the
		/// destination picker is bound.
		/// </summary>
		private void OnSelectPatient(object sender, EventArgs e)
		{
			BasePatientInfo patient = FromPatient;

			cbHideReconciledRows.Enabled = cbHideReconciledRows.Checked = false;

			if (patient == null)
			{
				return;
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				_selectedPatientId = patient.Id;

				riCurrentPatient.BindData(patient, null, null, null);

				// We need to load Current Orders synchronously to avoid a delay when showing Comparison window that
				// uses a callback handler to open New Orders list BEFORE Current Orders are actually read and bound.
				_currentOrdersLoader.RunSynchronous = true;
				_currentOrdersLoader.ReloadData(new BaseListViewFilter<TableLayoutPanel>
				{
					Control = tlpContent,
					LoadData = () => TransferTreatmentList.Get(_pharmacyTransfer.Id, _selectedPatientId, _alc.ReviewEnabled),
					SelectedItem = _selectedPatientId,
				});

				AutoSelectNewResident(_selectedPatientId);
			}
			catch (Exception exc)
			{
				ExceptionDialog.DisplayException(exc, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the facility report with the current facility's id and this transfer's id as
		/// parameters; a missing report produces a message instead.
		/// </summary>
		private void OnShowTransferReconciliationReportClick(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				var report = DataCache.GetReportByName(ReportList.ReportScope.Facility, "TRANSFERRECONCILIATION");
				if (report != null)
				{
					var reportParameters = new Dictionary<string, string>()
					{
						{ "ALCID", EnvironmentInfo.CurrentFacility.OrganizationId.ToString() },
						{ "PHARMACYTRANSFERID", _pharmacyTransfer.Id.ToString() }
					};

					var viewer = new ReportViewer(report.Path, report.Title, reportParameters, EnvironmentInfo.ReportSettings, report.InInstanceFolder);
					viewer.Show(ParentForm);
				}
				else
				{
					MessageBoxOK.ShowMessageBox("Invalid Report", "Transfer Reconciliation Report not found.", ParentForm);
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private enum ViewState
		{
			Comparison,
			CurrentOrder,
			NewOrder
		}

		/// <summary>
		/// The editor row has an absolute height, so it follows the editor's size while visible;
		/// UpdateViewState sets it to 0 when hidden.
		/// </summary>
		private void OnTreatmentEditControlResize(object sender, EventArgs e)
		{
			if (teOrder.Visible)
			{
				int row = tlpContent.GetRow(teOrder);
				tlpContent.RowStyles[row].Height = teOrder.Height;
			}
		}

		/// <summary>
		/// Copies the saved treatment into the wrapper on the side being edited; the comparison
		/// panel is refreshed in every view.
		/// </summary>
		private void OnTreatmentSaved(object sender, EventArgs e)
		{
			if (_viewState != ViewState.Comparison)
			{
				UpdateTreatmentInfo(_viewState == ViewState.CurrentOrder);
			}

			tiComparison.RefreshView();
		}

		/// <summary>
		/// The side is chosen by comparing the reviewed treatment with the left order's
		/// TransferTreatment id; any other treatment is taken as a right-hand order.
		/// </summary>
		private void OnTreatmentReviewChanged(Treatment treatment)
		{
			var currentOrders = FromTreatment?.TransferTreatment?.Id == treatment.GUID;

			UpdateTreatmentInfo(currentOrders);

			tiComparison.RefreshView();
		}

		private void OnViewStateChanging(object sender, StateChangingEventArgs args)
		{
			CheckAbilityToToggleState(out var cancel);
			args.Cancel = cancel;
		}

		/// <summary>
		/// Prompts only when the editor holds this very order and has unsaved edits. Yes saves, and
		/// still cancels if the editor stays dirty after Save; No discards the edits; Cancel
		/// cancels. msgWasShown tells callers a dialog appeared, and null or stub orders pass
		/// without a prompt.
		/// </summary>
		private void PromtForUnsavingChangesInOrder(TransferTreatmentInfo orderInfo, out bool cancel, out bool msgWasShown)
		{
			cancel = false;
			msgWasShown = false;

			if (orderInfo == null || orderInfo.IsStub)
			{
				return;
			}

			var treatment = orderInfo.Treatment.GetItem();

			if (Equals(teOrder.Treatment, orderInfo.Treatment.GetItem()) && teOrder.IsDirty)
			{
				var message = "You have unsaved changes for the following Order:" + Environment.NewLine +
							  Environment.NewLine + treatment.Description + Environment.NewLine +
							  Environment.NewLine + "Save them now?";


				var messageBoxResult = MessageBoxYesNoCancel.ShowMessageBox("Unsaved Changes", message, ParentForm);
				msgWasShown = true;

				if (messageBoxResult == DialogResult.Cancel)
				{
					cancel = true;
				}
				else if (messageBoxResult == DialogResult.Yes)
				{
					teOrder.Save();

					cancel = teOrder.IsDirty;
				}
				else
				{
					teOrder.CancelChanges();
				}
			}
		}

		/// <summary>
		/// Starts a background load of the transfer's residents for its facility and staging
		/// facility, so StagingFacilityId must have a value. The wait cursor covers only the start
		/// of the load, and OnPatientsLoaded receives the result.
		/// </summary>
		private void ReloadPatientsList()
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				_patientsLoader.ReloadData(new BaseListViewFilter<ListView>
				{
					Control = lvPatients,
					LoadData = () => PharmacyTransferPatients.Get(_pharmacyTransfer.Id, _pharmacyTransfer.FacilityId,
							_pharmacyTransfer.StagingFacilityId.Value)
				});
			}
			catch (Exception exc)
			{
				ExceptionDialog.DisplayException(exc, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Makes every row visible in both grids; current-row state is left as is.
		/// </summary>
		private void ShowAllRows()
		{
			for (var i = 0; i < gridCurrentOrders.RowCount; i++)
			{
				var currentRow = gridCurrentOrders.Rows[i];

				currentRow.IsVisible = true;

				if (gridNewOrders.RowCount <= i)
				{
					continue;
				}

				var newRow = gridNewOrders.Rows[i];

				newRow.IsVisible = true;
			}
		}

		/// <summary>
		/// Recomputes every action state from the selection. Example: with row 2 showing A|stub and
		/// current in both grids, there is one real order on a shared row, so Keep and Discontinue
		/// are enabled and Match is not.
		/// </summary>
		private void ToggleButtons()
		{
			var fromPatient = FromPatient;
			var toPatient = ToPatient;
			var fromTreatment = FromTreatment;
			var toTreatment = ToTreatment;

			var isLoaded = fromPatient != null && toPatient != null;

			var data = fromPatient != null ? _patients.FirstOrDefault(p => p.FromPatientId == fromPatient.Id) : null;

			PharmacyTransferTreatment transferTreatment = GetSelectedTransferTreatment(true) ??
					GetSelectedTransferTreatment(false);


			var hasUnreconciledTreatments = _currentOrders.Any(r => r.IsReconciled == false) ||
					_newOrders.Any(r => r.IsReconciled == false);

			// Complete needs both residents, no unreconciled wrapper on either side, and a
			// resident not already completed.
			btnMarkResidentComplete.Enabled = isLoaded && !hasUnreconciledTreatments && !(data != null && data.IsCompleted);

			// The destination picker locks once a mapping record exists.
			riNewPatient.Enabled = data == null;

			// True when both grids have their current row at the same index, or when neither has
			// one (-1 on both).
			var bothOrdersSelected = (gridCurrentOrders.Rows.FirstOrDefault(x => x.IsCurrent)?.Index ?? -1) ==
					(gridNewOrders.Rows.FirstOrDefault(x => x.IsCurrent)?.Index ?? -1);

			var isReconciled = transferTreatment?.IsReconciled ?? false;

			// Enabled to match two unreconciled orders, or to undo a settled record when both
			// grids sit on the same row.
			btnMarkReconciled.Enabled = fromTreatment != null && toTreatment != null && !isReconciled || bothOrdersSelected && isReconciled;

			if (transferTreatment?.IsReconciled == true)
			{
				btnMarkReconciled.Text = "Undo Match";
			}
			else if (_pharmacyTransfer.ApproveMatchedOrders)
			{
				btnMarkReconciled.Text = "Approve && Match";
			}
			else
			{
				btnMarkReconciled.Text = "Match";
			}

			var usingSingleOrder = fromTreatment != null && toTreatment == null || fromTreatment == null && toTreatment != null;
			btnKeepOrder.Enabled = isLoaded && usingSingleOrder && bothOrdersSelected && !isReconciled;
			btnDiscontinue.Enabled = isLoaded && usingSingleOrder && bothOrdersSelected && !isReconciled;

			// A kept current order is the same wrapper on both sides, so the New Order view is
			// disabled for it.
			btnCurrentOrder.Enabled = FromTreatment?.IsStub == false;
			var sameTreatment = toTreatment == fromTreatment;
			btnNewOrder.Enabled = ToTreatment?.IsStub == false && !sameTreatment;

			tlpActions.Enabled = tlpViewSwitcherLayout.Enabled = tiComparison.Enabled = teOrder.Enabled = isLoaded;

			cbHideReconciledRows.Enabled = gridCurrentOrders.RowCount > 0 && gridNewOrders.RowCount > 0;

			// If the view on display has lost its order, fall back to Comparison.
			if (btnCurrentOrder.IsChecked && !btnCurrentOrder.Enabled || btnNewOrder.IsChecked && !btnNewOrder.Enabled)
			{
				_viewState = ViewState.Comparison;
				UpdateViewState();
			}
		}

		/// <summary>
		/// Updates the check icon of one list item, and a null record clears it; Refresh repaints
		/// the owner-drawn list.
		/// </summary>
		private void UpdatePatientsList(Guid fromPatientId, PharmacyTransferPatient fromPatient)
		{
			foreach (ListViewItem patientItem in lvPatients.Items)
			{
				if (((BasePatientInfo)patientItem.Tag).Id == fromPatientId)
				{
					var imageIndex = GetPatientImageIndex(fromPatient);

					if (imageIndex != patientItem.ImageIndex)
					{
						patientItem.ImageIndex = imageIndex;
						lvPatients.Refresh();
					}

					break;
				}
			}
		}

		/// <summary>
		/// Copies the provider's value only when it lies within the accepter's range, so a value of
		/// 120 against a maximum of 100 is skipped. The flag stops the other grid's handler from
		/// copying the value back.
		/// </summary>
		private void UpdateScrollPosition(RadScrollBarElement scrollAccepter, RadScrollBarElement scrollProvider)
		{
			if (_isSyncingScroll)
			{
				return;
			}

			try
			{
				_isSyncingScroll = true;

				if (scrollAccepter.Minimum <= scrollProvider.Value && scrollAccepter.Maximum >= scrollProvider.Value)
				{
					scrollAccepter.Value = scrollProvider.Value;
				}
			}
			finally
			{
				_isSyncingScroll = false;
			}
		}

		/// <summary>
		/// Refreshes the matching wrapper with the saved treatment; First throws if that treatment
		/// is not in the chosen list.
		/// </summary>
		private void UpdateTreatmentInfo(bool currentOrders)
		{
			var savedTreatment = teOrder.Treatment;

			(currentOrders ? _currentOrders : _newOrders).First(t => t.Id == savedTreatment.GUID)
					.UpdateTreatment(savedTreatment);
		}

		/// <summary>
		/// _isLoading is raised so the toggle events fired by setting ToggleState neither re-enter
		/// this method nor prompt. Hidden panels get a row height of 0 and visible ones their own
		/// height, then the shown panel is rebound.
		/// </summary>
		private void UpdateViewState()
		{
			_isLoading = true;

			try
			{
				Cursor = Cursors.WaitCursor;

				tlpContent.SuspendLayout();

				btnComparison.ToggleState = _viewState == ViewState.Comparison ? ToggleState.On : ToggleState.Off;
				btnCurrentOrder.ToggleState = _viewState == ViewState.CurrentOrder ? ToggleState.On : ToggleState.Off;
				btnNewOrder.ToggleState = _viewState == ViewState.NewOrder ? ToggleState.On : ToggleState.Off;

				tiComparison.Visible = _viewState == ViewState.Comparison;
				teOrder.Visible = _viewState == ViewState.CurrentOrder || _viewState == ViewState.NewOrder;

				int row = tlpContent.GetRow(tiComparison);
				tlpContent.RowStyles[row].Height = tiComparison.Visible ? tiComparison.Height : 0;

				row = tlpContent.GetRow(teOrder);
				tlpContent.RowStyles[row].Height = teOrder.Visible ? teOrder.Height : 0;

				BindDataToTreatmentControls();
			}
			finally
			{
				_isLoading = false;

				tlpContent.ResumeLayout();

				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Besides the designer container, frees the bold cell font created lazily during
		/// formatting.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			if (disposing)
			{
				_boldCellFont?.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: tlpContent has two 50% columns for the current and new sides plus a
		/// 140-pixel action column. Its rows hold the title, the resident panels, the grid titles,
		/// the grids filling spare height, the view switcher, the comparison panel and the editor.
		/// The left grid hides its vertical scrollbar and follows the right one. Control event
		/// handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var tableViewDefinition1 = new TableViewDefinition();
			var tableViewDefinition2 = new TableViewDefinition();
			lblPharmacyTransferReconciliation = new RadLabel();
			lblTransferDate = new RadLabel();
			btnTransferReconciliation = new RadButton();
			pnlTop = new Panel();
			scMain = new SplitContainer();
			pnlContent = new Panel();
			lvPatients = new ListView();
			chName = new ColumnHeader();
			chRoom = new ColumnHeader();
			ilPatients = new ImageList(components);
			pnlBottom = new Panel();
			pnlFiltration = new Panel();
			cddlCarts = new CustomDropDownList();
			lblCarts = new Label();
			tlpContent = new TableLayoutPanel();
			tlpViewSwitcherLayout = new TableLayoutPanel();
			btnComparison = new RadToggleButton();
			btnCurrentOrder = new RadToggleButton();
			btnNewOrder = new RadToggleButton();
			teOrder = new TreatmentEditControl();
			tiComparison = new TreatmentsInformation();
			lblResidentConfirmation = new Label();
			gridCurrentOrders = new RadGridView();
			gridNewOrders = new RadGridView();
			lblNewOrders = new Label();
			lblCurrentOrders = new Label();
			riCurrentPatient = new PatientInformation();
			btnMarkResidentComplete = new RadButton();
			riNewPatient = new PatientInformation();
			cbHideReconciledRows = new RadCheckBox();
			tlpActions = new TableLayoutPanel();
			btnMarkReconciled = new RadButton();
			btnKeepOrder = new RadButton();
			btnDiscontinue = new RadButton();
			imlMain = new ImageList(components);
			chkApproveMatchedOrders = new RadCheckBox();
			((ISupportInitialize)lblPharmacyTransferReconciliation).BeginInit();
			((ISupportInitialize)lblTransferDate).BeginInit();
			((ISupportInitialize)btnTransferReconciliation).BeginInit();
			pnlTop.SuspendLayout();
			((ISupportInitialize)scMain).BeginInit();
			scMain.Panel1.SuspendLayout();
			scMain.Panel2.SuspendLayout();
			scMain.SuspendLayout();
			pnlContent.SuspendLayout();
			pnlBottom.SuspendLayout();
			pnlFiltration.SuspendLayout();
			((ISupportInitialize)cddlCarts).BeginInit();
			tlpContent.SuspendLayout();
			tlpViewSwitcherLayout.SuspendLayout();
			((ISupportInitialize)btnComparison).BeginInit();
			((ISupportInitialize)btnCurrentOrder).BeginInit();
			((ISupportInitialize)btnNewOrder).BeginInit();
			((ISupportInitialize)gridCurrentOrders).BeginInit();
			((ISupportInitialize)gridCurrentOrders.MasterTemplate).BeginInit();
			((ISupportInitialize)gridNewOrders).BeginInit();
			((ISupportInitialize)gridNewOrders.MasterTemplate).BeginInit();
			((ISupportInitialize)btnMarkResidentComplete).BeginInit();
			((ISupportInitialize)cbHideReconciledRows).BeginInit();
			tlpActions.SuspendLayout();
			((ISupportInitialize)btnMarkReconciled).BeginInit();
			((ISupportInitialize)btnKeepOrder).BeginInit();
			((ISupportInitialize)btnDiscontinue).BeginInit();
			SuspendLayout();
			// lblPharmacyTransferReconciliation
			lblPharmacyTransferReconciliation.BackColor = Color.Transparent;
			lblPharmacyTransferReconciliation.Dock = DockStyle.Left;
			lblPharmacyTransferReconciliation.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
			lblPharmacyTransferReconciliation.Location = new Point(0, 0);
			lblPharmacyTransferReconciliation.Name = "lblPharmacyTransferReconciliation";
			lblPharmacyTransferReconciliation.RootElement.ControlBounds = new Rectangle(0, 0, 100, 18);
			lblPharmacyTransferReconciliation.Size = new Size(267, 27);
			lblPharmacyTransferReconciliation.TabIndex = 0;
			lblPharmacyTransferReconciliation.Text = "Pharmacy Transfer Reconciliation";
			// lblTransferDate
			lblTransferDate.BackColor = Color.Transparent;
			lblTransferDate.Dock = DockStyle.Right;
			lblTransferDate.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
			lblTransferDate.Location = new Point(791, 0);
			lblTransferDate.Name = "lblTransferDate";
			lblTransferDate.RootElement.ControlBounds = new Rectangle(791, 0, 100, 18);
			lblTransferDate.Size = new Size(264, 27);
			lblTransferDate.TabIndex = 1;
			lblTransferDate.Text = "Transfer Date: November 1, 2018 MOUNTAIN";
			// btnTransferReconciliation
			btnTransferReconciliation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnTransferReconciliation.ForeColor = Color.Black;
			btnTransferReconciliation.Location = new Point(46, 9);
			btnTransferReconciliation.Margin = new Padding(4);
			btnTransferReconciliation.Name = "btnTransferReconciliation";
			btnTransferReconciliation.Size = new Size(156, 22);
			btnTransferReconciliation.TabIndex = 0;
			btnTransferReconciliation.Text = "Transfer Reconciliation";
			btnTransferReconciliation.Click += OnShowTransferReconciliationReportClick;
			// pnlTop
			pnlTop.BackColor = Color.Transparent;
			pnlTop.Controls.Add(lblPharmacyTransferReconciliation);
			pnlTop.Controls.Add(lblTransferDate);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Size = new Size(1055, 27);
			pnlTop.TabIndex = 0;
			// scMain
			scMain.BackColor = Color.Transparent;
			scMain.Dock = DockStyle.Fill;
			scMain.FixedPanel = FixedPanel.Panel1;
			scMain.Location = new Point(0, 27);
			scMain.Name = "scMain";
			// scMain.Panel1
			scMain.Panel1.Controls.Add(pnlContent);
			scMain.Panel1.Controls.Add(pnlBottom);
			scMain.Panel1.Controls.Add(pnlFiltration);
			scMain.Panel1.Padding = new Padding(4, 0, 4, 0);
			// scMain.Panel2
			scMain.Panel2.Controls.Add(tlpContent);
			scMain.Size = new Size(1055, 576);
			scMain.SplitterDistance = 214;
			scMain.TabIndex = 1;
			// pnlContent
			pnlContent.Controls.Add(lvPatients);
			pnlContent.Dock = DockStyle.Fill;
			pnlContent.Location = new Point(4, 34);
			pnlContent.Name = "pnlContent";
			pnlContent.Size = new Size(206, 507);
			pnlContent.TabIndex = 4;
			// lvPatients
			lvPatients.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvPatients.BorderStyle = BorderStyle.FixedSingle;
			lvPatients.Columns.AddRange(new[] { chName, chRoom });
			lvPatients.FullRowSelect = true;
			lvPatients.HideSelection = false;
			lvPatients.LabelWrap = false;
			lvPatients.Location = new Point(0, 0);
			lvPatients.Margin = new Padding(4);
			lvPatients.MultiSelect = false;
			lvPatients.Name = "lvPatients";
			lvPatients.OwnerDraw = true;
			lvPatients.Size = new Size(206, 507);
			lvPatients.SmallImageList = ilPatients;
			lvPatients.Sorting = SortOrder.Ascending;
			lvPatients.TabIndex = 1;
			lvPatients.UseCompatibleStateImageBehavior = false;
			lvPatients.View = View.Details;
			lvPatients.ColumnClick += OnPatientColumnClick;
			lvPatients.DrawColumnHeader += OnDrawColumnHeader;
			lvPatients.DrawItem += OnDrawItem;
			lvPatients.SelectedIndexChanged += OnSelectPatient;
			// chName
			chName.Text = "Name";
			chName.Width = 139;
			// chRoom
			chRoom.Text = "Room";
			chRoom.TextAlign = HorizontalAlignment.Center;
			chRoom.Width = 50;
			// ilPatients
			ilPatients.ColorDepth = ColorDepth.Depth24Bit;
			ilPatients.ImageSize = new Size(16, 16);
			ilPatients.TransparentColor = Color.Transparent;
			// pnlBottom
			pnlBottom.Controls.Add(btnTransferReconciliation);
			pnlBottom.Dock = DockStyle.Bottom;
			pnlBottom.Location = new Point(4, 541);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.Size = new Size(206, 35);
			pnlBottom.TabIndex = 3;
			// pnlFiltration
			pnlFiltration.BackColor = Color.FromArgb(219, 235, 255);
			pnlFiltration.Controls.Add(chkApproveMatchedOrders);
			pnlFiltration.Controls.Add(cddlCarts);
			pnlFiltration.Controls.Add(lblCarts);
			pnlFiltration.Dock = DockStyle.Top;
			pnlFiltration.Location = new Point(4, 0);
			pnlFiltration.Margin = new Padding(4);
			pnlFiltration.Name = "pnlFiltration";
			pnlFiltration.Size = new Size(206, 54);
			pnlFiltration.TabIndex = 2;
			// chkApproveMatchedOrders
			chkApproveMatchedOrders.Dock = DockStyle.Fill;
			chkApproveMatchedOrders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			chkApproveMatchedOrders.Location = new Point(6, 6);
			chkApproveMatchedOrders.Name = "cbApproveMatchedOrders";
			chkApproveMatchedOrders.Size = new Size(135, 18);
			chkApproveMatchedOrders.TabIndex = 2;
			chkApproveMatchedOrders.Text = "Approve Matched Orders";
			chkApproveMatchedOrders.TextWrap = true;
			chkApproveMatchedOrders.ToggleStateChanged += OnApproveMatchedOrders;
			// cddlCarts
			cddlCarts.AllSelectionText = "All Carts";
			cddlCarts.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cddlCarts.Location = new Point(54, 28);
			cddlCarts.Name = "cddlCarts";
			cddlCarts.Size = new Size(149, 21);
			cddlCarts.TabIndex = 2;
			cddlCarts.SelectedItemsChanged += OnSelectedCartsChanged;
			// lblCarts
			lblCarts.AutoSize = true;
			lblCarts.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			lblCarts.Location = new Point(3, 30);
			lblCarts.Name = "lblCarts";
			lblCarts.Size = new Size(34, 13);
			lblCarts.TabIndex = 2;
			lblCarts.Text = "Carts:";
			lblCarts.TextAlign = ContentAlignment.BottomLeft;
			// tlpContent
			tlpContent.ColumnCount = 3;
			tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
			tlpContent.Controls.Add(tlpViewSwitcherLayout, 0, 4);
			tlpContent.Controls.Add(teOrder, 0, 6);
			tlpContent.Controls.Add(tiComparison, 0, 5);
			tlpContent.Controls.Add(lblResidentConfirmation, 0, 0);
			tlpContent.Controls.Add(gridCurrentOrders, 0, 3);
			tlpContent.Controls.Add(gridNewOrders, 1, 3);
			tlpContent.Controls.Add(lblNewOrders, 0, 2);
			tlpContent.Controls.Add(lblCurrentOrders, 0, 2);
			tlpContent.Controls.Add(riCurrentPatient, 0, 1);
			tlpContent.Controls.Add(btnMarkResidentComplete, 2, 1);
			tlpContent.Controls.Add(riNewPatient, 1, 1);
			tlpContent.Controls.Add(cbHideReconciledRows, 2, 2);
			tlpContent.Controls.Add(tlpActions, 2, 4);
			tlpContent.Dock = DockStyle.Fill;
			tlpContent.Location = new Point(0, 0);
			tlpContent.Name = "tlpContent";
			tlpContent.RowCount = 7;
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
			tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 200F));
			tlpContent.Size = new Size(837, 576);
			tlpContent.TabIndex = 2;
			// tlpViewSwitcherLayout
			tlpViewSwitcherLayout.ColumnCount = 4;
			tlpContent.SetColumnSpan(tlpViewSwitcherLayout, 2);
			tlpViewSwitcherLayout.ColumnStyles.Add(new ColumnStyle());
			tlpViewSwitcherLayout.ColumnStyles.Add(new ColumnStyle());
			tlpViewSwitcherLayout.ColumnStyles.Add(new ColumnStyle());
			tlpViewSwitcherLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlpViewSwitcherLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			tlpViewSwitcherLayout.Controls.Add(btnComparison, 0, 0);
			tlpViewSwitcherLayout.Controls.Add(btnCurrentOrder, 1, 0);
			tlpViewSwitcherLayout.Controls.Add(btnNewOrder, 2, 0);
			tlpViewSwitcherLayout.Dock = DockStyle.Fill;
			tlpViewSwitcherLayout.Location = new Point(0, 196);
			tlpViewSwitcherLayout.Margin = new Padding(0);
			tlpViewSwitcherLayout.Name = "tlpViewSwitcherLayout";
			tlpViewSwitcherLayout.RowCount = 1;
			tlpViewSwitcherLayout.RowStyles.Add(new RowStyle());
			tlpViewSwitcherLayout.Size = new Size(696, 30);
			tlpViewSwitcherLayout.TabIndex = 13;
			// btnComparison
			btnComparison.Location = new Point(2, 4);
			btnComparison.Margin = new Padding(2, 4, 1, 4);
			btnComparison.Name = "btnComparison";
			btnComparison.Size = new Size(127, 22);
			btnComparison.TabIndex = 1;
			btnComparison.Text = "Comparison";
			btnComparison.ToggleStateChanging += OnViewStateChanging;
			btnComparison.ToggleStateChanged += OnComparisionButtonClick;
			// btnCurrentOrder
			btnCurrentOrder.Location = new Point(131, 4);
			btnCurrentOrder.Margin = new Padding(1, 4, 1, 4);
			btnCurrentOrder.Name = "btnCurrentOrder";
			btnCurrentOrder.Size = new Size(127, 22);
			btnCurrentOrder.TabIndex = 2;
			btnCurrentOrder.Text = "Current Order";
			btnCurrentOrder.ToggleStateChanging += OnViewStateChanging;
			btnCurrentOrder.ToggleStateChanged += OnCurrentOrderButtonClick;
			// btnNewOrder
			btnNewOrder.Location = new Point(260, 4);
			btnNewOrder.Margin = new Padding(1, 4, 1, 4);
			btnNewOrder.Name = "btnNewOrder";
			btnNewOrder.Size = new Size(127, 22);
			btnNewOrder.TabIndex = 3;
			btnNewOrder.Text = "New Order";
			btnNewOrder.ToggleStateChanging += OnViewStateChanging;
			btnNewOrder.ToggleStateChanged += OnNewOrderButtonClick;
			// teOrder
			teOrder.AutoHeight = true;
			teOrder.AutoScroll = true;
			teOrder.AutoSize = true;
			teOrder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			teOrder.CardGuid = new Guid("00000000-0000-0000-0000-000000000000");
			tlpContent.SetColumnSpan(teOrder, 2);
			teOrder.DefaultType = DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum.MedicationTreatment;
			teOrder.Dock = DockStyle.Fill;
			teOrder.Location = new Point(0, 376);
			teOrder.Margin = new Padding(0);
			teOrder.MinimumSize = new Size(133, 374);
			teOrder.Name = "teOrder";
			teOrder.PatientName = null;
			teOrder.PromptForSave = true;
			teOrder.RaiseDataChangedEvents = false;
			teOrder.SaveEnabled = false;
			teOrder.SelectedALC = null;
			teOrder.ShownAtOrdersScreen = true;
			teOrder.Size = new Size(696, 374);
			teOrder.SourceServer = null;
			teOrder.TabIndex = 12;
			teOrder.Treatment = null;
			teOrder.TreatmentSaved += OnTreatmentSaved;
			teOrder.TreatmentReviewChanged += OnTreatmentReviewChanged;
			teOrder.Resize += OnTreatmentEditControlResize;
			// tiComparison
			tlpContent.SetColumnSpan(tiComparison, 2);
			tiComparison.Dock = DockStyle.Fill;
			tiComparison.Location = new Point(0, 226);
			tiComparison.Margin = new Padding(0);
			tiComparison.MinimumSize = new Size(0, 200);
			tiComparison.Name = "tiComparison";
			tiComparison.Size = new Size(696, 200);
			tiComparison.TabIndex = 1;
			tiComparison.SwitchToCurrentOrder += TiComparison_SwitchToCurrentOrder;
			tiComparison.SwitchToNewOrder += TiComparison_SwitchToNewOrder;
			tiComparison.ApproveCurrentOrder += TiComparison_ApproveCurrentOrder;
			tiComparison.RejectCurrentOrder += TiComparison_RejectCurrentOrder;
			tiComparison.ApproveNewOrder += TiComparison_ApproveNewOrder;
			tiComparison.RejectNewOrder += TiComparison_RejectNewOrder;
			// lblResidentConfirmation
			lblResidentConfirmation.AutoSize = true;
			tlpContent.SetColumnSpan(lblResidentConfirmation, 3);
			lblResidentConfirmation.Dock = DockStyle.Fill;
			lblResidentConfirmation.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			lblResidentConfirmation.Location = new Point(3, 0);
			lblResidentConfirmation.Name = "lblResidentConfirmation";
			lblResidentConfirmation.Size = new Size(831, 20);
			lblResidentConfirmation.TabIndex = 10;
			lblResidentConfirmation.Text = "Resident Confirmation:";
			lblResidentConfirmation.TextAlign = ContentAlignment.BottomLeft;
			// gridCurrentOrders
			gridCurrentOrders.Dock = DockStyle.Fill;
			gridCurrentOrders.Location = new Point(3, 86);
			gridCurrentOrders.Margin = new Padding(3, 2, 0, 2);
			gridCurrentOrders.MasterTemplate.AllowAddNewRow = false;
			gridCurrentOrders.MasterTemplate.AllowCellContextMenu = false;
			gridCurrentOrders.MasterTemplate.AllowColumnChooser = false;
			gridCurrentOrders.MasterTemplate.AllowColumnHeaderContextMenu = false;
			gridCurrentOrders.MasterTemplate.AllowColumnReorder = false;
			gridCurrentOrders.MasterTemplate.AllowDeleteRow = false;
			gridCurrentOrders.MasterTemplate.AllowDragToGroup = false;
			gridCurrentOrders.MasterTemplate.AllowEditRow = false;
			gridCurrentOrders.MasterTemplate.AllowRowHeaderContextMenu = false;
			gridCurrentOrders.MasterTemplate.AllowRowResize = false;
			gridCurrentOrders.MasterTemplate.AutoGenerateColumns = false;
			gridCurrentOrders.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridCurrentOrders.MasterTemplate.HorizontalScrollState = ScrollState.AlwaysHide;
			gridCurrentOrders.MasterTemplate.ShowFilteringRow = false;
			gridCurrentOrders.MasterTemplate.ShowRowHeaderColumn = false;
			gridCurrentOrders.MasterTemplate.VerticalScrollState = ScrollState.AlwaysHide;
			gridCurrentOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
			gridCurrentOrders.MinimumSize = new Size(0, 54);
			gridCurrentOrders.Name = "gridCurrentOrders";
			gridCurrentOrders.ReadOnly = true;
			gridCurrentOrders.RootElement.MinSize = new Size(0, 54);
			gridCurrentOrders.ShowGroupPanel = false;
			gridCurrentOrders.Size = new Size(345, 108);
			gridCurrentOrders.TabIndex = 7;
			gridCurrentOrders.CellFormatting += OnOrderGridViewCellFormatting;
			gridCurrentOrders.CellPaint += GridCurrentOrders_CellPaint;
			gridCurrentOrders.CurrentRowChanged += OnCurrentOrderChanged;
			gridCurrentOrders.CurrentRowChanging += OnOrderRowChanging;
			gridCurrentOrders.CellClick += OnCurrentOrderCellClick;
			// gridNewOrders
			tlpContent.SetColumnSpan(gridNewOrders, 2);
			gridNewOrders.Dock = DockStyle.Fill;
			gridNewOrders.Location = new Point(348, 86);
			gridNewOrders.Margin = new Padding(0, 2, 3, 2);
			gridNewOrders.MasterTemplate.AllowAddNewRow = false;
			gridNewOrders.MasterTemplate.AllowCellContextMenu = false;
			gridNewOrders.MasterTemplate.AllowColumnChooser = false;
			gridNewOrders.MasterTemplate.AllowColumnHeaderContextMenu = false;
			gridNewOrders.MasterTemplate.AllowColumnReorder = false;
			gridNewOrders.MasterTemplate.AllowDeleteRow = false;
			gridNewOrders.MasterTemplate.AllowDragToGroup = false;
			gridNewOrders.MasterTemplate.AllowEditRow = false;
			gridNewOrders.MasterTemplate.AllowRowHeaderContextMenu = false;
			gridNewOrders.MasterTemplate.AllowRowResize = false;
			gridNewOrders.MasterTemplate.AutoGenerateColumns = false;
			gridNewOrders.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridNewOrders.MasterTemplate.HorizontalScrollState = ScrollState.AlwaysHide;
			gridNewOrders.MasterTemplate.ShowFilteringRow = false;
			gridNewOrders.MasterTemplate.ShowRowHeaderColumn = false;
			gridNewOrders.MasterTemplate.ViewDefinition = tableViewDefinition2;
			gridNewOrders.MinimumSize = new Size(0, 54);
			gridNewOrders.Name = "gridNewOrders";
			gridNewOrders.ReadOnly = true;
			gridNewOrders.RootElement.MinSize = new Size(0, 54);
			gridNewOrders.ShowGroupPanel = false;
			gridNewOrders.Size = new Size(486, 108);
			gridNewOrders.TabIndex = 6;
			gridNewOrders.CellFormatting += OnOrderGridViewCellFormatting;
			gridNewOrders.CurrentRowChanged += OnNewOrderChanged;
			gridNewOrders.CurrentRowChanging += OnOrderRowChanging;
			gridNewOrders.CellClick += OnNewOrderCellClick;
			// lblNewOrders
			lblNewOrders.AutoSize = true;
			lblNewOrders.Dock = DockStyle.Fill;
			lblNewOrders.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			lblNewOrders.Location = new Point(351, 60);
			lblNewOrders.Name = "lblNewOrders";
			lblNewOrders.Size = new Size(342, 24);
			lblNewOrders.TabIndex = 4;
			lblNewOrders.Text = "New Orders (ToPharmacy):";
			lblNewOrders.TextAlign = ContentAlignment.BottomLeft;
			// lblCurrentOrders
			lblCurrentOrders.AutoSize = true;
			lblCurrentOrders.Dock = DockStyle.Fill;
			lblCurrentOrders.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			lblCurrentOrders.Location = new Point(3, 60);
			lblCurrentOrders.Name = "lblCurrentOrders";
			lblCurrentOrders.Size = new Size(342, 24);
			lblCurrentOrders.TabIndex = 3;
			lblCurrentOrders.Text = "Current Orders (FromPharmacy):";
			lblCurrentOrders.TextAlign = ContentAlignment.BottomLeft;
			// riCurrentPatient
			riCurrentPatient.DateOfBirth = "12/31/2000";
			riCurrentPatient.Dock = DockStyle.Fill;
			riCurrentPatient.IsEditMode = false;
			riCurrentPatient.Location = new Point(3, 23);
			riCurrentPatient.Name = "riCurrentPatient";
			riCurrentPatient.PatientName = "John, Smith";
			riCurrentPatient.Room = "20A";
			riCurrentPatient.Size = new Size(342, 34);
			riCurrentPatient.TabIndex = 0;
			// btnMarkResidentComplete
			btnMarkResidentComplete.Anchor = AnchorStyles.None;
			btnMarkResidentComplete.ForeColor = Color.Black;
			btnMarkResidentComplete.Location = new Point(701, 29);
			btnMarkResidentComplete.Margin = new Padding(4);
			btnMarkResidentComplete.Name = "btnMarkResidentComplete";
			btnMarkResidentComplete.Size = new Size(130, 22);
			btnMarkResidentComplete.TabIndex = 2;
			btnMarkResidentComplete.Text = "Mark Resident Complete";
			btnMarkResidentComplete.TextWrap = true;
			btnMarkResidentComplete.Click += OnMarkResidentCompleteClick;
			// riNewPatient
			riNewPatient.DateOfBirth = "12/31/2000";
			riNewPatient.Dock = DockStyle.Fill;
			riNewPatient.IsEditMode = true;
			riNewPatient.Location = new Point(351, 23);
			riNewPatient.Name = "riNewPatient";
			riNewPatient.PatientName = "John, Smith";
			riNewPatient.Room = "20A";
			riNewPatient.Size = new Size(342, 34);
			riNewPatient.TabIndex = 1;
			riNewPatient.OnPatientSelected += OnNewPatientSelected;
			// cbHideReconciledRows
			cbHideReconciledRows.AutoSize = false;
			cbHideReconciledRows.Dock = DockStyle.Fill;
			cbHideReconciledRows.Location = new Point(699, 63);
			cbHideReconciledRows.Name = "cbHideReconciledRows";
			cbHideReconciledRows.Size = new Size(135, 18);
			cbHideReconciledRows.TabIndex = 5;
			cbHideReconciledRows.Text = "Hide Reconciled Rows";
			cbHideReconciledRows.TextWrap = true;
			cbHideReconciledRows.ToggleStateChanged += OnHideReconciledRowsStateChanged;
			// tlpActions
			tlpActions.ColumnCount = 1;
			tlpActions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlpActions.Controls.Add(btnMarkReconciled, 0, 1);
			tlpActions.Controls.Add(btnKeepOrder, 0, 2);
			tlpActions.Controls.Add(btnDiscontinue, 0, 3);
			tlpActions.Dock = DockStyle.Fill;
			tlpActions.Location = new Point(696, 196);
			tlpActions.Margin = new Padding(0);
			tlpActions.Name = "tlpActions";
			tlpActions.RowCount = 5;
			tlpContent.SetRowSpan(tlpActions, 3);
			tlpActions.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			tlpActions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tlpActions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tlpActions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tlpActions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpActions.Size = new Size(141, 380);
			tlpActions.TabIndex = 9;
			// btnMarkReconciled
			btnMarkReconciled.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnMarkReconciled.Location = new Point(4, 64);
			btnMarkReconciled.Margin = new Padding(4);
			btnMarkReconciled.Name = "btnMarkReconciled";
			btnMarkReconciled.Size = new Size(127, 22);
			btnMarkReconciled.TabIndex = 5;
			btnMarkReconciled.Text = "Match";
			btnMarkReconciled.Click += OnMarkOrderReconciledClick;
			// btnKeepOrder
			btnKeepOrder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnKeepOrder.Location = new Point(4, 94);
			btnKeepOrder.Margin = new Padding(4);
			btnKeepOrder.Name = "btnKeepOrder";
			btnKeepOrder.Size = new Size(127, 22);
			btnKeepOrder.TabIndex = 6;
			btnKeepOrder.Text = "Keep";
			btnKeepOrder.Click += OnKeepOrderClick;
			// btnDiscontinue
			btnDiscontinue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnDiscontinue.Location = new Point(4, 124);
			btnDiscontinue.Margin = new Padding(4);
			btnDiscontinue.Name = "btnDiscontinue";
			btnDiscontinue.Size = new Size(127, 22);
			btnDiscontinue.TabIndex = 7;
			btnDiscontinue.Text = "Discontinue";
			btnDiscontinue.Click += OnDiscontinueButtonClick;
			// imlMain
			imlMain.ColorDepth = ColorDepth.Depth8Bit;
			imlMain.ImageSize = new Size(16, 16);
			imlMain.TransparentColor = Color.Transparent;
			// PharmacyTransferReconciliationControl
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(scMain);
			Controls.Add(pnlTop);
			Name = "PharmacyTransferReconciliationControl";
			Size = new Size(1055, 603);
			((ISupportInitialize)lblPharmacyTransferReconciliation).EndInit();
			((ISupportInitialize)lblTransferDate).EndInit();
			((ISupportInitialize)btnTransferReconciliation).EndInit();
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			scMain.Panel1.ResumeLayout(false);
			scMain.Panel2.ResumeLayout(false);
			((ISupportInitialize)scMain).EndInit();
			scMain.ResumeLayout(false);
			pnlContent.ResumeLayout(false);
			pnlBottom.ResumeLayout(false);
			pnlFiltration.ResumeLayout(false);
			pnlFiltration.PerformLayout();
			((ISupportInitialize)cddlCarts).EndInit();
			tlpContent.ResumeLayout(false);
			tlpContent.PerformLayout();
			tlpViewSwitcherLayout.ResumeLayout(false);
			((ISupportInitialize)btnComparison).EndInit();
			((ISupportInitialize)btnCurrentOrder).EndInit();
			((ISupportInitialize)btnNewOrder).EndInit();
			((ISupportInitialize)gridCurrentOrders.MasterTemplate).EndInit();
			((ISupportInitialize)gridCurrentOrders).EndInit();
			((ISupportInitialize)gridNewOrders.MasterTemplate).EndInit();
			((ISupportInitialize)gridNewOrders).EndInit();
			((ISupportInitialize)btnMarkResidentComplete).EndInit();
			((ISupportInitialize)cbHideReconciledRows).EndInit();
			tlpActions.ResumeLayout(false);
			((ISupportInitialize)btnMarkReconciled).EndInit();
			((ISupportInitialize)btnKeepOrder).EndInit();
			((ISupportInitialize)btnDiscontinue).EndInit();
			ResumeLayout(false);
		}
	}
}
