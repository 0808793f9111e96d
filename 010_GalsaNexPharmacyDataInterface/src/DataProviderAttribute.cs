using System;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Attribute to designate class being a valid data provider (by default all objects in assemblies named *.DataProvider.*.dll that are found to support the ICoreProvider inteface are providers.  To flag
    /// as an abstract/non provider flag the class w/ this attribute and set IsProvider to false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ProviderAttribute : Attribute
    {
        /// <summary>
        /// Settable so the attribute can also be written in named-argument form.
        /// </summary>
        public bool IsProvider { get; set; }

        public ProviderAttribute(bool isProvider)
        {
            IsProvider = isProvider;
        }
    }

    /// <summary>
    /// Describes one settings field shown by the provider configuration panel; the property name is
    /// read from the attribute, not from the member it is on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ProviderPropertyAttribute : Attribute
    {
        public enum ValueType
        {
            String,
            Integer,
            DateTime,
            MultiSelect,
            SingleSelect,
            Bool,
            Guid,
        }
        public string DisplayLabel { get; private set; }
        public string Name { get; private set; }

        public string PropertyGroup { get; private set; }
        public string ToolTip { get; private set; }
        public object DefaultValue { get; private set; }
        public object DefaultOptions { get; private set; }
        public int OrderIndex { get; private set; }
        public bool IsReadOnly { get;  private set; }
        public bool IsVisible { get;  private set; }
        /// <summary>
        /// The only settable property, holding the runtime value while the attribute's description
        /// stays fixed.
        /// </summary>
        public object Value { get; set; }

        public ValueType DataType { get; private set; }
        
        public ProviderPropertyAttribute(string name, string propertyGroup, int orderIndex, ValueType dataType = ValueType.String,string displaylabel=null, string toolTip = null, object defaultValue = null, object defaultOptions = null, bool isReadOnly = false, bool isVisible = true)
        {
            Name = name;
            DefaultOptions = defaultOptions;
            // The label falls back to the name when none is given.
            DisplayLabel = displaylabel ?? name;
            PropertyGroup = propertyGroup;
            OrderIndex = orderIndex;
            DataType = dataType;
            ToolTip = toolTip;
            DefaultValue = defaultValue;
            DefaultOptions = defaultOptions;
            IsReadOnly = isReadOnly;
            IsVisible = isVisible;
        }

    }
}
