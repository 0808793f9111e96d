/*
 * Read-only home screen alert. The reader constructor fills its six fields from named columns of
 * one SafeDataReader row. RegisterState passes the same fields to the mobile serialization base
 * under keys that match the field names. These two paths, plus the private constructor, are the
 * only places the fields are set.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class HomeScreenAlertInfo : MobileObject, IHomeScreenFilter
    {
        private Guid _id;
        private string _headline;
        private string _bodyText;
        private string _moreInfoUrl;
        private string _filter;
        private string _permissionList;

        public Guid Id
        {
            get { return _id; }
        }

        public string Headline
        {
            get { return _headline; }
        }

        public string BodyText
        {
            get { return _bodyText; }
        }

        public string MoreInfoUrl
        {
            get { return _moreInfoUrl; }
        }

        public string Filter
        {
            get { return _filter; }
        }

        public string PermissionList
        {
            get { return _permissionList; }
        }

        #region [ Implementation Details ]
        #region [ IMobileObject ]
        private HomeScreenAlertInfo() { }

        /// <summary>
        /// Reads only the reader's current row and never calls Read, so the caller must already
        /// have positioned the reader.
        /// </summary>
        internal HomeScreenAlertInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _headline = dr.GetString("Headline");
            _bodyText = dr.GetString("BodyText");
            _moreInfoUrl = dr.GetString("MoreInfoUrl");
            _filter = dr.GetString("Filter");
            _permissionList = dr.GetString("PermissionList");
        }

        /// <summary>
        /// Base state is registered first, then each field by ref under its own name, with getState
        /// choosing the direction. A new field therefore needs its own line here as well.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_headline", ref _headline, getState);
            GetOrSet(info, "_bodyText", ref _bodyText, getState);
            GetOrSet(info, "_moreInfoUrl", ref _moreInfoUrl, getState);
            GetOrSet(info, "_filter", ref _filter, getState);
            GetOrSet(info, "_permissionList", ref _permissionList, getState);
        }

        #endregion [ IMobileObject ]
        #endregion [ Implementation Details ]
    }
}
