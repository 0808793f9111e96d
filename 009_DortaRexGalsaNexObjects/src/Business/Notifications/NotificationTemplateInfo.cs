/*
 * Holds a read-only notification template: its id, name, HTML, optional organization id and
 * category. It is filled from a data reader row and carried through serialization by
 * RegisterState. Every setter is private, so the values change only through the row constructor or
 * deserialization. NotificationRule copies Id, Name and TemplateHTML from it.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    [Serializable]
    public class NotificationTemplateInfo : ReadOnlyBase<NotificationTemplateInfo>
    {
        #region Business Properties and Methods


        private Guid _id;
        private string _name;
        private string _templateHTML;
        /// <summary>
        /// Nullable, so a template with no organization keeps null instead of 0.
        /// </summary>
        private int? _organizationId;
        private string _category;

        public Guid Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public string TemplateHTML
        {
            get { return _templateHTML; }
            private set { _templateHTML = value; }
        }

        public int? OrganizationId
        {
            get { return _organizationId; }
            private set { _organizationId = value; }
        }

        public string Category
        {
            get { return _category; }
            private set { _category = value; }
        }

        protected override object GetIdValue()
        {
            return Id;
        }

        #endregion

        public NotificationTemplateInfo()
        {
        }

        /// <summary>
        /// Fills the fields from one row. Name, TemplateHTML and Category are converted with
        /// ToString, while OrganizationId is set only when the reader returns a non-null value.
        /// </summary>
        public NotificationTemplateInfo(SafeDataReader templateRow)
        {

            Id = (Guid)templateRow["Id"];
            Name = templateRow["Name"].ToString();
            TemplateHTML = templateRow["TemplateHTML"].ToString();
            if (templateRow["OrganizationId"] != null)
                OrganizationId = (int)templateRow["OrganizationId"];
            Category = templateRow["Category"].ToString();

        }

        #region Serialization
        /// <summary>
        /// Each key matches its field name; getState decides whether values are read from info or
        /// written to it.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_templateHTML", ref _templateHTML, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_category", ref _category, getState);
        }
        #endregion Serialization
    }
}
