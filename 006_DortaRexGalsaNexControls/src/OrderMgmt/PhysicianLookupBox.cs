/*
 * Specializes the generic text lookup box to physicians keyed by Guid. The candidate list comes
 * from the current organization's physician names, and details for an id come from the data cache.
 * Typed text is matched against each name to fill the suggestion list.
 */
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects;
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class PhysicianLookupBox : Controls.Simple.TextLookupBox<Guid, GetPhysicianInfoCommand.PhysicianInfo>
    {
        public PhysicianLookupBox()
        {
            InitializeComponent();
        }

        protected override Dictionary<Guid, string> GetLookupList()
        {
            return GetPhysicianInfoCommand.GetPhysicianNames(EnvironmentInfo.CurrentOrganization.OrganizationGUID, null);
        }

        /// <summary>
        /// Never returns null: a missing cache entry yields an empty PhysicianInfo, so callers can
        /// read its fields without a check.
        /// </summary>
        protected override GetPhysicianInfoCommand.PhysicianInfo GetItemInfo(Guid value)
        {
            var info = DataCache.GetPhysicianInfo(value);
            if (info == null)
            {
                info = new GetPhysicianInfoCommand.PhysicianInfo();
            }
            return info;
        }

        protected override void AddMatchedItemForExpandList(string currentStr, KeyValuePair<Guid, string> item)
        {
            var display = false;
            var name = item.Value;

            // Input under three characters must be the start of one word of the name, split on
            // spaces, tabs or commas, so "sm" matches "Smith, John" but not "Osmond". Longer input
            // may match anywhere in the name. Both checks ignore case.
            if (currentStr.Length < 3)
            {
                foreach (var part in name.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    display |= part.StartsWith(currentStr, StringComparison.InvariantCultureIgnoreCase);
                }
            }
            else
            {
                display = name.ToUpper().Contains(currentStr.ToUpper());
            }

            if (display)
            {
                lstItems.Items.Add(name);
            }
        }
    }
}
