// Stand-in for NHapi (NHapi.Base.Model): the base field types - primitives holding one text value,
// composites holding components, and Varies, whose content is decided by the parsed text.
using System;
using System.Collections.Generic;

namespace NHapi.Base.Model
{
    public abstract class AbstractType : IType
    {
        protected AbstractType(IMessage message)
        {
            Message = message;
        }

        public IMessage Message { get; }

        public virtual string TypeName => GetType().Name;
    }

    /// <summary>
    /// One text value. A value that is set is checked against the primitive rules of the message's
    /// validation context; a value that breaks one is refused with an HL7Exception.
    /// </summary>
    public abstract class AbstractPrimitive : AbstractType, IPrimitive
    {
        private string _value;

        protected AbstractPrimitive(IMessage message) : base(message)
        {
        }

        public string Value
        {
            get { return _value; }
            set
            {
                var context = Message?.ValidationContext;
                if (context != null && value != null)
                {
                    foreach (var rule in context.getPrimitiveRules(Message.Version, TypeName, this))
                    {
                        if (!rule.test(value))
                            throw new HL7Exception(string.Format("Failed validation rule for value \"{0}\" of type {1}: {2}", value, TypeName, rule.Description));
                    }
                }
                _value = value;
            }
        }

        public override string ToString()
        {
            return _value;
        }
    }

    /// <summary>A composite whose components are fixed by its data type, in HL7 order.</summary>
    public abstract class AbstractComposite : AbstractType, IComposite
    {
        private readonly IType[] _components;

        protected AbstractComposite(IMessage message, params Type[] componentTypes) : base(message)
        {
            _components = new IType[componentTypes.Length];
            for (int i = 0; i < componentTypes.Length; i++)
                _components[i] = TypeFactory.Create(componentTypes[i], message);
        }

        public IType[] Components => _components;
    }

    /// <summary>A primitive with no declared data type (the fields of GenericSegment).</summary>
    public class GenericPrimitive : AbstractPrimitive
    {
        public GenericPrimitive(IMessage message) : base(message)
        {
        }
    }

    /// <summary>A composite with no declared data type; its components are Varies, added as read.</summary>
    public class GenericComposite : AbstractType
    {
        private readonly List<IType> _components = new List<IType>();

        public GenericComposite(IMessage message) : base(message)
        {
        }

        /// <summary>The component at a 0-based position; positions past the end are added empty.</summary>
        public IType this[int index]
        {
            get
            {
                while (_components.Count <= index)
                    _components.Add(new Varies(Message));
                return _components[index];
            }
        }
    }

    /// <summary>
    /// A value whose type is not declared. The parser puts a GenericComposite in Data when the text
    /// holds separators, and a GenericPrimitive otherwise.
    /// </summary>
    public class Varies : IType
    {
        public Varies(IMessage message)
        {
            Message = message;
            Data = new GenericPrimitive(message);
        }

        public IType Data { get; set; }

        public IMessage Message { get; }

        public string TypeName => Data.TypeName;
    }

    internal static class TypeFactory
    {
        internal static IType Create(Type type, IMessage message)
        {
            return (IType)Activator.CreateInstance(type, message);
        }
    }
}
