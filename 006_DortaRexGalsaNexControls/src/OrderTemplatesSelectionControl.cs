/*
 * Shows the current facility's order templates as a grid of checkable rows, grouped by category
 * and sorted by title, and returns the ticked treatments. The constructor builds the columns and
 * the grouping, then calls UpdateList, which fills _valueList and binds it to the grid. SelectAll
 * and GetSelectedItems both work on that same list, so the checkbox state lives on the wrapper
 * objects rather than in grid cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls
{
    public partial class OrderTemplatesSelectionControl : Base
    {
        #region Fields
        /// <summary>
        /// Rebuilt by each UpdateList call, so any ticks made before a reload are discarded.
        /// </summary>
        private List<OrderTemplatePickableValue> _valueList;
        #endregion

        #region Constructors
        public OrderTemplatesSelectionControl()
        {
            InitializeComponent();
            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "CategoryName", "Category", 150, true);
            RadGridViewHelper.AddGridBooleanColumn(mainGrid, "Selected", " ", 30, false, false);
            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "TemplateTitle", "Title", 200, true);
            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "Description", "Drug/Order", 150, true);
            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "OrderType", "Type", 80, true);
            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "Details", "Details", 80, true);

            GridGroupByExpression groupByCategory = new GridGroupByExpression("CategoryName format '{1}' GroupBy CategoryName");
            SortDescriptor sortOrderTitle = new SortDescriptor("TemplateTitle", ListSortDirection.Ascending);

            mainGrid.MasterTemplate.GroupDescriptors.Add(groupByCategory);
            mainGrid.MasterTemplate.SortDescriptors.Add(sortOrderTitle);

            // Runs last, so rows are bound after the grouping and sorting descriptors are in
            // place.
            UpdateList();
        }
        #endregion

        #region Methods

        public void UpdateList()
        {
            // Only categories in the Order group are loaded, and templates are fetched one
            // category at a time for the facility's organization.
            var categoryGroup = EnvironmentInfo.CurrentFacility.GetOrderTemplateCategories(OrderTemplateCategoryGroup.Order);
            _valueList = new List<OrderTemplatePickableValue>();

            foreach (var cat in categoryGroup)
            {
                foreach (var treat in TreatmentList.GetTemplateList(EnvironmentInfo.CurrentFacility.OrganizationGUID, cat.GUID))
                {
                    _valueList.Add(new OrderTemplatePickableValue(treat));
                }
            }

            // Clearing the source first makes the grid drop its previous binding before the new
            // list is attached.
            mainGrid.DataSource = null;
            mainGrid.DataSource = _valueList;
        }

        private void mainGrid_CellClick(object sender, GridViewCellEventArgs e)
        {
        }


        public void SelectAll(bool selectAllFlag)
        {
            if (_valueList != null)
            {
                foreach (var item in _valueList)
                {
                    item.Selected = selectAllFlag;
                }
                // The wrappers raise no change notifications, so the grid needs an explicit
                // refresh to redraw the checkboxes.
                mainGrid.MasterTemplate.Refresh(null);
            }
        }

        internal List<TreatmentInfo> GetSelectedItems()
        {
            List<TreatmentInfo> result = new List<TreatmentInfo>();
            // This relies on UpdateList having run, which the constructor does. The result follows
            // _valueList order, not the grid's sorted order.
            foreach (var item in _valueList)
            {
                if (item.Selected)
                {
                    result.Add(item.Treatment);
                }
            }

            return result;
        }
        #endregion

        internal class OrderTemplatePickableValue
        {
            TreatmentInfo _treat;

            public OrderTemplatePickableValue(TreatmentInfo treat)
            {
                _treat = treat;
            }

            public TreatmentInfo Treatment { get { return _treat; } }
            public bool Selected { get; set; }
            public string CategoryName { get { return _treat.TemplateCategory; } }
            public string Description { get { return _treat.Description; } }
            /// <summary>
            /// For example, a treatment with IsPRN true shows "PRN" and any other treatment shows
            /// an empty string.
            /// </summary>
            public string Details { get { return _treat.IsPRN ? "PRN" : ""; } }
            public string OrderType { get { return _treat.TreatmentTypeDisplay; } }
            public string TemplateTitle { get { return _treat.TemplateTitle;  } }
            /// <summary>
            /// The format keeps at most two decimals, so 12.345 gives "12.35 min" and 30 gives "30
            /// min".
            /// </summary>
            public string AvgDurationMinutes { get { return String.Format("{0:0.##} min", _treat.AvgDurationMinutes); } }
        }



    }
}
