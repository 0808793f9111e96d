/*
 * Builds the grid of unread messages, as a BaseListControl over UnreadMessageList and
 * UnreadMessageInfo. InitializeGridView adds four columns with no grouping, sorts by DateSent with
 * the newest first and turns on a search row. GetValues gives the base class each entity's
 * Recipient. The constructor runs InitializeComponent, creating the components container that
 * Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls
{
    public class UnreadMessagesListControl : BaseListControl<UnreadMessageList, UnreadMessageInfo>
    {
        private IContainer components;

        public UnreadMessagesListControl()
        {
            InitializeComponent();
        }

        protected override void InitializeGridView(RadGridView gridView)
        {
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Sender", "From", 200, true);
            RadGridViewHelper.AddGridDateTimeColumn(gridView, typeof(DateTime), "DateSent", "Sent", 150, true, null);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Subject", "Subject", 300, true);
            RadGridViewHelper.AddGridTextColumn(gridView, typeof(string), "Facility", "Facility", 150, true);

            // The descending sort puts the most recently sent message at the top.
            gridView.MasterTemplate.SortDescriptors.Add("DateSent", ListSortDirection.Descending);
            gridView.MasterTemplate.ShowColumnHeaders = true;
            gridView.AllowSearchRow = true;

        }

        protected override IList<string> GetValues(UnreadMessageInfo entity)
        {
            // Returns Recipient, which is not one of the grid's four columns.
            return new List<string> { entity.Recipient };
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and disposed only when disposing is
            // true, while base.Dispose always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
