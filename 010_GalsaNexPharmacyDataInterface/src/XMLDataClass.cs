using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Base class for a serializable class containing data in an XML data structure, i.e. having a constructor with an XML string, as well as a ToXMLString method, and has a particular XML
    ///   node element for deserializing and serializing (which can be stored in an XML row in the database for persistance)
    /// </summary>
    public class XMLDataClass
    {
        // The XML node holding the serialized data
        protected XmlNode _node;

        #region Constructors

        /// <summary>
        /// Protected constructor for creating XMLDataClass from an XML data string
        /// </summary>
        /// <param name="xmlData">Raw XML data string</param>
        protected XMLDataClass(string xmlData)
        {
            // Parses the whole string as a standalone document; malformed or empty input throws
            // here, so callers must pass well-formed XML.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);
            _node = doc.DocumentElement;
        }

        /// <summary>
        /// Protected constructor for creating XMLDataClass from an XmlNode
        /// </summary>
        /// <param name="node">XmlNode containing the serialized data</param>
        protected XMLDataClass(XmlNode node)
        {
            // Keeps the caller's node by reference, so property writes through this instance
            // change the caller's document too.
            _node = node;
        }

        /// <summary>
        /// Protected constructor for creating a new document with specified node name and set name/value pairs of properties
        /// </summary>
        /// <param name="nodeName">Name of the root (document) node</param>
        /// <param name="nameValuePairs">Optional sequence of NAME, VALUE, NAME,VALUE,... representing properties to set in the new node</param>
        protected XMLDataClass(string nodeName, params string[] nameValuePairs)
        {
            XmlDocument doc = new XmlDocument();
            // The node name goes unescaped into markup, so it must be a valid XML element name or
            // LoadXml throws.
            doc.LoadXml(string.Format("<{0} />", nodeName));
            _node = doc.DocumentElement;
            if (nameValuePairs != null)
            {
                // Walks pairs starting at the value index; with an odd-length array the last name
                // has no value and is skipped, e.g. 5 items set only 2 properties.
                for (int i = 1; i < nameValuePairs.Length; i += 2)
                {
                    SetProperty(nameValuePairs[i - 1], nameValuePairs[i]);
                }
            }
        }

        #endregion

        /// <summary>
        /// Convenience method for getting a string value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>String value for specified XML attribute</returns>
        protected string GetPropertyString(string propertyName, string defaultVal = null)
        {
            return XMLUtil.GetNodeValue(this._node, propertyName, defaultVal);
        }

        /// <summary>
        /// Convenience method for getting a string value from the XML data, trying an alternative property name, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="altPropertyName">Alternative property name tried if the first one is not found</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>String value for specified XML attribute</returns>
        protected string GetPropertyString(string propertyName, string altPropertyName, string defaultVal)
        {
            // Null default tells a missing first name apart from a present one, so the alternative
            // name is tried only when the first is absent.
            string val = XMLUtil.GetNodeValue(this._node, propertyName, null);
            return val ?? XMLUtil.GetNodeValue(this._node, altPropertyName, defaultVal);
        }

        /// <summary>
        /// Convenience method for getting an int value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>Int value for specified XML attribute</returns>
        protected int GetPropertyInt(string propertyName, int defaultVal)
        {
            // The default is round-tripped through its string form; a stored value that is not an
            // integer makes int.Parse throw rather than fall back to the default.
            return int.Parse(XMLUtil.GetNodeValue(this._node, propertyName, defaultVal.ToString()));
        }

        /// <summary>
        /// Convenience method for getting an int value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>Int value for specified XML attribute</returns>
        protected int? GetPropertyInt(string propertyName, int? defaultVal = null)
        {
            string v = XMLUtil.GetNodeValue(this._node, propertyName, null);
            // Only a missing value yields the default; a present but non-numeric value throws.
            return v == null ? defaultVal : int.Parse(v);
        }

        /// <summary>
        /// Convenience method for getting a decimal value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>Decimal value for specified XML attribute</returns>
        protected decimal? GetPropertyDecimal(string propertyName, decimal? defaultVal)
        {
            decimal v;

            // Passes a non-numeric default so that a missing value fails TryParse and falls
            // through to defaultVal, the same as an unparsable one. XML's numbers (a pharmacy's 0.5
            // tablet) read the same in every culture, as SetProperty writes them.
            return decimal.TryParse(XMLUtil.GetNodeValue(this._node, propertyName, "xx"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultVal;

        }

        /// <summary>
        /// Convenience method for getting a DateTime value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>DateTime value for specified XML attribute</returns>
        protected DateTime GetPropertyDateTime(string propertyName, DateTime defaultVal)
        {
            // Safe to take .Value because the nullable overload only returns null when given a
            // null default, and the default here is never null.
            return this.GetPropertyDateTime(propertyName, (DateTime?)defaultVal).Value;
        }

        /// <summary>
        /// Convenience method for getting a DateTime value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>DateTime value for specified XML attribute</returns>
        protected DateTime? GetPropertyDateTime(string propertyName, DateTime? defaultVal = null)
        {
            string v = XMLUtil.GetNodeValue(this._node, propertyName, null);
            if (v == null) return defaultVal;
            DateTime t;
            // Unlike the int helpers, an unparsable date returns the default instead of throwing.
            return DateTime.TryParse(v, out t) ? t : defaultVal;
        }

        /// <summary>
        /// Reads loosely written clock times such as 5A, 500P, 1000A or NOON; results that don't
        /// come from DateTime.TryParse carry the date 1900-01-01 and only the time part is
        /// meaningful.
        /// </summary>
        protected DateTime? GetPropertyTime(string propertyName, DateTime? defaultVal = null)
        {
            string v = XMLUtil.GetNodeValue(this._node, propertyName, null);
            if (v == null) return defaultVal;
            // Shift ranges like "7-3" would otherwise parse as dates, so they are rejected as
            // times and fall through to the default.
            var nonTimeRange = new string[] { "11-7", "7-3", "3-11" };
            // Try problem time formats
            DateTime t;
            if (DateTime.TryParse(v, out t) && Array.IndexOf(nonTimeRange, v) < 0)
            {
                return t;
            }
            if (!string.IsNullOrEmpty(v))
            {
                v = v.ToUpper().Trim();
                // Try 5A
                if (Regex.Match(v, @"\dA").Value == v)
                {
                    // Single digit plus A becomes that hour, e.g. "5A" gives 05:00.
                    int hr = int.Parse(v.Substring(0, v.Length - 1));
                    return new DateTime(1900, 1, 1, hr, 0, 0);
                }
                // Try 500A
                else if (Regex.Match(v, @"\d\d\dA").Value == v)
                {
                    // Three digits with A split as H:MM, e.g. "530A" gives "5:30 AM".
                    if (DateTime.TryParse(v.Substring(0, 1) + ":" + v.Substring(1, 2) + " AM", out t)) return t;
                }
                // Try 5P, 10P or 10A
                else if (Regex.Match(v, @"\dP").Value == v || Regex.Match(v, @"\d\dP").Value == v || Regex.Match(v, @"\dA").Value == v || Regex.Match(v, @"\d\dA").Value == v)
                {
                    // Appends M to form "5PM" or "10AM"; the single-digit A form is already
                    // handled above.
                    if (DateTime.TryParse(v + "M", out t)) return t;
                }
                // Try 500P, 1000A or 1000P
                else if (Regex.Match(v, @"\d\d\dP").Value == v || Regex.Match(v, @"\d\d\dA").Value == v || Regex.Match(v, @"\d\d\d\dA").Value == v || Regex.Match(v, @"\d\d\d\dP").Value == v)
                {
                    // The colon goes before the last two digits of the number, e.g. "1045P" gives
                    // "10:45 PM" and "500P" gives "5:00 PM".
                    int colonAt = v.Length - 3;
                    if (DateTime.TryParse(v.Substring(0, colonAt) + ":" + v.Substring(colonAt, 2) + " " + v.Substring(colonAt + 2, 1) + "M", out t)) return t;
                }
                // Try NOON, 12NOON, MIDNIGHT, 12MIDNIGHT
                else
                {
                    // Anything left unmatched, including invalid hours, falls through to the
                    // default.
                    switch (v)
                    {
                        case "NOON":
                        case "12NOON":
                            return new DateTime(1900, 1, 1, 12, 0, 0);

                        case "MIDNIGHT":
                        case "12MIDNIGHT":
                            return new DateTime(1900, 1, 1, 0, 0, 0);

                        default:
                            break;
                    }
                }
            }
            return defaultVal;
        }

        /// <summary>
        /// Convenience method for getting a bool value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>Bool value for specified XML attribute</returns>
        protected bool GetPropertyBool(string propertyName, bool defaultVal)
        {
            bool boolVal;
            // A missing value turns the default into "Y" or "N" so the comparison below yields the
            // default back.
            string s = this.GetPropertyString(propertyName, defaultVal ? "Y" : "N");

            // Accepts both "true"/"false" and the "Y" convention; any other text reads as false.
            return Boolean.TryParse(s, out boolVal) ? boolVal : s == "Y";
        }

        /// <summary>
        /// Convenience method for getting a bool value from the XML data, or returning a specified default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="defaultVal">Default value to return (and set) if the property is not found</param>
        /// <returns>Bool value for specified XML attribute</returns>
        protected bool? GetPropertyBool(string propertyName, bool? defaultVal)
        {
            string val = this.GetPropertyString(propertyName, null);
            // Only an exact "Y" is true here; "true" reads as false, unlike the non-nullable
            // overload.
            return val == null ? defaultVal : val == "Y";
        }

        /// <summary>
        /// Convenience method to set a bool value in the XML data
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New bool value to set</param>
        protected void SetPropertyBool(string propertyName, bool newValue)
        {
            SetProperty(propertyName, newValue ? "Y" : "N");
        }

        /// <summary>
        /// Convenience method to set a bool value in the XML data only if different from default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New bool value to set</param>
        /// <param name="defaultValue">Value property is not set (and eliminated from XML if exists)</param>
        protected void SetPropertyBool(string propertyName, bool newValue, bool defaultValue)
        {
            // Values equal to the default are removed rather than written, keeping the stored XML
            // minimal.
            if (newValue == defaultValue)
            {
                XMLUtil.DeleteChildNode(_node, propertyName);
            }
            else
            {
                SetPropertyBool(propertyName, newValue);
            }
        }

        /// <summary>
        /// Convenience method to set a nullable bool value in the XML data
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New bool value to set</param>
        protected void SetPropertyBool(string propertyName, bool? newValue)
        {
            this.SetProperty(propertyName, newValue == null ? null : newValue.Value ? "Y" : "N");
        }

        /// <summary>
        /// Convenience method to set a DateTime? value in the XML data
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New DateTime? value to set</param>
        protected void SetPropertyDateTime(string propertyName, DateTime? newValue)
        {
            if (newValue != null)
            {
                // Fixed, culture-independent format so values stored on one machine parse back on
                // another.
                this.SetProperty(propertyName, newValue.Value.ToString("yyyy-MM-dd HH:mm:ss"));

            }
            else
            {
                this.SetProperty(propertyName, null);
            }
        }

        /// <summary>
        /// Convenience method to set a DateTime? value in the XML data
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New DateTime? value to set</param>
        protected void SetPropertyDateTime(string propertyName, DateTime? newValue, bool includeMilliseconds)
        {
            if (newValue != null)
            {

                SetProperty(propertyName, newValue.Value.ToString("yyyy-MM-dd HH:mm:ss" + (includeMilliseconds ? ".fff" : "")));
            }
            else
            {
                SetProperty(propertyName, null);
            }
        }

        /// <summary>
        /// Convenience method to set a date in xml, omitting the time portion
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New date value to set</param>
        protected void SetPropertyDate(string propertyName, DateTime? newValue)
        {

            if (newValue != null)
            {
                this.SetProperty(propertyName, newValue.Value.ToString("yyyy-MM-dd"));

            }
            else
            {
                this.SetProperty(propertyName, null);
            }
        }

        /// <summary>
        /// Convenience method to set a property value only if different than default value
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New value to set</param>
        /// <param name="defaultValue">Value property is not set (and eliminated from XML if exists)</param>
        protected void SetProperty(string propertyName, object newValue, object defaultValue)
        {
            // object.Equals compares boxed values, so the default must be of the same type as the
            // value to match, e.g. an int 0 does not equal a long 0.
            if (Equals(newValue, defaultValue))
            {
                XMLUtil.DeleteChildNode(_node, propertyName);
            }
            else
            {
                SetProperty(propertyName, newValue);
            }
        }

        /// <summary>
        /// Convenience method for setting an XML element value in the XML data
        /// </summary>
        /// <param name="propertyName">Property value attribute (i.e. &lt;PropertyName&gt;VALUE&lt;/PropertyName&gt;</param>
        /// <param name="newValue">New value to set</param>
        protected void SetProperty(string propertyName, object newValue)
        {
            // A null value goes to SetNodeValue as null instead of calling ToString on it.
            if (newValue == null)
            {
                XMLUtil.SetNodeValue(_node, propertyName, null);
            }
            else
            {
                XMLUtil.SetNodeValue(_node, propertyName, newValue is decimal ? ((decimal)newValue).ToString(System.Globalization.CultureInfo.InvariantCulture) : newValue.ToString(), true);
            }
        }
    }
}
