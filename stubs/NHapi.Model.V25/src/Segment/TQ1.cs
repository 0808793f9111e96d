// Stand-in for NHapi (NHapi.Model.V25.Segment.TQ1): the timing/quantity segment.
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;

namespace NHapi.Model.V25.Segment
{
    public class TQ1 : AbstractSegment
    {
        /// <summary>
        /// Adds ten fields only, by number and type, skipping TQ1-6 and TQ1-12 onward; NHapi's TQ1
        /// defines every TQ1 field with its required flag, repetition limit and length.
        /// </summary>
        public TQ1(IGroup parent) : base(parent)
        {
            add(1, typeof(SI));
            add(2, typeof(CQ));
            add(3, typeof(RPT));
            add(4, typeof(TM));
            add(5, typeof(CQ));
            add(7, typeof(TS));
            add(8, typeof(TS));
            add(9, typeof(CWE));
            add(10, typeof(TX));
            add(11, typeof(TX));
        }

        /// <summary>TQ1-1.</summary>
        public SI SetIDTQ1 => (SI)GetField(1, 0);

        /// <summary>TQ1-2.</summary>
        public CQ Quantity => (CQ)GetField(2, 0);

        /// <summary>TQ1-3.</summary>
        public RPT GetRepeatPattern(int rep)
        {
            return (RPT)GetField(3, rep);
        }

        public int RepeatPatternRepetitionsUsed => GetTotalFieldRepetitionsUsed(3);

        /// <summary>TQ1-4.</summary>
        public TM[] GetExplicitTime()
        {
            return GetTypedField<TM>(4);
        }

        public int ExplicitTimeRepetitionsUsed => GetTotalFieldRepetitionsUsed(4);

        /// <summary>TQ1-5.</summary>
        public CQ[] GetRelativeTimeAndUnits()
        {
            return GetTypedField<CQ>(5);
        }

        public int RelativeTimeAndUnitsRepetitionsUsed => GetTotalFieldRepetitionsUsed(5);

        /// <summary>TQ1-7.</summary>
        public TS StartDateTime => (TS)GetField(7, 0);

        /// <summary>TQ1-8.</summary>
        public TS EndDateTime => (TS)GetField(8, 0);

        /// <summary>TQ1-9.</summary>
        public CWE GetPriority(int rep)
        {
            return (CWE)GetField(9, rep);
        }

        public CWE[] GetPriority()
        {
            return GetTypedField<CWE>(9);
        }

        public int PriorityRepetitionsUsed => GetTotalFieldRepetitionsUsed(9);

        /// <summary>TQ1-10.</summary>
        public TX ConditionText => (TX)GetField(10, 0);

        /// <summary>TQ1-11.</summary>
        public TX TextInstruction => (TX)GetField(11, 0);
    }
}
