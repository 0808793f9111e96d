// Stand-in for NHapi (NHapi.Base.Model.AbstractGroup): an ordered list of named structures - segments
// and nested groups - each with its repetitions, as a message structure defines them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NHapi.Base.Model
{
    public abstract class AbstractGroup : IGroup
    {
        internal sealed class Item
        {
            public string Name;
            public string SegmentName;   // null for a group
            public Type Type;            // for a segment, found from the message version when first needed
            public bool Required;
            public bool Repeating;
            public readonly List<IStructure> Reps = new List<IStructure>();
            public int Parsed;           // repetitions the parser has filled
        }

        internal readonly List<Item> Items = new List<Item>();

        protected AbstractGroup(IGroup parent)
        {
            ParentStructure = parent;
        }

        public IGroup ParentStructure { get; }

        public virtual IMessage Message => ParentStructure?.Message;

        public virtual string GetStructureName()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Declares a segment. Its class is the message version's segment class of that name, or
        /// GenericSegment where the model has none.
        /// </summary>
        protected void add(string segmentName, bool required, bool repeating)
        {
            Declare(new Item { Name = segmentName, SegmentName = segmentName, Required = required, Repeating = repeating });
        }

        /// <summary>Declares a nested group under the given name.</summary>
        protected void add(Type groupType, string name, bool required, bool repeating)
        {
            Declare(new Item { Name = name, Type = groupType, Required = required, Repeating = repeating });
        }

        /// <summary>
        /// A required structure is there from the start, empty until the parser fills it; so an
        /// order missing its timing still has an (empty) TQ1 in its required group.
        /// </summary>
        private void Declare(Item item)
        {
            Items.Add(item);
            if (item.Required && Message != null)
                AddRep(item);
        }

        public string[] Names => Items.Select(i => i.Name).ToArray();

        public IStructure[] GetAll(string name)
        {
            return Find(name).Reps.ToArray();
        }

        public IStructure GetStructure(string name)
        {
            return GetStructure(name, 0);
        }

        /// <summary>
        /// Repetition <paramref name="rep"/> (from 0) of the named structure. Asking for the
        /// repetition after the last one adds it empty, as long as the structure may repeat or has
        /// none yet.
        /// </summary>
        public IStructure GetStructure(string name, int rep)
        {
            var item = Find(name);
            if (rep < item.Reps.Count)
                return item.Reps[rep];
            if (rep > item.Reps.Count || (rep > 0 && !item.Repeating))
                throw new HL7Exception(string.Format("Can't get repetition {0} of {1} in {2}: there are only {3}", rep, name, GetStructureName(), item.Reps.Count));
            return AddRep(item);
        }

        public bool IsRequired(string name)
        {
            return Find(name).Required;
        }

        public bool IsRepeating(string name)
        {
            return Find(name).Repeating;
        }

        public Type GetClass(string name)
        {
            return TypeOf(Find(name));
        }

        /// <summary>Adds a segment the structure does not define, at the end; returns its name here.</summary>
        public string addNonstandardSegment(string name)
        {
            return Items[InsertNonstandard(name, Items.Count)].Name;
        }

        /// <summary>
        /// Inserts a segment the structure does not define at <paramref name="index"/>, typed as a
        /// declared segment is. A name already used here gets a number appended (ZPI, ZPI2, ...).
        /// </summary>
        internal int InsertNonstandard(string segmentName, int index)
        {
            string name = segmentName;
            for (int n = 2; Items.Any(i => i.Name == name); n++)
                name = segmentName + n;
            Items.Insert(index, new Item { Name = name, SegmentName = segmentName, Repeating = true });
            return index;
        }

        /// <summary>The next repetition for the parser: an empty one already there, else a new one.</summary>
        internal IStructure Fill(Item item)
        {
            var s = item.Parsed < item.Reps.Count ? item.Reps[item.Parsed] : AddRep(item);
            item.Parsed++;
            return s;
        }

        internal IStructure AddRep(Item item)
        {
            var type = TypeOf(item);
            IStructure s = type == typeof(GenericSegment)
                ? new GenericSegment(this, item.SegmentName)
                : (IStructure)Activator.CreateInstance(type, (IGroup)this);
            item.Reps.Add(s);
            return s;
        }

        private Type TypeOf(Item item)
        {
            if (item.Type == null)
                item.Type = (Message as AbstractMessage)?.FindSegmentType(item.SegmentName) ?? typeof(GenericSegment);
            return item.Type;
        }

        private Item Find(string name)
        {
            var item = Items.FirstOrDefault(i => i.Name == name);
            // A flat message holds the segments it was sent with: one it lacks is there empty, as a typed message's optional one is.
            if (item == null && this is GenericMessage)
                Items.Add(item = new Item { Name = name, SegmentName = name, Repeating = true });
            if (item == null)
                throw new HL7Exception(string.Format("{0} does not exist in the group {1}", name, GetStructureName()));
            return item;
        }
    }
}
