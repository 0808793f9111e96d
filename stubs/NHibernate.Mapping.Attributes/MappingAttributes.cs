// Stand-in for the NHibernate.Mapping.Attributes library: the mapping attributes that the business
// objects put on their classes, fields and properties. HbmSerializer turns them into hbm XML.
// Only the attributes and named arguments the project sets are here.
using System;

namespace NHibernate.Mapping.Attributes
{
    /// <summary>
    /// Common base: the position orders the elements written for one class. A Generator or Column
    /// goes inside the Id or Property on the same member.
    /// </summary>
    public abstract class BaseAttribute : Attribute
    {
        protected BaseAttribute() { }
        protected BaseAttribute(int position) { Position = position; }

        public int Position { get; }
    }

    /// <summary>A root entity: writes a class element.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, Inherited = false)]
    public class ClassAttribute : BaseAttribute
    {
        internal bool? lazy, mutable, selectBeforeUpdate, dynamicUpdate;

        public ClassAttribute() { }
        public ClassAttribute(int position) : base(position) { }

        public string Table { get; set; }
        public string Schema { get; set; }
        public bool Lazy { get => lazy ?? true; set => lazy = value; }
        public bool Mutable { get => mutable ?? true; set => mutable = value; }
        public bool SelectBeforeUpdate { get => selectBeforeUpdate ?? false; set => selectBeforeUpdate = value; }
        public bool DynamicUpdate { get => dynamicUpdate ?? false; set => dynamicUpdate = value; }
    }

    /// <summary>A class kept in its parent's table, told apart by the discriminator value.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SubclassAttribute : BaseAttribute
    {
        internal bool? lazy, selectBeforeUpdate, dynamicUpdate;

        public SubclassAttribute() { }
        public SubclassAttribute(int position) : base(position) { }

        public System.Type NameType { get; set; }
        public System.Type ExtendsType { get; set; }
        public string DiscriminatorValue { get; set; }
        public bool Lazy { get => lazy ?? true; set => lazy = value; }
        public bool SelectBeforeUpdate { get => selectBeforeUpdate ?? false; set => selectBeforeUpdate = value; }
        public bool DynamicUpdate { get => dynamicUpdate ?? false; set => dynamicUpdate = value; }
    }

    /// <summary>A class with a table of its own, joined to its parent's row by the Key column.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class JoinedSubclassAttribute : BaseAttribute
    {
        internal bool? lazy, selectBeforeUpdate, dynamicUpdate;

        public JoinedSubclassAttribute() { }
        public JoinedSubclassAttribute(int position) : base(position) { }

        public System.Type NameType { get; set; }
        public System.Type ExtendsType { get; set; }
        public string Table { get; set; }
        public bool Lazy { get => lazy ?? true; set => lazy = value; }
        public bool SelectBeforeUpdate { get => selectBeforeUpdate ?? false; set => selectBeforeUpdate = value; }
        public bool DynamicUpdate { get => dynamicUpdate ?? false; set => dynamicUpdate = value; }
    }

    /// <summary>The identifier of a class.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
    public class IdAttribute : BaseAttribute
    {
        public IdAttribute() { }
        public IdAttribute(int position) : base(position) { }

        public string Name { get; set; }
        public string Column { get; set; }
        public string Type { get; set; }
        public string Access { get; set; }
        public string UnsavedValue { get; set; }
    }

    /// <summary>How the identifier on the same member gets its value (guid.comb, assigned...).</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
    public class GeneratorAttribute : BaseAttribute
    {
        public GeneratorAttribute() { }
        public GeneratorAttribute(int position) : base(position) { }

        public string Class { get; set; }
    }

    /// <summary>The version column used for optimistic locking.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
    public class VersionAttribute : BaseAttribute
    {
        public VersionAttribute() { }
        public VersionAttribute(int position) : base(position) { }

        public string Name { get; set; }
        public string Column { get; set; }
        public string Type { get; set; }
        public string Access { get; set; }
        public string UnsavedValue { get; set; }
    }

    /// <summary>The discriminator column of a class hierarchy kept in one table.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
    public class DiscriminatorAttribute : BaseAttribute
    {
        public DiscriminatorAttribute() { }
        public DiscriminatorAttribute(int position) : base(position) { }

        public string Column { get; set; }
        public string Type { get; set; }
        public int Length { get; set; }
    }

    /// <summary>The column that joins a joined subclass's table to its parent's.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
    public class KeyAttribute : BaseAttribute
    {
        public KeyAttribute() { }
        public KeyAttribute(int position) : base(position) { }

        public string Column { get; set; }
    }

    /// <summary>A mapped value.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class PropertyAttribute : BaseAttribute
    {
        internal bool? notNull, unique, insert, update;

        public PropertyAttribute() { }
        public PropertyAttribute(int position) : base(position) { }

        public string Name { get; set; }
        public string Column { get; set; }
        public string Type { get; set; }
        public string Access { get; set; }
        public int Length { get; set; }
        public bool NotNull { get => notNull ?? false; set => notNull = value; }
        public bool Unique { get => unique ?? false; set => unique = value; }
        public bool Insert { get => insert ?? true; set => insert = value; }
        public bool Update { get => update ?? true; set => update = value; }
    }

    /// <summary>Column details for the Property on the same member (its SQL type).</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class ColumnAttribute : BaseAttribute
    {
        public ColumnAttribute() { }
        public ColumnAttribute(int position) : base(position) { }

        public string SqlType { get; set; }
    }
}
