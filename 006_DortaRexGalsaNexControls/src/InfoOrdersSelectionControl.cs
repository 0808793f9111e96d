/*
 * Shows every info-category value of the current facility in a grid grouped by category, each with
 * a Selected checkbox. The checkboxes start checked for values whose GUIDs appear in the
 * SearchList given to the constructor, which is built from active standing orders or ADL
 * treatments. The grid is bound to a list of pickable wrappers, and GetSelectedItems reads their
 * Selected flags back as category values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Util;

using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.ComponentModel;
using DortaRex.GalsaNex.Controls.BaseControls;
using System.Drawing;
using System.Windows.Forms;


namespace DortaRex.GalsaNex.Controls
{
    public partial class InfoOrdersSelectionControl : Base
    {
        InfoCategories _categoryList;

        List<InfoCategoryPickableValue> _valueList;
        readonly SearchList _checkedValues;

        /// <summary>
        /// A list of category GUIDs taken from orders that have not yet ended; orders with an empty
        /// GUID are skipped. A GUID may appear more than once, which does not affect the Contains
        /// checks.
        /// </summary>
        public class SearchList : List<Guid>
        {
            public SearchList(StandingOrders orders)
            {
                foreach (var item in orders)
                {
                    // An order ending earlier today, before the current time, is already excluded.
                    if (item.EndDate < DateTime.Now)
                        continue;

                    if (!item.CategoryValueGUID.Equals(Guid.Empty))
                        Add(item.CategoryValueGUID);
                }
            }

            public SearchList(ADLTreatments orders)
            {
                foreach (var item in orders)
                {
                    if (item.EndDateActual < DateTime.Now)
                        continue;

                    if (item.CategoryGUID != Guid.Empty)
                        Add(item.CategoryGUID);
                }
            }
        }

        /// <summary>
        /// Columns are bound by property name, so "CategoryName", "Selected" and "OrderText" must
        /// match members of the pickable wrapper.
        /// </summary>
        public InfoOrdersSelectionControl(SearchList checkedValues)
        {
            InitializeComponent();

            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "CategoryName", "Category", 150, true);
            RadGridViewHelper.AddGridBooleanColumn(mainGrid, "Selected", " ", 50, false, false);
            RadGridViewHelper.AddGridTextColumn(mainGrid, typeof(string), "OrderText", "Order text", 300, true);

            // Must be assigned before UpdateList, because CreateValueList reads it to set the
            // initial checkbox states.
            _checkedValues = checkedValues;

            mainGrid.MasterTemplate.GroupDescriptors.Add(new GridGroupByExpression("CategoryName format '{1}' GroupBy CategoryName"));
            UpdateList();
        }

        public void UpdateList()
        {
            var alc = EnvironmentInfo.CurrentFacility;

            _categoryList = DataCache.GetInfoCategories(alc.GetALCGuid());
            _valueList = CreateValueList();

            // Clearing DataSource first makes the grid rebind to the new list, even if a list was
            // bound before.
            mainGrid.DataSource = null;
            mainGrid.DataSource = _valueList;
        }

        private List<InfoCategoryPickableValue> CreateValueList()
        {
            InfoCategoryValues list = _categoryList.GetValues();
            List<InfoCategoryPickableValue> pickList = new List<InfoCategoryPickableValue>();

            foreach(var item in list)
            {
                var pickable = new InfoCategoryPickableValue(item);
                // Selection is matched by the value's GUID against the order GUIDs.
                pickable.Selected = _checkedValues.Contains(item.GUID);

                pickList.Add(pickable);
            }

            return pickList;
        }

        private void MainGridCellClick(object sender, GridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Returns the wrapped values whose Selected flag is true. The flag reflects the grid's
        /// checkbox column, which is bound to the wrapper list.
        /// </summary>
        public List<InfoCategoryValue> GetSelectedItems()
        {
            return _valueList
                    .Where(item => item.Selected)
                    .Select(item => item.GetValue())
                    .ToList();
        }

        private void MainGridRowFormatting(object sender, RowFormattingEventArgs e)
        {
            var rowInfo = e.RowElement.RowInfo;
            var requiredCellHeight = TextRenderer.MeasureText
                ((string)rowInfo.Cells["OrderText"].Value, mainGrid.Font);
            // Rows grow only when the order text measures taller than 16 px, with 6 px of padding;
            // for example, a measured height of 30 gives a row 36 px high.
            if (requiredCellHeight.Height > 16)
                rowInfo.Height = requiredCellHeight.Height + 6;
        }
    }
}
