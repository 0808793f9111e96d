// Stand-in for the NHibernate.Mapping.Attributes library's HbmSerializer: writes one
// hibernate-mapping document (urn:nhibernate-mapping-2.2) from the mapping attributes of an
// assembly's classes, for NHibernate's Configuration.AddInputStream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace NHibernate.Mapping.Attributes
{
    using Type = System.Type;

    public class HbmSerializer
    {
        private static readonly XNamespace Hbm = "urn:nhibernate-mapping-2.2";

        private const BindingFlags DeclaredMembers = BindingFlags.Public | BindingFlags.NonPublic |
            BindingFlags.Instance | BindingFlags.DeclaredOnly;

        public static HbmSerializer Default { get; } = new HbmSerializer();

        /// <summary>When set, the written document is checked against NHibernate's mapping schema.</summary>
        public bool Validate { get; set; }

        /// <summary>
        /// Writes one hibernate-mapping document holding every class of the assembly that carries a
        /// Class, Subclass or JoinedSubclass attribute. Subclasses name their parent by "extends", so
        /// a parent is written before the classes below it.
        /// </summary>
        public void Serialize(Stream stream, Assembly assembly)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            if (assembly == null) throw new ArgumentNullException(nameof(assembly));

            var root = new XElement(Hbm + "hibernate-mapping");
            var mapped = assembly.GetTypes()
                .Select(t => new { Type = t, Mapping = MappingAttribute(t) })
                .Where(m => m.Mapping != null)
                .OrderBy(m => Depth(m.Type)).ThenBy(m => m.Type.FullName, StringComparer.Ordinal);
            foreach (var m in mapped)
                root.Add(WriteClass(m.Type, m.Mapping));

            var doc = new XDocument(new XDeclaration("1.0", "utf-8", null), root);
            if (Validate) CheckSchema(doc);

            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
                doc.Save(writer);
        }

        private static BaseAttribute MappingAttribute(Type type)
        {
            return type.GetCustomAttributes(typeof(BaseAttribute), false).Cast<BaseAttribute>().FirstOrDefault(a =>
                a is ClassAttribute || a is SubclassAttribute || a is JoinedSubclassAttribute);
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (var t = type.BaseType; t != null; t = t.BaseType) depth++;
            return depth;
        }

        /// <summary>Type name as NHibernate loads it: full name and assembly name.</summary>
        private static string TypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        private static XElement WriteClass(Type type, BaseAttribute mapping)
        {
            // The kinds of element the schema takes in each: 0 id, 1 discriminator, 2 version,
            // 3 key, 4 property. Others on the members (such as a Version on a joined subclass,
            // which shares its root's version) are not written.
            XElement element;
            int[] kinds;
            if (mapping is ClassAttribute c)
            {
                element = new XElement(Hbm + "class",
                    new XAttribute("name", TypeName(type)),
                    Attr("table", c.Table), Attr("schema", c.Schema), Attr("lazy", c.lazy),
                    Attr("mutable", c.mutable), Attr("dynamic-update", c.dynamicUpdate),
                    Attr("select-before-update", c.selectBeforeUpdate));
                kinds = new[] { 0, 1, 2, 4 };
            }
            else if (mapping is SubclassAttribute s)
            {
                element = new XElement(Hbm + "subclass",
                    new XAttribute("name", TypeName(s.NameType ?? type)),
                    Attr("extends", s.ExtendsType == null ? null : TypeName(s.ExtendsType)),
                    Attr("discriminator-value", s.DiscriminatorValue), Attr("lazy", s.lazy),
                    Attr("dynamic-update", s.dynamicUpdate), Attr("select-before-update", s.selectBeforeUpdate));
                kinds = new[] { 4 };
            }
            else
            {
                var j = (JoinedSubclassAttribute)mapping;
                element = new XElement(Hbm + "joined-subclass",
                    new XAttribute("name", TypeName(j.NameType ?? type)),
                    Attr("extends", j.ExtendsType == null ? null : TypeName(j.ExtendsType)),
                    Attr("table", j.Table), Attr("lazy", j.lazy),
                    Attr("dynamic-update", j.dynamicUpdate), Attr("select-before-update", j.selectBeforeUpdate));
                kinds = new[] { 3, 4 };
            }

            // The schema fixes the order of the kinds (id, discriminator, version, key, properties);
            // within a kind the Position values order the elements, then the declaration order.
            var children = new List<(int Rank, int Position, int Index, XElement Element)>();
            var members = new List<MemberInfo> { type };
            members.AddRange(type.GetMembers(DeclaredMembers)
                .Where(m => m is FieldInfo || m is PropertyInfo).OrderBy(m => m.MetadataToken));
            for (var index = 0; index < members.Count; index++)
            {
                var member = members[index];
                var attributes = member.GetCustomAttributes(typeof(BaseAttribute), false).Cast<BaseAttribute>()
                    .OrderBy(a => a.Position).ToList();
                var memberName = member is Type ? null : member.Name;
                foreach (var attribute in attributes)
                {
                    var written = WriteMember(attribute, memberName, attributes);
                    if (written.Element != null && kinds.Contains(written.Rank))
                        children.Add((written.Rank, attribute.Position, index, written.Element));
                }
            }
            element.Add(children.OrderBy(t => t.Rank).ThenBy(t => t.Position).ThenBy(t => t.Index)
                .Select(t => t.Element));
            return element;
        }

        /// <summary>
        /// The element one member attribute writes, with the rank of its kind in the schema's order;
        /// no element for the attributes that nest in another (Generator in Id, Column in Property) or
        /// that describe the class itself.
        /// </summary>
        private static (int Rank, XElement Element) WriteMember(BaseAttribute attribute, string memberName,
            IList<BaseAttribute> memberAttributes)
        {
            switch (attribute)
            {
                case IdAttribute id:
                    var generator = memberAttributes.OfType<GeneratorAttribute>().FirstOrDefault();
                    return (0, new XElement(Hbm + "id",
                        Attr("name", id.Name ?? memberName), Attr("access", id.Access),
                        Attr("column", id.Column), Attr("type", id.Type), Attr("unsaved-value", id.UnsavedValue),
                        generator == null ? null : new XElement(Hbm + "generator", new XAttribute("class", generator.Class))));
                case DiscriminatorAttribute d:
                    return (1, new XElement(Hbm + "discriminator",
                        Attr("column", d.Column), Attr("type", d.Type), Attr("length", d.Length > 0 ? (int?)d.Length : null)));
                case VersionAttribute v:
                    return (2, new XElement(Hbm + "version",
                        Attr("name", v.Name ?? memberName), Attr("access", v.Access),
                        Attr("column", v.Column), Attr("type", v.Type), Attr("unsaved-value", v.UnsavedValue)));
                case KeyAttribute k:
                    return (3, new XElement(Hbm + "key", Attr("column", k.Column)));
                case PropertyAttribute p:
                    return (4, WriteProperty(p, memberName, memberAttributes));
                default:
                    return (0, null);
            }
        }

        /// <summary>
        /// A property; the Column attributes of its member become column elements, which then carry
        /// the property's column name, length and nullability.
        /// </summary>
        private static XElement WriteProperty(PropertyAttribute p, string memberName, IList<BaseAttribute> memberAttributes)
        {
            var name = p.Name ?? memberName;
            var length = p.Length > 0 ? (int?)p.Length : null;
            var columns = memberAttributes.OfType<ColumnAttribute>().ToList();
            if (columns.Count == 0)
                return new XElement(Hbm + "property",
                    Attr("name", name), Attr("access", p.Access), Attr("type", p.Type), Attr("column", p.Column),
                    Attr("length", length), Attr("not-null", p.notNull), Attr("unique", p.unique),
                    Attr("update", p.update), Attr("insert", p.insert));
            return new XElement(Hbm + "property",
                Attr("name", name), Attr("access", p.Access), Attr("type", p.Type),
                Attr("update", p.update), Attr("insert", p.insert),
                columns.Select(col => new XElement(Hbm + "column",
                    new XAttribute("name", p.Column ?? name), Attr("length", length), Attr("not-null", p.notNull),
                    Attr("unique", p.unique), Attr("sql-type", col.SqlType))));
        }

        /// <summary>An XML attribute, or nothing when the value was not set.</summary>
        private static XAttribute Attr(string name, object value)
        {
            if (value == null) return null;
            return new XAttribute(name, value is bool b ? (b ? "true" : "false") : value.ToString());
        }

        private static void CheckSchema(XDocument doc)
        {
            var schemas = new XmlSchemaSet();
            using (var xsd = typeof(Cfg.Configuration).Assembly.GetManifestResourceStream("NHibernate.nhibernate-mapping.xsd"))
                schemas.Add(null, XmlReader.Create(xsd));
            var errors = new List<string>();
            doc.Validate(schemas, (sender, e) =>
            {
                var element = sender as XElement ?? (sender as XAttribute)?.Parent;
                errors.Add(e.Message + " (" + element?.Name.LocalName + " " + element?.Attribute("name")?.Value + ")");
            });
            if (errors.Count > 0)
                throw new MappingException("The mapping written from the attributes is not valid: " + string.Join("; ", errors));
        }
    }
}
