/*
 * Collects every known security right with its group, title and inheritance links, plus the
 * facility security groups, and offers lookups over them. Get runs the command through
 * DataPortal.Execute. DataPortal_Execute fills both collections from SecurityHelper, and
 * RegisterState carries them back. Get then drops each right whose right or group the feature list
 * hides. The lookup methods all read _allItems, so they depend on DataPortal_Execute having filled
 * it first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;


using DateTime = System.DateTime;
using Guid = System.Guid;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{

    [Serializable]
    [OfflineClass(CanCreate = false, CanUpdate = false, IncrementCount = false)]
    public class GetUserPermissionSettings: CommandBase
    {
 
        /// <summary>
        /// Serializable carrier for one right's settings; its fields are registered by name so they
        /// survive transfer.
        /// </summary>
        [Serializable]
        public class MobileSecurityInfo : MobileObject
        {
            public SecurityGroup Group;
            public SecurityRight Right;
            public string Title;
            public SecurityRight? InheritFromRight;
            public SecurityRight[] AlternativeRights;

            MobileSecurityInfo()
            {
                
            }
            /// <summary>
            /// AlternativeRights is not a constructor argument and stays null unless it is set
            /// afterwards, as DataPortal_Execute does with an initializer.
            /// </summary>
            public MobileSecurityInfo(SecurityGroup group, SecurityRight right, string title, SecurityRight? inheritFromRight)
            {
                Group = group;
                Right = right;
                Title = title;
                InheritFromRight = inheritFromRight;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                this.GetOrSet(info, nameof(Group), ref Group, getState);
                this.GetOrSet(info, nameof(Right), ref Right, getState);
                this.GetOrSet(info, nameof(Title), ref Title, getState);
                this.GetOrSet(info, nameof(InheritFromRight), ref InheritFromRight, getState);
                this.GetOrSet(info, nameof(AlternativeRights), ref AlternativeRights, getState);
            }
        }

  
        MobileList<MobileSecurityInfo> _allItems;
        MobileDictionary<SecurityGroup, string> _facilGroups;

        /// <summary>
        /// Dictionary.Add throws if two items in the same group share a Right, so each right is
        /// expected only once per group.
        /// </summary>
        public Dictionary<SecurityRight, string> GetSecurityRightTitles(SecurityGroup group)
        {
            var retVal = new Dictionary<SecurityRight, string>();
            foreach (var item in _allItems.Where(x => x.Group == group))
                retVal.Add(item.Right, item.Title);
            return retVal;
        }

        /// <summary>
        /// Builds a fresh array of new SecurityInfo objects on each access, so changes made to them
        /// do not reach _allItems.
        /// </summary>
        public SecurityInfo[] AllItems => _allItems.Select(x => new SecurityInfo(x.Group, x.Right, x.Title, x.InheritFromRight) { AlternativeRights = x.AlternativeRights }).ToArray();

        internal SecurityRight[] GetGroupRights(SecurityGroup group)
        {
            return _allItems
                .Where(x => x.Group == group)
                .Select(x => x.Right)
                .ToArray();
        }

        /// <summary>
        /// Returns the first item with this right, or null when the right is unknown or was
        /// filtered out by Get.
        /// </summary>
        public SecurityInfo LookupInfo(SecurityRight right)
        {
            var i = _allItems.FirstOrDefault(x => x.Right == right);

            if (i != null)
                return new SecurityInfo(i.Group, i.Right, i.Title, i.InheritFromRight) { AlternativeRights = i.AlternativeRights };

            return null;
        }

        /// <summary>
        /// Unlike _allItems, this is not filtered by the feature list.
        /// </summary>
        public Dictionary<SecurityGroup, string> FacilityGroups => _facilGroups;

        #region Factory methods
        internal GetUserPermissionSettings() { }

        public static GetUserPermissionSettings Get(SoftwareFeatureList featureList)
        {
            GetUserPermissionSettings retVal = DataPortal.Execute(new GetUserPermissionSettings());

            // With a null feature list, every right is kept.
            if (featureList != null)
            {
                // ignore hidden features
                var list = retVal._allItems.Where(x => !featureList.IsSecurityRightHidden(x.Right) && !featureList.IsSecurityGroupHidden(x.Group));
                retVal._allItems = new MobileList<GetUserPermissionSettings.MobileSecurityInfo>(list);
            }

            return retVal;
        }
        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, nameof(_allItems), ref _allItems, getState);
            this.GetOrSet(info, nameof(_facilGroups), ref _facilGroups, getState);
        }
        protected override void DataPortal_Execute()
        {
            // Copies each SecurityHelper right into a MobileSecurityInfo, including
            // AlternativeRights, so the whole set can be registered for serialization.
            _allItems = new MobileList<MobileSecurityInfo>(SecurityHelper.SecurityRights.Select(x=> new MobileSecurityInfo(x.Group, x.Right, x.Title, x.InheritFromRight){AlternativeRights = x.AlternativeRights}));
            _facilGroups = new MobileDictionary<SecurityGroup, string>(SecurityHelper.GetFacilityGroups());
        }
    }
}
