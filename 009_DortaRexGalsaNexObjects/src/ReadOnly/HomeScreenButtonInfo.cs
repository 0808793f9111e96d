/*
 * Read-only home screen button. The internal constructor reads one data row, including the icon
 * bytes and an SSO provider name, and RegisterState exchanges all thirteen fields with the mobile
 * serialization base. Two members derive their values instead of storing them. ButtonStatus parses
 * FeatureStatus on every read, and GetIconImage decodes the stored bytes into a System.Drawing
 * image on each call.
 */
using System;
using System.Drawing;
using System.IO;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    

    [Serializable()]
  public class HomeScreenButtonInfo : MobileObject, IHomeScreenFilter
    {
        private Guid _id;
        private string _title;
        private string _organizationFeature;
        /// <summary>
        /// Raw icon bytes as read from the Icon column. They may be null, which GetIconImage turns
        /// into a null image.
        /// </summary>
        private byte[] _icon;
        private string _featureStatus;
        private int _buttonSeqNo;
        private string _subTitle;
        private string _toolTip;
        private string _launchUrl;
        private bool _useSSO;
        private string _filter;
        private string _permissionList;
        private string _SSOProvider;

        public Guid Id
        {
            get { return _id; }
        }

        public string Title
        {
            get { return _title; }
        }

        public string OrganizationFeature
        {
            get { return _organizationFeature; }
        }

        public byte[] Icon
        {
            get { return _icon; }
        }

        public string FeatureStatus
        {
            get { return _featureStatus; }
        }

        public int ButtonSeqNo
        {
            get { return _buttonSeqNo; }
        }

        public string SubTitle
        {
            get { return _subTitle; }
        }

        public string ToolTip
        {
            get { return _toolTip; }
        }

        public string LaunchUrl
        {
            get { return _launchUrl; }
        }

        public bool UseSSO
        {
            get { return _useSSO; }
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
        /// Derived rather than stored, so it is not part of the serialized state; only the
        /// FeatureStatus string travels.
        /// </summary>
        public HomeScreenButtonStatus ButtonStatus
        {
            get
            {
                var _buttonStatus = HomeScreenButtonStatus.Active;
                // Enum.TryParse matches FeatureStatus case-sensitively against
                // HomeScreenButtonStatus member names, or accepts a numeric string. The result is
                // recomputed on each access and never cached.
                Enum.TryParse(FeatureStatus, out _buttonStatus);
                return _buttonStatus;
            }
        }
        public string SSOProvider
        {
            get { return _SSOProvider; }
        }


        private HomeScreenButtonInfo() { }

        internal HomeScreenButtonInfo(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _title = dr.GetString("Title");
            _subTitle = dr.GetString("SubTitle");
          _launchUrl = dr.GetString("LaunchUrl");
            _organizationFeature = dr.GetString("OrganizationFeature");
            _featureStatus = dr.GetString("FeatureStatus");
            // ButtonSeqNo is read as a 32-bit integer and only exposed; this class does no
            // ordering with it.
            _buttonSeqNo = dr.GetInt32("ButtonSeqNo");
            _toolTip = dr.GetString("ToolTip");
            _useSSO = dr.GetBoolean("UseSSO");
            // The field, key and property all use the name SSOProvider, but the column read is
            // SSOProviderName.
            _SSOProvider = dr.GetString("SSOProviderName");
            _icon = dr.GetBytes("Icon");
          _filter = dr.GetString("Filter");
            _permissionList = dr.GetString("PermissionList");
        }

        /// <summary>
        /// Returns null when there are no icon bytes. Otherwise each call builds a new Image over a
        /// new MemoryStream, so every caller gets its own instance.
        /// </summary>
        public Image GetIconImage()
        {
            Image icon = null;
            if (Icon != null)
            {
                // The stream must stay open for the lifetime of the image.
                MemoryStream ms = new MemoryStream(Icon);
                {
                    icon = Image.FromStream(ms);
                }
            }
            else
            {
                return null;
            }
            return icon;
        }

        #region [ Implementation Details ]

        #region [ IMobileObject ]

        /// <summary>
        /// Registers base state first, then all thirteen fields by ref. The SSO key is
        /// _SSOProvider, matching the field rather than the column name.
        /// </summary>
        protected override void RegisterState(GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_organizationFeature", ref _organizationFeature, getState);
            GetOrSet(info, "_icon", ref _icon, getState);
            GetOrSet(info, "_featureStatus", ref _featureStatus, getState);
            GetOrSet(info, "_buttonSeqNo", ref _buttonSeqNo, getState);
            GetOrSet(info, "_subTitle", ref _subTitle, getState);
            GetOrSet(info, "_toolTip", ref _toolTip, getState);
            GetOrSet(info, "_launchUrl", ref _launchUrl, getState);
            GetOrSet(info, "_useSSO", ref _useSSO, getState);
            GetOrSet(info, "_filter", ref _filter, getState);
            GetOrSet(info, "_permissionList", ref _permissionList, getState);
            GetOrSet(info, "_SSOProvider", ref _SSOProvider, getState);
        }

        #endregion [ IMobileObject ]

        #endregion [ Implementation Details ]
    }
}
