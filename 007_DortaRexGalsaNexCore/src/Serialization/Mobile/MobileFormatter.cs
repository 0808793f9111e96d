/*
 * Flattens an object graph into a list of Node records plus a root value, and writes both with
 * BinaryFormatter; reading reverses this. GraphWriter walks the graph depth first. It gives each
 * mobile object, list or dictionary an index in Nodes the first time it is met, and a Ref to that
 * index afterwards, so shared and circular references survive. GraphReader first creates one empty
 * object per record, then fills them from the last record to the first, and finally turns the root
 * into its object. SerializationInfo carries a mobile object's named fields both ways, with Decode
 * resolving Refs as SetState reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// Turns an object graph into bytes and back. Mobile objects give their fields through
    /// RegisterState, lists and dictionaries their items; the graph is flattened into one record
    /// per object, with shared and circular references kept, and values that are neither are
    /// written as they are (they must be [Serializable]). Objects are created again through their
    /// parameterless constructor, private ones included.
    /// </summary>
    public static class MobileFormatter
    {
        /// <summary>
        /// Stands in for a recorded object: Id is its index in the Nodes list, which is the same as
        /// its index in GraphReader's _objects.
        /// </summary>
        [Serializable]
        private sealed class Ref
        {
            public int Id;
        }

        /// <summary>
        /// One recorded object. TypeName is assembly-qualified so Type.GetType can load it. Values
        /// holds a mobile object's encoded fields. Items holds list elements or dictionary values,
        /// and for a dictionary Keys[i] pairs with Items[i]. A null Keys marks a record that is not
        /// a dictionary.
        /// </summary>
        [Serializable]
        private sealed class Node
        {
            public string TypeName;
            public Dictionary<string, object> Values;
            public List<object> Items;
            public List<object> Keys;
        }

        /// <summary>
        /// The root and the node list are written together as a two-element object array; the root
        /// is null, a plain or serializable value, or a Ref into the list.
        /// </summary>
        public static byte[] Serialize(object graph)
        {
            var writer = new GraphWriter();
            object root = writer.Encode(graph);
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, new object[] { root, writer.Nodes });
                return ms.ToArray();
            }
        }

        /// <summary>
        /// parts[0] is the encoded root and parts[1] the Node list, in the order Serialize wrote
        /// them.
        /// </summary>
        public static object Deserialize(byte[] data)
        {
            object[] parts;
            using (var ms = new MemoryStream(data))
                parts = (object[])new BinaryFormatter().Deserialize(ms);
            return new GraphReader((List<Node>)parts[1]).Read(parts[0]);
        }

        /// <summary>
        /// Values of these types are stored inline with no record and no identity tracking, so two
        /// references to one byte[] come back as two arrays.
        /// </summary>
        internal static bool IsPlainValue(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) ||
                   t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid) ||
                   t == typeof(DateTimeOffset) || t == typeof(byte[]) || typeof(Type).IsAssignableFrom(t);
        }

        /// <summary>
        /// Compares by identity, so objects that override Equals or GetHashCode still get one
        /// record each and never merge.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }

        private sealed class GraphWriter
        {
            public readonly List<Node> Nodes = new List<Node>();
            private readonly Dictionary<object, int> _ids = new Dictionary<object, int>(new ReferenceComparer());

            public object Encode(object value)
            {
                if (value == null) return null;
                Type t = value.GetType();
                if (IsPlainValue(t)) return value;
                if (!(value is IMobileObject) && !(value is IList) && !(value is IDictionary))
                {
                    if (!t.IsSerializable)
                        throw new SerializationException("Type " + t.FullName + " is not serializable.");
                    return value;
                }

                // The id is registered before the children are encoded, so a child that points
                // back to this object gets a Ref to it instead of recursing forever. Example: A
                // holding list L, which holds A again, gives A id 0, L id 1, and L's item becomes
                // Ref 0.
                int id;
                if (_ids.TryGetValue(value, out id)) return new Ref { Id = id };
                id = Nodes.Count;
                _ids.Add(value, id);
                var node = new Node { TypeName = t.AssemblyQualifiedName };
                Nodes.Add(node);

                var mobile = value as IMobileObject;
                if (mobile != null)
                {
                    var info = new SerializationInfo();
                    mobile.GetState(info);
                    node.Values = new Dictionary<string, object>();
                    foreach (var pair in info.Values)
                        node.Values.Add(pair.Key, Encode(pair.Value));
                }
                // Dictionaries are tested before IList, and the else keeps a type that is both
                // from having its contents written twice; a mobile object that is also a
                // collection gets both Values and Items.
                var dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    node.Keys = new List<object>();
                    node.Items = new List<object>();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        node.Keys.Add(Encode(entry.Key));
                        node.Items.Add(Encode(entry.Value));
                    }
                }
                else if (value is IList)
                {
                    node.Items = new List<object>();
                    foreach (object item in (IList)value)
                        node.Items.Add(Encode(item));
                }
                return new Ref { Id = id };
            }
        }

        private sealed class GraphReader
        {
            private readonly List<Node> _nodes;
            private readonly object[] _objects;

            public GraphReader(List<Node> nodes)
            {
                _nodes = nodes;
                _objects = new object[nodes.Count];
            }

            /// <summary>
            /// Creating every object first means any Ref can be resolved whatever its position. An
            /// object reached through a back reference, though, is handed over before its own Fill
            /// has run.
            /// </summary>
            public object Read(object root)
            {
                for (int i = 0; i < _nodes.Count; i++)
                    _objects[i] = Create(_nodes[i]);
                // Later records are the children of earlier ones, so children are filled first.
                for (int i = _nodes.Count - 1; i >= 0; i--)
                    Fill(_objects[i], _nodes[i]);
                return Decode(root);
            }

            private object Decode(object value)
            {
                var r = value as Ref;
                return r != null ? _objects[r.Id] : value;
            }

            private static object Create(Node node)
            {
                Type type = Type.GetType(node.TypeName, true);
                // An array's length comes from its recorded items, because arrays have no
                // parameterless constructor.
                if (type.IsArray)
                    return Array.CreateInstance(type.GetElementType(), node.Items.Count);
                try
                {
                    return Activator.CreateInstance(type, true);
                }
                catch (MissingMethodException)
                {
                    // A type with no parameterless constructor is allocated without running any
                    // constructor, so its fields start at their defaults until Fill sets them.
                    return FormatterServices.GetUninitializedObject(type);
                }
            }

            /// <summary>
            /// Items first, then the fields, so that a list sees its items when its state is set.
            /// </summary>
            private void Fill(object target, Node node)
            {
                if (node.Keys != null)
                {
                    var dictionary = (IDictionary)target;
                    for (int i = 0; i < node.Keys.Count; i++)
                        dictionary[Decode(node.Keys[i])] = Decode(node.Items[i]);
                }
                else if (node.Items != null)
                {
                    var array = target as Array;
                    if (array != null)
                    {
                        for (int i = 0; i < node.Items.Count; i++)
                            array.SetValue(Decode(node.Items[i]), i);
                    }
                    else
                    {
                        // A list that implements IMobileList takes its items through LoadItem in
                        // place of IList.Add.
                        var loader = target as IMobileList;
                        foreach (object item in node.Items)
                        {
                            if (loader != null) loader.LoadItem(Decode(item));
                            else ((IList)target).Add(Decode(item));
                        }
                    }
                }

                var mobile = target as IMobileObject;
                if (mobile != null && node.Values != null)
                    mobile.SetState(new SerializationInfo(node.Values, Decode));
            }
        }
    }

    /// <summary>
    /// A list that takes back its items past its own add rules (a read-only list, for example).
    /// </summary>
    internal interface IMobileList
    {
        /// <summary>
        /// Receives one decoded item, in recorded order.
        /// </summary>
        void LoadItem(object item);
    }
}
