using System;
using System.Collections.Generic;
using System.Reflection;

namespace DortaRex.GalsaNex.Objects.Attributes
{
    /// <summary>
    /// Describes how a property shows in the change history: FriendlyName is the field name
    /// written, and TableName/TableKeyField/TableNameField name a lookup table that turns a key
    /// value into readable text. UseForInsert/UseForDelete write the property's value on insert or
    /// delete rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ChangeTrackingPropertyAttribute : Attribute
    {
        public string PropertyName { get; set; }
        public string FriendlyName { get; set; }
        public string TableName { get; set; }
        public string TableKeyField { get; set; }
        public string TableNameField { get; set; }
        public bool UseForInsert { get; set; }
        public bool UseForDelete { get; set; }

        /// <summary>
        /// The attributes on the public properties of the type; PropertyName is the property's own
        /// name where the attribute does not give one.
        /// </summary>
        public static ChangeTrackingPropertyAttribute[] FromType(Type type)
        {
            var result = new List<ChangeTrackingPropertyAttribute>();
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (ChangeTrackingPropertyAttribute attr in prop.GetCustomAttributes(typeof(ChangeTrackingPropertyAttribute), true))
                {
                    if (attr.PropertyName == null)
                        attr.PropertyName = prop.Name;
                    result.Add(attr);
                }
            }
            return result.ToArray();
        }
    }
}
