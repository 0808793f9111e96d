/*
 * Builds a read-only description of one notification condition type from a database row, and then
 * uses it to set up a selection grid and rewrite a condition link in an HTML body. The constructor
 * parses comma-separated column lists and "name=header" pairs from the row into the grid settings
 * and key columns. SetupSelectionGrid uses those settings to show, order and label grid columns.
 * GetKeys and GetNames turn the selected rows into a key string and a display string. The second
 * GetUpdatedHTML overload writes both strings into the first anchor whose href begins with the
 * condition's parameter name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    [Serializable]
    public class NotificationConditionTypeInfo : ReadOnlyBase<NotificationConditionTypeInfo>
    {
        private const char VALUE_SEPARATOR = 'Φ';
        private const char VALUE_PARSER = '|';

        #region Private configurable properties
        private Guid _id;
        private string _name;
        private string _description;
        private Guid _notificationQueryId;
        private string _query;
        /// <summary>
        /// Stays null unless the row has a KeyColumns value. GetKeys reads only the first entry.
        /// </summary>
        private MobileList<string> _keyColumns;
        private NotificationEditorType _editorType;
        /// <summary>
        /// Starts as an empty list. When it is still empty, SetupSelectionGrid takes its second
        /// branch instead of showing only the listed columns.
        /// </summary>
        private MobileList<string> VisibleColumns = new MobileList<string>();
        /// <summary>
        /// Maps a grid column's DataPropertyName to the header text shown for it.
        /// </summary>
        private MobileDictionary<string, string> VisibleColumnHeaders = new MobileDictionary<string, string>();
        /// <summary>
        /// Not read from the row. It is set only through the public setter and is used as a prefix
        /// by the second GetUpdatedHTML overload.
        /// </summary>
        private string _valueParamName;
        private string _displayBool;
        private string _displayColumnName;
        #endregion
        #region Constructors
        private NotificationConditionTypeInfo() {}

        /// <summary>
        /// Reads one result row into the fields. Id, Name, Description and EditorType are read
        /// directly, and every other column is guarded by a null check, so it may be missing. Any
        /// exception from a cast, a split or Enum.Parse reaches the caller.
        /// </summary>
        public NotificationConditionTypeInfo(SafeDataReader conditionTypeRow)
        {
            try
            {
                this.Id = (Guid) conditionTypeRow["Id"];
                this.Name = conditionTypeRow["Name"].ToString();
                this.Description = conditionTypeRow["Description"].ToString();
                // When this guard fails, NotificationQueryId keeps Guid.Empty and Query stays
                // null.
                if (conditionTypeRow["NotificationQueryId"] != null) {
                    this.NotificationQueryId = (Guid)conditionTypeRow["NotificationQueryId"];
                }
                if (conditionTypeRow["Query"] != null) {
                    this.Query = conditionTypeRow["Query"].ToString();
                }
                if (conditionTypeRow["VisibleColumns"] != null) {
                    var visibleCols = conditionTypeRow["VisibleColumns"].ToString();
                    //The VisibleColumns property is optional, all or none
                    this.VisibleColumns.AddRange(visibleCols.Split(','));
                    if (conditionTypeRow["VisibleColumnHeaders"] != null) {
                        visibleCols = conditionTypeRow["VisibleColumnHeaders"].ToString();
                        // Headers are read only when an '=' is present; each pair must contain
                        // '=' or indexing [1] throws, and a repeated column name makes Add throw.
                        if (visibleCols.Contains('='))
                        {
                            // For example, "Name=Resident,Code=Number" gives the pairs
                            // Name→Resident and Code→Number.
                            var columns = visibleCols.Split(',').Select(c => new {ColumName = c.Split('=')[0], HeaderValue = c.Split('=')[1]});
                            foreach (var column in columns)
                            {
                                this.VisibleColumnHeaders.Add(column.ColumName, column.HeaderValue);
                            }
                        }
                    }
                }
                if (conditionTypeRow["KeyColumns"] != null) {
                    this.KeyColumns = new MobileList<string>();
                    // For example, "Id,Code" yields ["Id","Code"], but only "Id" is used as a key.
                    foreach (var colName in conditionTypeRow["KeyColumns"].ToString().Split(','))
                    {
                        this.KeyColumns.Add(colName);
                    }
                }
                // The stored text must be a NotificationEditorType member name, or Enum.Parse
                // throws.
                this.EditorType =
                    (NotificationEditorType) Enum.Parse(typeof (NotificationEditorType),
                                                        conditionTypeRow["EditorType"].ToString());

                if (conditionTypeRow["DisplayColumnName"] != null)
                {
                    this.DisplayColumnName = conditionTypeRow["DisplayColumnName"].ToString();
                }
                if (conditionTypeRow["DisplayBool"] != null)
                {
                    this.DisplayBool = conditionTypeRow["DisplayBool"].ToString();
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion

        #region Public properties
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

        public string Description
        {
            get { return _description; }
            private set { _description = value; }
        }

        public Guid NotificationQueryId
        {
            get { return _notificationQueryId; }
            private set { _notificationQueryId = value; }
        }

        public string Query
        {
            get { return _query; }
            private set { _query = value; }
        }

        public MobileList<string> KeyColumns
        {
            get { return _keyColumns; }
            private set { _keyColumns = value; }
        }

        public NotificationEditorType EditorType
        {
            get { return _editorType; }
            private set { _editorType = value; }
        }

        public string ValueParamName
        {
            get { return _valueParamName; }
            set { _valueParamName = value; }
        }

        public string DisplayBool
        {
            get { return _displayBool; }
            private set { _displayBool = value; }
        }

        public string DisplayColumnName
        {
            get { return _displayColumnName; }
            private set { _displayColumnName = value; }
        }

        #endregion

        #region Public interface methods

        /// <summary>
        /// Sets up the grid object with visible columns and HeaderText
        /// </summary>
        /// <param name="dgv"></param>
        public void SetupSelectionGrid(ref DataGridView dgv)
        {
            // A configured list replaces the grid's default column layout. Only the RowSelected
            // column and the listed columns remain visible.
            if (this.VisibleColumns.Count > 0)
            {
                //If the VisibleColumns have been set, we only display
                //those columns instead of the standard two by default
                foreach (DataGridViewColumn c in dgv.Columns)
                {
                    // Hides every column except the one bound to RowSelected, so the listed
                    // columns can then be turned back on one by one.
                    c.Visible = c.DataPropertyName.Equals("RowSelected");
                }
                for (int i = 0; i < this.VisibleColumns.Count; i++)
                {
                    // Matches the listed name to a column's DataPropertyName without regard to
                    // case. A name with no matching column is skipped.
                    var c = dgv.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c1 => c1.DataPropertyName.Equals(this.VisibleColumns[i], StringComparison.OrdinalIgnoreCase));
                    if (c != null)
                    {
                        c.Visible = true;
                        // The offset of one keeps position 0 free for the selection column. With
                        // ["Name","Code"], Name goes to index 1 and Code to index 2.
                        c.DisplayIndex = i + 1;
                        c.ReadOnly = true;
                        string headerText;
                        if (this.VisibleColumnHeaders.TryGetValue(c.DataPropertyName, out headerText))
                        {
                            c.HeaderText = headerText;
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewColumn c in dgv.Columns)
                {
                    // Columns at display position 0 are left as they are, and every other column
                    // becomes read-only and may take a configured header.
                    if (c.DisplayIndex > 0)
                    {
                        c.ReadOnly = true;
                        c.Visible = this.VisibleColumns.IndexOf(c.DataPropertyName) > -1;
                        string headerText;
                        if (this.VisibleColumnHeaders.TryGetValue(c.DataPropertyName, out headerText))
                        {
                            c.HeaderText = headerText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins the first key column's value from each row, separated by commas. Rows with keys 5
        /// and 7 give ",5,7" after the loop, and stripping the first character returns "5,7". An
        /// empty table returns an empty string.
        /// </summary>
        public virtual string GetKeys(DataTable values)
        {
            string keyValues = string.Empty;
            foreach (DataRow r in values.Rows)
            {
                keyValues = keyValues + "," + r[this.KeyColumns[0]];
            }
            if (keyValues.Length > 0)
            {
                keyValues = keyValues.Substring(1);
            }
            return keyValues;
        }

        /// <summary>
        /// Puts DisplayBool in front of each row's DisplayColumnName value and then removes the
        /// leading connector. With DisplayBool "or" and rows A and B, the loop builds "or A or B ",
        /// and the result is "A or B " with its trailing space kept.
        /// </summary>
        public virtual string GetNames(DataTable values)
        {
            string names = string.Empty;
            foreach (DataRow dr in values.Rows)
            {
                names += String.Format("{0} {1} ", DisplayBool, dr[this.DisplayColumnName]);
            }
            // Trimming happens only when the text is longer than the connector plus its space, so
            // with no rows the empty string is returned unchanged.
            if (names.Length > DisplayBool.Length + 1)
            {
                names = names.Substring(DisplayBool.Length + 1);
            }
            return names;
        }

        /// <summary>
        /// Always matches on "valueParamName-Name". It returns the body's inner HTML with the first
        /// matching anchor replaced and does not change the document itself.
        /// </summary>
        public virtual string GetUpdatedHTML(HtmlDocument html, string valueParamName, string value, string displayValue)
        {
            string result = html.Body.InnerHtml;
            var links = html.Links;
            string matchOn = valueParamName + "-" + this.Name;
            // The match is a case-sensitive prefix test on the anchor's outer HTML, up to and
            // including the "=" after the parameter name.
            string matchVal = string.Format("<A href=\"{0}=", matchOn);
            foreach (HtmlElement el in links)
            {
                string s = el.OuterHtml;
                if (s.StartsWith(matchVal))
                {
                    string newOuter = matchVal + value + "\">" + displayValue + "</A>";
                    // Replace swaps every occurrence of that anchor's exact text in the body
                    // string. The break then stops after the first matching link.
                    result = result.Replace(s, newOuter);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the new link from the selected rows: GetKeys supplies the href value and GetNames
        /// the link text. It returns the rewritten body HTML, or the body unchanged when no link
        /// matches.
        /// </summary>
        public virtual string GetUpdatedHTML(HtmlDocument html, DataTable values)
        {
            string result = html.Body.InnerHtml;
            var links = html.Links;
            // Without a ValueParamName the match uses Name alone. With one, it uses
            // "ValueParamName-Name", which is the same form as the first overload.
            string valueParamName = this.Name;
            if (!string.IsNullOrEmpty(this.ValueParamName))
            {
                valueParamName = this.ValueParamName + "-" + valueParamName;
            }               
            string matchVal = string.Format("<A href=\"{0}=", valueParamName);
            foreach (HtmlElement el in links)
            {
                string s = el.OuterHtml;
                if (s.StartsWith(matchVal))
                {
                    string newOuter = matchVal + GetKeys(values) + "\">" + GetNames(values) + "</A>";
                    result = result.Replace(s, newOuter);
                    break;
                }
            }
            return result;
        }
        #endregion

        #region Mobile Object Overrides
        protected override object GetIdValue()
        {
            return Id;
        }
        /// <summary>
        /// Passes every field to GetOrSet under a fixed key, and getState chooses the direction. A
        /// new field must be added here too, and its key must not change.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false) {

            base.RegisterState(info, getState);
            GetOrSet(info, "VisibleColumns", ref VisibleColumns, getState);
            GetOrSet(info, "VisibleColumnHeaders", ref VisibleColumnHeaders, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_notificationQueryId", ref _notificationQueryId, getState);
            GetOrSet(info, "_query", ref _query, getState);
            GetOrSet(info, "_keyColumns", ref _keyColumns, getState);
            GetOrSet(info, "_editorType", ref _editorType, getState);
            GetOrSet(info, "_valueParamName", ref _valueParamName, getState);
            GetOrSet(info, "_displayBool", ref _displayBool, getState);
            GetOrSet(info, "_displayColumnName", ref _displayColumnName, getState);
        }
        #endregion
    }
}
