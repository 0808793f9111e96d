/*
 * Carries the organization id, organization type and client version used to fetch a
 * NotificationTemplateList. The id and type are fixed by the constructor, while the client version
 * is assigned afterwards. RegisterState moves all three fields through SerializationInfo.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    public partial class NotificationTemplateList
    {
        [Serializable]
        public class Criteria : MobileObject
        {
            #region Fields

            private int _orgId;
            private string _orgType;
            private string _clientVersion;

            #endregion

            #region Properties and Methods

            public int OrgId
            {
                get { return _orgId; }
                private set { _orgId = value; }
            }

            public string OrgType
            {
                get { return _orgType; }
                private set { _orgType = value; }
            }

            /// <summary>
            /// The list's fetch compares this version with each template's minimum client version;
            /// if it is null, templates that declare a minimum version are left out.
            /// </summary>
            public string ClientVersion
            {
                get { return _clientVersion; }
                set { _clientVersion = value; }
            }

            #endregion

            #region /* Constructor */

            /// <summary>
            /// The Get overload without arguments passes an empty type together with the facility's
            /// or organization's id.
            /// </summary>
            public Criteria(string orgType, int orgId)
            {
                OrgType = orgType;
                OrgId = orgId;
            }

            /// <summary>
            /// The private constructor prevents criteria from being created without an id and type.
            /// </summary>
            private Criteria()
            { /* Require use of constructor. */ }

            #endregion

            /// <summary>
            /// Register the current state of the law for this object.  This method (auto-generated for SAF) is only used for Silverlight.. ignore!
            /// </summary>
            /// <param name="getState"></param>
            /// <returns></returns>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                // The keys match the field names and must stay the same in both directions.
                base.RegisterState(info, getState);
                GetOrSet(info, "_orgId", ref _orgId, getState);
                GetOrSet(info, "_orgType", ref _orgType, getState);
                GetOrSet(info, "_clientVersion", ref _clientVersion, getState);
            }
        }
    }
}
