// Stand-in for NHapi (NHapi.Base.Parser): walks a message structure while segments are read, putting
// each segment at the next place the structure allows for its name.
using System;
using System.Collections.Generic;
using System.Linq;
using NHapi.Base.Model;

namespace NHapi.Base.Parser
{
    internal class MessageCursor
    {
        private class Frame
        {
            public AbstractGroup Group;
            public int Index = -1;   // the item last filled
        }

        private static readonly Dictionary<Type, AbstractGroup> Prototypes = new Dictionary<Type, AbstractGroup>();

        private readonly AbstractMessage _message;
        private readonly List<Frame> _stack = new List<Frame>();

        public MessageCursor(AbstractMessage message)
        {
            _message = message;
            _stack.Add(new Frame { Group = message });
        }

        /// <summary>
        /// Adds a segment named <paramref name="name"/> and returns it. Looking outward from the
        /// innermost open group: another repetition of the segment just filled, a later item of the
        /// group (a segment, or a group holding one of that name anywhere), then a new repetition of
        /// the group itself when it repeats and starts with that segment. Found nowhere, the segment
        /// is added as a nonstandard one after the last filled item of the innermost group.
        /// </summary>
        public ISegment Place(string name)
        {
            if (_message is GenericMessage)
                return PlaceFlat(name);

            for (int level = _stack.Count - 1; level >= 0; level--)
            {
                var frame = _stack[level];
                var items = frame.Group.Items;
                if (level == _stack.Count - 1 && frame.Index >= 0)
                {
                    var current = items[frame.Index];
                    if (current.SegmentName == name && current.Repeating)
                        return (ISegment)frame.Group.Fill(current);
                }
                for (int j = frame.Index + 1; j < items.Count; j++)
                {
                    var item = items[j];
                    if (item.Parsed > 0 && !item.Repeating)
                        continue;
                    if (item.SegmentName == name || (item.SegmentName == null && Holds(item.Type, name, false)))
                    {
                        Truncate(level);
                        frame.Index = j;
                        return Enter(frame.Group, item, name);
                    }
                }
                if (level > 0)
                {
                    var parent = _stack[level - 1];
                    var self = parent.Group.Items[parent.Index];
                    if (self.Repeating && Holds(self.Type, name, true))
                    {
                        Truncate(level - 1);
                        return Enter(parent.Group, self, name);
                    }
                }
            }

            var inner = _stack[_stack.Count - 1];
            inner.Index = inner.Group.InsertNonstandard(name, inner.Index + 1);
            return (ISegment)inner.Group.Fill(inner.Group.Items[inner.Index]);
        }

        /// <summary>A generic message keeps one item per segment name, holding all of that name.</summary>
        private ISegment PlaceFlat(string name)
        {
            var item = _message.Items.FirstOrDefault(i => i.SegmentName == name);
            if (item == null)
                item = _message.Items[_message.InsertNonstandard(name, _message.Items.Count)];
            return (ISegment)_message.Fill(item);
        }

        /// <summary>Fills a repetition of the item; for a group, goes down to the segment inside it.</summary>
        private ISegment Enter(AbstractGroup group, AbstractGroup.Item item, string name)
        {
            var structure = group.Fill(item);
            if (structure is ISegment segment)
                return segment;
            var sub = (AbstractGroup)structure;
            var frame = new Frame { Group = sub };
            _stack.Add(frame);
            for (int j = 0; j < sub.Items.Count; j++)
            {
                var child = sub.Items[j];
                if (child.SegmentName == name || (child.SegmentName == null && Holds(child.Type, name, false)))
                {
                    frame.Index = j;
                    return Enter(sub, child, name);
                }
            }
            throw new InvalidOperationException(name + " is not in " + sub.GetStructureName());
        }

        private void Truncate(int level)
        {
            _stack.RemoveRange(level + 1, _stack.Count - level - 1);
        }

        /// <summary>Whether the group type holds a segment of that name anywhere, or only as its first.</summary>
        private static bool Holds(Type groupType, string name, bool firstOnly)
        {
            AbstractGroup proto;
            lock (Prototypes)
            {
                if (!Prototypes.TryGetValue(groupType, out proto))
                    Prototypes[groupType] = proto = (AbstractGroup)Activator.CreateInstance(groupType, (IGroup)null);
            }
            foreach (var item in proto.Items)
            {
                if (item.SegmentName == name || (item.SegmentName == null && Holds(item.Type, name, firstOnly)))
                    return true;
                if (firstOnly)
                    return false;
            }
            return false;
        }
    }
}
