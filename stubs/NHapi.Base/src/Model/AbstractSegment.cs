// Stand-in for NHapi (NHapi.Base.Model.AbstractSegment): a segment's numbered fields, each with its
// data type and the repetitions read into it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NHapi.Base.Model
{
    public abstract class AbstractSegment : ISegment
    {
        private readonly List<Type> _types = new List<Type>();
        private readonly List<List<IType>> _reps = new List<List<IType>>();

        protected AbstractSegment(IGroup parent)
        {
            ParentStructure = parent;
        }

        public IGroup ParentStructure { get; }

        public IMessage Message => ParentStructure?.Message;

        public virtual string GetStructureName()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Declares the data type of field <paramref name="number"/> (from 1). Fields that are not
        /// declared hold Varies.
        /// </summary>
        protected void add(int number, Type type)
        {
            EnsureField(number);
            _types[number - 1] = type;
        }

        public int NumFields()
        {
            return _types.Count;
        }

        /// <summary>
        /// Repetition <paramref name="rep"/> (from 0) of field <paramref name="number"/> (from 1).
        /// Asking for the repetition after the last one adds it empty.
        /// </summary>
        public IType GetField(int number, int rep)
        {
            if (number < 1)
                throw new HL7Exception(string.Format("Field {0} does not exist in segment {1}", number, GetStructureName()));
            EnsureField(number);
            var reps = _reps[number - 1];
            if (rep < reps.Count)
                return reps[rep];
            if (rep > reps.Count)
                throw new HL7Exception(string.Format("Can't get repetition {0} of field {1} of segment {2}: there are only {3} repetitions",
                    rep, number, GetStructureName(), reps.Count));
            var type = _types[number - 1];
            IType item = type == typeof(Varies) ? new Varies(Message) : TypeFactory.Create(type, Message);
            reps.Add(item);
            return item;
        }

        public IType[] GetField(int number)
        {
            return number <= _reps.Count ? _reps[number - 1].ToArray() : new IType[0];
        }

        public int GetTotalFieldRepetitionsUsed(int number)
        {
            return number >= 1 && number <= _reps.Count ? _reps[number - 1].Count : 0;
        }

        protected T[] GetTypedField<T>(int number) where T : IType
        {
            return GetField(number).Cast<T>().ToArray();
        }

        private void EnsureField(int number)
        {
            while (_types.Count < number)
            {
                _types.Add(typeof(Varies));
                _reps.Add(new List<IType>());
            }
        }
    }

    /// <summary>A segment with no declared fields (Z segments and others the model lacks).</summary>
    public class GenericSegment : AbstractSegment
    {
        private readonly string _name;

        public GenericSegment(IGroup parent, string name) : base(parent)
        {
            _name = name;
        }

        public override string GetStructureName()
        {
            return _name;
        }
    }
}
