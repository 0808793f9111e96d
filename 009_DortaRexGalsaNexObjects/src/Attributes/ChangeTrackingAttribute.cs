using System;

namespace DortaRex.GalsaNex.Objects.Attributes
{
    /// <summary>
    /// Turns on the change history of a business object class: BusinessBase writes one change row
    /// (SQLInsertChangeDetails) on insert, update and delete, naming the object by the field in
    /// GUIDMember and its version by VersionMember. The other members name the private fields that
    /// hold the parent, note, witness and import log; null means BusinessBase's default field name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ChangeTrackingAttribute : Attribute
    {
        public string TypeName { get; set; }
        public bool Enabled { get; set; }
        public string GUIDMember { get; set; }
        public string VersionMember { get; set; }
        public string ParentGUIDMember { get; set; }
        public string NoteMember { get; set; }
        public string WitnessGUIDMember { get; set; }
        public string ImportLogGuidMember { get; set; }

        /// <summary>
        /// The attribute on the type or its bases; a class without one gets a disabled attribute.
        /// The object type written to the history is the class name when TypeName is not given.
        /// </summary>
        public static ChangeTrackingAttribute FromType(Type type)
        {
            var attrs = type.GetCustomAttributes(typeof(ChangeTrackingAttribute), true);
            var attr = attrs.Length > 0 ? (ChangeTrackingAttribute)attrs[0] : new ChangeTrackingAttribute();
            if (attr.TypeName == null)
                attr.TypeName = type.Name;
            return attr;
        }
    }
}
