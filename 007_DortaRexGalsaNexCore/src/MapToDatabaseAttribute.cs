using System;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// The database a business class is read from and saved to (DBConnectionGroup.Default when
    /// the class has none).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class MapToDatabaseAttribute : Attribute
    {
        public MapToDatabaseAttribute(DBConnectionGroup group) : this(group, group) { }

        public MapToDatabaseAttribute(DBConnectionGroup fetchFrom, DBConnectionGroup updateTo)
        {
            FetchFrom = fetchFrom;
            UpdateTo = updateTo;
        }

        public DBConnectionGroup FetchFrom { get; private set; }

        public DBConnectionGroup UpdateTo { get; private set; }

        public static MapToDatabaseAttribute FromType(Type type)
        {
            return (MapToDatabaseAttribute)GetCustomAttribute(type, typeof(MapToDatabaseAttribute), true)
                   ?? new MapToDatabaseAttribute(DBConnectionGroup.Default);
        }
    }
}
