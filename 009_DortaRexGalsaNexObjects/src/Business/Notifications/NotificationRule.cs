/*
 * Maps a notification rule to the NotificationRule table through NHibernate attributes on its
 * fields. A rule is built either from a notification template, with defaults taken from the
 * logged-in user and the current environment, or from a data reader row holding a stored rule.
 * HtmlDescription holds the template HTML with its condition links. Validate checks those links in
 * an HtmlDocument that is already loaded. DecodeHtmlLinks loads the HTML into a hidden WebBrowser
 * itself and turns each link into NotificationConditionValue records tied to this rule's Id. Save
 * and RegisterState carry the same fields to the database and to serialized state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    /// <summary>
    /// Every mapping uses Access = "field", so NHibernate reads and writes the fields directly and
    /// skips the property setters. Lazy = false loads the entity without a proxy, and
    /// SelectBeforeUpdate makes NHibernate read the row before an update to decide whether anything
    /// changed.
    /// </summary>
    [Serializable]
    [ClassAttribute(Table = "NotificationRule", Lazy = false, SelectBeforeUpdate = true)]
    public class NotificationRule : BusinessBase<NotificationRule>
    {
        #region Business Properties and Methods


        /// <summary>
        /// Identifier column; while the field still holds its unsaved value, NHibernate assigns the
        /// id on save with the guid.comb generator.
        /// </summary>
        [IdAttribute(Name = "_id", Column = "Id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [GeneratorAttribute(1, Class = "guid.comb")]
        private Guid _id;


        /// <summary>
        /// Mapped as the NHibernate version column, so each update checks and increments it, and a
        /// stale copy fails to update instead of overwriting newer data.
        /// </summary>
        [VersionAttribute(Name = "_recordVersion", UnsavedValue = "0", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;


        [PropertyAttribute(Column = "Name", Type = "String", Length = 100, NotNull = true, Access = "field")]
        private string _name;


        [PropertyAttribute(Column = "HtmlDescription", Type = "String", NotNull = true, Access = "field")]
        private string _htmlDescription;


        [PropertyAttribute(Column = "Enabled", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _enabled;


        [PropertyAttribute(Column = "OrderIndex", Type = "Int32", Access = "field")]
        private int _orderIndex;


        [PropertyAttribute(Column = "OrganizationId", Type = "Int32", Access = "field")]
        private int _organizationId;


        [PropertyAttribute(Column = "NotificationTemplateId", Type = "Guid", NotNull = true, Access = "field")]
        private Guid _notificationTemplateId;


        [PropertyAttribute(Column = "CreatedBy_ContactGuid", Type = "Guid", NotNull = false, Access = "field")]
        private Guid _createdBy_ContactGuid;

        /// <summary>
        /// Defaults to the local machine's time zone id, so even a rule made by the parameterless
        /// constructor meets the NotNull mapping.
        /// </summary>
        [PropertyAttribute(Column = "TimeZone", Type = "String", Length = 50, NotNull = true, Access = "field")]
        private string _timeZone = System.TimeZoneInfo.Local.Id;

        /// <summary>
        /// The id has a private setter and skips SetPropertyValue, so only the constructors,
        /// GenerateGuid and NHibernate's field access change it.
        /// </summary>
        public Guid Id
        {
            get => _id;
            private set { _id = value; }
        }

        public string Name
        {
            get { return GetPropertyValue(_name); }
            set { SetPropertyValue(ref _name, value); }
        }

        public string HtmlDescription
        {
            get { return GetPropertyValue(_htmlDescription); }
            set { SetPropertyValue(ref _htmlDescription, value); }
        }

        public bool Enabled
        {
            get { return GetPropertyValue(_enabled); }
            set { SetPropertyValue(ref _enabled, value); }
        }

        public int OrderIndex
        {
            get { return GetPropertyValue(_orderIndex); }
            set { SetPropertyValue(ref _orderIndex, value); }
        }

        public int OrganizationId
        {
            get { return GetPropertyValue(_organizationId); }
            set { SetPropertyValue(ref _organizationId, value); }
        }

        public Guid NotificationTemplateId
        {
            get { return GetPropertyValue(_notificationTemplateId); }
            set { SetPropertyValue(ref _notificationTemplateId, value); }
        }

        public Guid CreatedBy_ContactGuid
        {
            get { return GetPropertyValue(_createdBy_ContactGuid); }
            set { SetPropertyValue(ref _createdBy_ContactGuid, value); }
        }

        public int Version
        {
            get { return GetPropertyValue(_recordVersion); }
            set { SetPropertyValue(ref _recordVersion, value); }
        }

        public string TimeZone
        {
            get => GetPropertyValue(_timeZone);
            set => SetPropertyValue(ref _timeZone, value);
        }

        protected override object GetIdValue()
        {
            return Id;
        }

        #endregion

        public NotificationRule()
        { }

        /// <summary>
        /// Builds a new, enabled rule from a template. Name, HTML and template id are copied, the
        /// creator is the logged-in user's contact, and the organization is chosen from the current
        /// environment.
        /// </summary>
        public NotificationRule(NotificationTemplateInfo template)
        {
            // default to the facility level organization if looking at a facility, otherwise default to the current organization
            var organizationId = EnvironmentInfo.CurrentFacility == null
                ? EnvironmentInfo.CurrentOrganization.OrganizationId
                : EnvironmentInfo.CurrentFacility.OrganizationId;

            // If the signed-in user is at the "Pharmacy" level and not looking at a facility, assign the organization
            // to the Pharmacy
            if (UserIdentity.LoggedInUser.OrganizationType.Contains("Pharmacy") && EnvironmentInfo.CurrentFacility == null)
            {
                // Example: a user whose organization type contains "Pharmacy", with no facility
                // selected, gets the pharmacy's organization id instead of the current
                // organization's. Once a facility is selected, the facility's organization id is
                // kept even for such a user.
                organizationId = EnvironmentInfo.CurrentPharmacy.OrganizationId;
            }

            // Assigns a new random Guid through the private setter, so the rule has an id before
            // it is ever saved.
            Id = Guid.NewGuid();
            Name = template.Name;
            HtmlDescription = template.TemplateHTML;
            Enabled = true;
            // Starts at the largest int, the same value the row constructor uses when OrderIndex
            // is null.
            OrderIndex = int.MaxValue;
            OrganizationId = organizationId;
            NotificationTemplateId = template.Id;
            CreatedBy_ContactGuid = UserIdentity.LoggedInUser.ContactGUID;
            TimeZone = System.TimeZoneInfo.Local.Id;
        }

        /// <summary>
        /// Rebuilds a stored rule from one result row. Columns the reader returns as null fall back
        /// to defaults: OrderIndex to int.MaxValue, OrganizationId to 0, CreatedBy_ContactGuid to
        /// Guid.Empty and TimeZone to the local zone id.
        /// </summary>
        public NotificationRule(SafeDataReader row)
        {

            Id = (Guid)row["Id"];
            Name = row["Name"].ToString();
            HtmlDescription = row["HtmlDescription"].ToString();
            Enabled = (bool)row["Enabled"];
            OrderIndex = row["OrderIndex"] == null ? int.MaxValue : (int)row["OrderIndex"];
            OrganizationId = row["OrganizationId"] == null ? 0 : (int)row["OrganizationId"];
            NotificationTemplateId = (Guid)row["NotificationTemplateId"];
            CreatedBy_ContactGuid = row["CreatedBy_ContactGuid"] == null ? Guid.Empty : (Guid)row["CreatedBy_ContactGuid"];
            TimeZone = row["TimeZone"] == null ? System.TimeZoneInfo.Local.Id : (string)row["TimeZone"];

            // Version is written to the field, not through the Version property, so loading it
            // does not pass through SetPropertyValue.
            _recordVersion = (int)row["Version"];

            // Runs last, after every field has been loaded from the row.
            MarkOld();

        }

        #region Public API
        /// <summary>
        ///     Assigns Guid property with a sequential unique Guid.
        /// </summary>
        internal void GenerateGuid()
        {
            // Throws for a rule that is not new or that already has an id, so an existing identity
            // is never replaced.
            if (!IsNew || _id != Guid.Empty)
                throw new InvalidOperationException("Can only create new GUID for new Notification Rule with no GUID assigned.");

            _id = Utils.Database.GenerateCombGUID();
        }




        #region HTML hosted condition value extraction

        /// <summary>
        /// Validates the contents of an HtmlDocument to validate anchors of type NotificationCondition
        /// have a well-formed Href value
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool Validate(HtmlDocument doc)
        {
            // Returns false at the first link that fails the check. Returns true when every link
            // passes, including a document with no links at all.
            foreach (HtmlElement link in doc.Links)
            {
                // Takes the link's opening tag up to the first '>', drops the double quotes and
                // splits on '='. For <A href="x=y"> this gives "<A href", "x" and "y"; the third
                // part must be present and not blank.
                var parts = link.OuterHtml.Substring(0, link.OuterHtml.IndexOf('>')).Replace("\"", "").Split('=');
                if (parts.Length < 3) return false;
                var value = parts[2].Trim();
                if (string.IsNullOrWhiteSpace(value)) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns one value for each condition link, except VitalCondition links, which give three
        /// or four. Every value carries this rule's Id and the condition type Id found by name in
        /// conditionTypeList.
        /// </summary>
        public List<NotificationConditionValue> DecodeHtmlLinks(NotificationConditionTypeList conditionTypeList)
        {
            string conditionType = string.Empty;
            string paramKeyName = string.Empty;
            string keyValue = string.Empty;
            string valueParamName = string.Empty;

            Guid conditionTypeId;

            List<NotificationConditionValue> conditionValues = new List<NotificationConditionValue>();




            string template = HtmlDescription;

            // HTML that does not start with "<html" (case-sensitive) is wrapped in a page with
            // black text and blue links before it is loaded.
            if (!template.StartsWith("<html"))
                template = "<html><body TEXT=BLACK LINK=BLUE VLINK=BLUE ALINK=BLUE>" + template + "</body></html>";

            // Uses a WebBrowser control to parse the HTML, so this must run on a single-threaded
            // apartment thread. The finally block disposes the control even when loading or
            // decoding throws.
            WebBrowser hostedContent = new WebBrowser();
            try
            {
                hostedContent.DocumentText = template;
                do
                {
                    // Pumps pending window messages until the document finishes loading.
                    // DocumentText loads asynchronously, so reading Links before Complete could
                    // see a partial document.
                    Application.DoEvents();
                } while (hostedContent.ReadyState != WebBrowserReadyState.Complete);

                foreach (HtmlElement link in hostedContent.Document.Links)
                {
                    conditionType = string.Empty;
                    paramKeyName = string.Empty;
                    keyValue = string.Empty;

                    // Drops the first nine characters of the link markup, keeps the text up to the
                    // next double quote and splits it on '='. values[0] names the condition and
                    // values[1] holds its key value.
                    string[] values = (link.OuterHtml.Substring(9)).Split('"')[0].Split('=');

                    // A name starting with "@" carries a parameter prefix before a '-':
                    // "@p1-VitalCondition" gives parameter "@p1" and type "VitalCondition".
                    // Without "@", the parameter name stays empty.
                    if (values[0].StartsWith("@"))
                    {
                        paramKeyName = values[0].Split('-')[0];
                        conditionType = values[0].Split('-')[1];
                    }
                    else
                        conditionType = values[0];

                    keyValue = values[1];

                    // Matches the condition type by exact, case-sensitive name.
                    conditionTypeId =
                       conditionTypeList.FirstOrDefault(c => c.Name.Equals(conditionType)).Id;

                    // check if the condition type is of a list object
                    if (conditionType == "VitalCondition")
                    {
                        // Contains 3 parts: VitalDefinitionGuid, FilterOperator, Value
                        string[] vcParams = keyValue.Split('|');

                        // Add the VitalDefinitionGuid
                        conditionValues.Add(new NotificationConditionValue
                        {
                            NodificationRuleId = Id,
                            NodificationConditionTypeId = conditionTypeId,
                            KeyValue = vcParams[0],
                            ValueParamName = paramKeyName
                        });

                        // Add the FilterOperator
                        conditionValues.Add(new NotificationConditionValue
                        {
                            NodificationRuleId = Id,
                            NodificationConditionTypeId = conditionTypeId,
                            KeyValue = vcParams[1],
                            ValueParamName = paramKeyName + "_Symbol"
                        });

                        // Add the Value
                        // A range value holds both of its parts separated by 'Φ', handle here
                        if (vcParams[2].Contains("Φ"))
                        {
                            // Example: key value "g|>|5Φ10" with parameter "@p1" yields "g" under
                            // "@p1", ">" under "@p1_Symbol", "10" under "@p1_Value2" and then "5"
                            // under "@p1_Value". A value without 'Φ' yields only the "@p1_Value"
                            // entry.
                            var secondPart = vcParams[2].Split('Φ')[1];
                            vcParams[2] = vcParams[2].Split('Φ')[0];

                            conditionValues.Add(new NotificationConditionValue
                            {
                                NodificationRuleId = Id,
                                NodificationConditionTypeId = conditionTypeId,
                                KeyValue = secondPart,
                                ValueParamName = paramKeyName + "_Value2"
                            });
                        }

                        // Added after any "_Value2" entry, holding only the part before 'Φ' once
                        // the split above has run.
                        conditionValues.Add(new NotificationConditionValue
                        {
                            NodificationRuleId = Id,
                            NodificationConditionTypeId = conditionTypeId,
                            KeyValue = vcParams[2],
                            ValueParamName = paramKeyName + "_Value"
                        });

                    }
                    else
                    {
                        // add to collection
                        conditionValues.Add(new NotificationConditionValue
                        {
                            NodificationRuleId = Id,
                            NodificationConditionTypeId = conditionTypeId,
                            KeyValue = keyValue,
                            ValueParamName = paramKeyName
                        });
                    }
                }

                // The return sits inside try, so the finally disposes the browser before the
                // caller receives the list.
                return conditionValues;
            }
            finally
            {
                hostedContent.Dispose();
            }
        }
        #endregion

        #endregion Public API

        #region Internal DB Related

        /// <summary>
        /// AcceptChanges is reached only when base.Save returns without throwing.
        /// </summary>
        public override void Save(ISession session)
        {
            base.Save(session);

            AcceptChanges();
        }

        #endregion Internal DB Related

        #region Serialization
        /// <summary>
        /// One method serves both directions: getState decides whether values go from info into the
        /// fields or from the fields into info. Each key string must stay the same on both sides.
        /// The base state is registered first.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_htmlDescription", ref _htmlDescription, getState);
            GetOrSet(info, "_enabled", ref _enabled, getState);
            GetOrSet(info, "_orderIndex", ref _orderIndex, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_notificationTemplateId", ref _notificationTemplateId, getState);
            GetOrSet(info, "_createdBy_ContactGuid", ref _createdBy_ContactGuid, getState);
            GetOrSet(info, "_timeZone", ref _timeZone, getState);
        }
        #endregion Serialization
    }
}
