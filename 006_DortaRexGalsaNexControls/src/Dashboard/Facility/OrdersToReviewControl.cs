/*
 * Lists orders that need review in a grid and shows the selected order in a treatment editor below
 * it. Selecting a row binds its treatment to the editor. When the editor reports a review change,
 * a saved update or a cleared red flag, that row is removed from the list or brought up to date,
 * and the count is refreshed when rows go. _selectedOrder is the state shared by these handlers.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using System;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    /// <summary>
    /// Dashboard orders to review control
    /// </summary>
    public partial class OrdersToReviewControl : BaseDashboardControl
    {
        public OrdersToReviewControl()
        {
            InitializeComponent();
            // The bottom panel is sized to the editor here, and pmtControl_Resize keeps them
            // matched afterwards.
            pnlBottom.Height = pmtControl.Height;

            // These two events are wired in code, while RedFlagCleared and row selection are wired
            // in the designer.
            pmtControl.TreatmentReviewChanged += OnTreatmentReviewChanged;
            pmtControl.TreatmentUpdated += OnTreatmentUpdated;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            olControl.DataSource = (NeedReviewOrderList)newData;

            // Selecting the first row, or null for an empty list, rebinds or clears the editor so
            // it never shows a treatment from the previous data.
            if (olControl.DataSource.Count > 0)
            {
                OnTreatmentSelected(olControl.DataSource[0]);
            }
            else
            {
                OnTreatmentSelected(null);
            }
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            // A non-empty CartGuid narrows the query to that cart. Otherwise every order of the
            // organization is loaded.
            if (CartGuid != Guid.Empty)
            {
                return NeedReviewOrderList.Get(CartGuid);
            }
            else
            {
                return NeedReviewOrderList.Get(Organization.OrganizationId);
            }
        }

        public override object GetDataMeasure()
        {
            NeedReviewOrderList orders = olControl.DataSource;
            // Rows with an empty Guid are not counted. OnTreatmentSelected does not open those
            // rows in the editor either.
            return orders != null ? orders.Count((t) => { return t.Guid != Guid.Empty; }) : 0;
        }


		public override object Grid
		{
			get
			{
                return olControl.Grid;
			}
		}


        NeedReviewOrderInfo _selectedOrder = null;

        void OnTreatmentSelected(NeedReviewOrderInfo orderInfo)
        {
            // A null order or one with an empty Guid clears the editor, but it is still stored as
            // the selection below.
            if (orderInfo != null && orderInfo.Guid != Guid.Empty)
            {
                Treatment treatment = orderInfo.Treatment;
                pmtControl.CardGuid = orderInfo.MedCartGuid;
                pmtControl.Treatment = treatment;
            }
            else
            {
                pmtControl.Treatment = null;
            }
            _selectedOrder = orderInfo;
        }

        void OnTreatmentReviewChanged(Treatment treatment)
        {
            if (_selectedOrder != null && treatment != null)
            {
                // The row is removed only when the changed treatment is the one currently
                // selected, matched by GUID.
                if (_selectedOrder.Guid == treatment.GUID && olControl.ExcludeFromOrdersList(_selectedOrder))
                {
                    UpdateDataMeasure();
                }
            }
        }

        void OnTreatmentUpdated(Treatment oldTreatment, Treatment savedTreatment)
        {
            // Once a treatment no longer needs review and its review is not pending, its row leaves
            // the list. Otherwise the selected order takes the saved treatment.
            if (!savedTreatment.NeedsReview && savedTreatment.ReviewStatus != Objects.Business.TreatmentReview.ReviewStatus.Pending)
            {
                //NCrunch: no coverage start
                if (olControl.ExcludeFromOrdersList(_selectedOrder))
                {
                    UpdateDataMeasure();
                }
                //NCrunch: no coverage end
            }
            else
            {
                if (_selectedOrder != null && _selectedOrder.Guid == savedTreatment.GUID)
                {
                    // A treatment that still needs review stays in the list, and the selected row
                    // takes on the saved values.
                    _selectedOrder.UpdateSavedTreatment(savedTreatment);
                }
            }
        }

        /// <summary>
        /// Clearing the red flag saves only a dirty, savable treatment, and ApplyEdit runs before
        /// the save. Unless its review is pending the row is removed. Otherwise the row stays, its
        /// flag is synced and repainted, and the editor is rebound.
        /// </summary>
        void OnRedFlagCleared(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (_selectedOrder != null)
                {
                    // The flag is cleared on the treatment before saving, so the save stores it
                    // and the row flag later copies it.
                    _selectedOrder.Treatment.NeedsReview = false;
                    if (_selectedOrder.Treatment.IsDirty && _selectedOrder.Treatment.IsSavable)
                    {
                        _selectedOrder.Treatment.ApplyEdit();
                        _selectedOrder.SaveTreatment();
                    }

                    if (_selectedOrder.ReviewStatus != Objects.Business.TreatmentReview.ReviewStatus.Pending)
                    {
                        if (olControl.ExcludeFromOrdersList(_selectedOrder))
                        {
                            UpdateDataMeasure();
                        }
                    }
                    else
                    {
                        _selectedOrder.NeedsReview = _selectedOrder.Treatment.NeedsReview;

                        // The grid may have no current row, so the repaint is skipped in that
                        // case.
                        if (olControl.Grid.CurrentRow != null)
                        {
                            olControl.Grid.CurrentRow.InvalidateRow();
                        }
                        
                        // The editor is rebound only if it still shows this order, so another
                        // treatment already in it is left alone.
                        if (pmtControl.Treatment != null && pmtControl.Treatment.GUID == _selectedOrder.Guid)
                        {
                            pmtControl.Treatment = _selectedOrder.Treatment;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps the bottom panel as tall as the editor whenever its AutoHeight changes its size.
        /// </summary>
        private void pmtControl_Resize(object sender, EventArgs e)
        {
            pnlBottom.Height = pmtControl.Height;
        }
    }
}
