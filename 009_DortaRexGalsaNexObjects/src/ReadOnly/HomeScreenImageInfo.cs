/*
 * Read-only home screen image entry. One data row supplies its fields, and RegisterState carries
 * them through mobile serialization. GetTempFileName derives a file name from the image address.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class HomeScreenImageInfo : MobileObject, IHomeScreenFilter
    {
        private Guid _id;
        private string _name;
        /// <summary>
        /// Filled from the LinkURL column, though the field and property use the ClickURL name.
        /// </summary>
        private string _clickURL;
        private string _imageURL;
        private string _altText;
        private string _tooltip;
        private string _filter;
        private string _permissionList;

        public Guid Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string ClickURL
        {
            get { return _clickURL; }
        }

        public string ImageURL
        {
            get { return _imageURL; }
        }
        
        public string AltText
        {
            get { return _altText; }
        }
        
        public string Tooltip
        {
            get { return _tooltip; }
        }
        
        public string Filter
        {
            get { return _filter; }
        }

        public string PermissionList
        {
            get { return _permissionList; }
        }

        /// <summary>
        /// Returns the text after the last '/' of ImageURL, so "media/home/banner.png" gives
        /// "banner.png". Blank input gives null. So does a string with no slash (LastIndexOf
        /// returns -1) or whose only slash is at index 0, such as "/banner.png". A trailing slash
        /// yields an empty string.
        /// </summary>
        public string GetTempFileName()
        {
            if (string.IsNullOrWhiteSpace(ImageURL)) return null;
            if (ImageURL.LastIndexOf('/') <= 0 ) return null;
            return ImageURL.Substring(ImageURL.LastIndexOf('/') + 1);
        }

        private HomeScreenImageInfo() { }

        /// <summary>
        /// Reads only the current row; the caller advances the reader.
        /// </summary>
        internal HomeScreenImageInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _name = dr.GetString("Name");
            _clickURL = dr.GetString("LinkURL");
            _imageURL = dr.GetString("ImageURL");
            _altText = dr.GetString("AltText");
            _tooltip = dr.GetString("Tooltip");
            _filter = dr.GetString("Filter");
            _permissionList = dr.GetString("PermissionList");
        }
        #region [ Implementation Details ]
        #region [ IMobileObject ] 
        /// <summary>
        /// Base state first, then the eight fields by ref under their own names. getState selects
        /// whether values are written out or read back.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_clickURL", ref _clickURL, getState);
            GetOrSet(info, "_imageURL", ref _imageURL, getState);
            GetOrSet(info, "_altText", ref _altText, getState);
            GetOrSet(info, "_tooltip", ref _tooltip, getState);
            GetOrSet(info, "_filter", ref _filter, getState);
            GetOrSet(info, "_permissionList", ref _permissionList, getState);
        }
        #endregion [ IMobileObject ] 
        #endregion [ Implementation Details ]
    }
}
