/*
 * Keeps dosing calculators and their rules in an XML document, with each wrapper reading and
 * writing attributes straight on its element and caching nothing. CalculatorList loads the root,
 * then finds or creates a Calculator element by its Type attribute and builds the matching
 * CalculatorBase subclass through reflection. A calculator's Rule child elements are wrapped in
 * CalculatorRule objects on every read and sorted by CalculatorRuleComparer. A rule tests a value
 * with Matches and gives the bounds of neighbouring ranges through GetNextRunMin and
 * GetPrevRuleMax. Changes are written into the shared document and come out through GetXMLString.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Subclasses are built by CalculatorList.GetCalculatorOfType with a single XmlNode argument.
    /// Activator finds only public constructors, so each subclass needs a public constructor of
    /// that shape.
    /// </summary>
    public class CalculatorBase
    {
        private XmlNode _node;
        
        public event EventHandler RuleAdded, RuleRemoved, RulesUpdated;

        protected CalculatorBase(XmlNode node)
        {
            _node = node;
        }

        public string Name
        {
            get { return XMLUtil.GetAttribute(_node, "Name", string.Empty); }
            set { XMLUtil.SetAttribute(_node, "Name", value); }
        }

        public int VitalIndex
        {
            // A missing attribute reads as 0; text that is not numeric makes int.Parse throw.
            get { return int.Parse(XMLUtil.GetAttribute(_node, "VitalIndex", "0")); }
            set { XMLUtil.SetAttribute(_node, "VitalIndex", value.ToString()); }
        }

        public CalculatorRule[] Rules
        {
            get
            {
                // Each read makes new wrapper objects over the current Rule elements. Setting a
                // property on one writes through to the XML, but adding or removing rules needs a
                // fresh read.
                var rules = new List<CalculatorRule>();
                foreach (XmlNode node in _node.SelectNodes("Rule"))
                    rules.Add(new CalculatorRule(node, this));
                rules.Sort(new CalculatorRuleComparer());
                return rules.ToArray();
            }
        }

        /// <summary>
        /// Adds a new calculator rule of type Between to this calculator object
        /// </summary>
        /// <param name="comparison"></param>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <param name="doses"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public CalculatorRule AppendRule(ComparisonType comparison, decimal? val1, decimal? val2, decimal? doses, string msg)
        {
            // This overload takes two bounds, so it accepts only Between; the other comparisons
            // use the single-value overload.
            if (comparison != ComparisonType.Between)
                throw new ArgumentException("parameter comparison can only be 'Between'", "comparison");

            var newRule = BaseAppendRule(comparison, val1, val2, doses, msg);
            OnAddRule(newRule);
            return newRule;
        }

        /// <summary>
        /// Adds a new calculator rule of type Equals, Greater/LessThan(orEqual) to this calculator object
        /// </summary>
        /// <param name="comparison"></param>
        /// <param name="val1"></param>
        /// <param name="doses"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public CalculatorRule AppendRule(ComparisonType comparison, decimal? val1, decimal? doses, string msg)
        {
            var newRule = BaseAppendRule(comparison, val1, null, doses, msg);
            OnAddRule(newRule);
            return newRule;
        }

        protected CalculatorRule BaseAppendRule(ComparisonType comparison, decimal? val1, decimal? val2, decimal? doses = null, string msg = null)
        {
            // The element is attached before its attributes are set. The initializer sets
            // Comparison first so that the Between clamping in the Value1 and Value2 setters is
            // already in force when the bounds are written.
            var newNode = _node.OwnerDocument.CreateElement("Rule");
            _node.AppendChild(newNode);
            return new CalculatorRule(newNode, this)
            {
                Comparison = comparison,
                Value1 = val1,
                Value2 = val2,
                GiveUnits = doses,
                Message = msg
            };
        }

        public virtual void UpdateRules(CalculatorRule editedRule)
        {
            // Subscribers get empty EventArgs, so the edited rule does not reach them.
            OnRulesUpdated(editedRule);
        }

        public virtual void OnRulesUpdated(CalculatorRule editedRule)
        {
            if (RulesUpdated != null)
                RulesUpdated(this, new EventArgs());
        }

        public virtual void OnAddRule(CalculatorRule rule)
        {
            if (RuleAdded != null)
                RuleAdded(this, new EventArgs());
        }
        
        public void RemoveRule(CalculatorRule rule)
        {
            // The rule's element is detached first, so the Rules read below already leaves it out.
            // When exactly two remain, the first in sorted order is rewritten as LessThanOrEqual
            // through its wrapper, which writes to XML.
            rule._node.ParentNode.RemoveChild(rule._node);
            if (rule.Calculator.Rules.Length == 2)
                rule.Calculator.Rules[0].Comparison = ComparisonType.LessThanOrEqual;
            OnRemoveRule(rule);
        }

        public virtual void OnRemoveRule(CalculatorRule rule)
        {
            if (RuleRemoved != null)
                RuleRemoved(this, new EventArgs());
        }

        public void Delete()
        {
            // Detaches the calculator element from the list; this object keeps the detached node.
            _node.ParentNode.RemoveChild(_node);
        }
    }

    public class CalculatorRule
    {
        internal XmlNode _node;
        /// <summary>
        /// Held weakly, so Calculator returns null once the parent wrapper has been collected.
        /// </summary>
        private WeakReference _parentRef;

        internal CalculatorRule(XmlNode node, CalculatorBase parent)
        {
            _node = node;
            _parentRef = new WeakReference(parent);
        }

        public CalculatorBase Calculator
        {
            get
            {
                if (!_parentRef.IsAlive) return null;
                return (CalculatorBase)_parentRef.Target;
            }
        }

        public decimal? Value2
        {
            get
            {
                // A missing attribute falls back to "0", so null comes back only when the stored
                // text is empty. Text is parsed and written with the current culture.
                string num = XMLUtil.GetAttribute(_node, "Val2", "0");
                return string.IsNullOrEmpty(num) ? (decimal?)null : decimal.Parse(num);
            }
            set
            {
                // For Between rules the upper bound is raised so the range is never inverted. With
                // Value1 at 10, setting Value2 to 8 stores 10.
                if (value.HasValue && Value1.HasValue && Comparison == ComparisonType.Between
                    && Value1.Value > value.Value)
                    value = Value1.Value;
                XMLUtil.SetAttribute(_node, "Val2", value.HasValue ? value.Value.ToString() : null);
            }
        }

        public decimal? Value1
        {
            get
            {
                string num = XMLUtil.GetAttribute(_node, "Val1", "0");
                return string.IsNullOrEmpty(num) ? (decimal?)null : decimal.Parse(num);
            }
            set
            {
                XMLUtil.SetAttribute(_node, "Val1", value.HasValue ? value.Value.ToString() : null);
                // Value1 is written first, then a lower Value2 is pushed up. With Value2 at 10,
                // setting Value1 to 12 makes both 12.
                if (value.HasValue && Value2.HasValue && Comparison == ComparisonType.Between
                    && value.Value > Value2.Value)
                    Value2 = value.Value;
            }
        }

        public decimal? GiveUnits
        {
            get
            {
                string num = XMLUtil.GetAttribute(_node, "Give", "0");
                return string.IsNullOrEmpty(num) ? (decimal?)null : decimal.Parse(num);
            }
            set
            {
                XMLUtil.SetAttribute(_node, "Give", value.HasValue ? value.Value.ToString() : null);
            }
        }

        public string Message
        {
            get { return XMLUtil.GetAttribute(_node, "Message", string.Empty); }
            set { XMLUtil.SetAttribute(_node, "Message", value); }
        }

        public ComparisonType Comparison
        {
            // A missing Compare attribute reads as Equals; a name that is not a ComparisonType
            // makes Enum.Parse throw.
            get { return (ComparisonType)Enum.Parse(typeof(ComparisonType), XMLUtil.GetAttribute(_node, "Compare", ComparisonType.Equals.ToString())); }
            set { XMLUtil.SetAttribute(_node, "Compare", value.ToString()); }
        }

        internal bool Matches(decimal intVal)
        {
            // Between is inclusive at both ends. A null Value1, a null bound, or a comparison type
            // not listed here gives false.
            switch (Comparison)
            {
                case ComparisonType.Equals:
                    return intVal == Value1;
                case ComparisonType.GreaterThan:
                    if (Value1.HasValue)
                        return intVal > Value1.Value;
                    break;
                case ComparisonType.LessThan:
                    if (Value1.HasValue)
                        return intVal < Value1.Value;
                    break;
                case ComparisonType.LessThanOrEqual:
                    if (Value1.HasValue)
                        return intVal <= Value1.Value;
                    break;
                case ComparisonType.Between:
                    if (Value1.HasValue && Value2.HasValue)
                        return intVal >= Value1.Value && intVal <= Value2.Value;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Gives the lowest value the following rule should start at. Whole-number bounds step up
        /// by one unless the next rule's type keeps the shared edge. LessThan 5 followed by Equals
        /// gives 6, followed by Between gives 5. Between 1 to 5 gives 6, or 5 when followed by
        /// GreaterThan. Fractional bounds come back unchanged.
        /// </summary>
        internal decimal? GetNextRunMin(ComparisonType nextRuleType)
        {
            switch (Comparison)
            {
                case ComparisonType.Equals:
                    return Value1;
                case ComparisonType.GreaterThan:
                    return null;
                case ComparisonType.LessThan:
                    if (Value1.HasValue && Value1.Value % decimal.One == 0 &&
                        nextRuleType != ComparisonType.Between && nextRuleType != ComparisonType.GreaterThan)
                        return Value1 + decimal.One;
                    return Value1;
                case ComparisonType.LessThanOrEqual:
                    // Here the step of one applies whatever the fraction: LessThanOrEqual 4.5
                    // gives 5.5 unless the next rule is GreaterThan.
                    return (nextRuleType != ComparisonType.GreaterThan) ? Value1 + decimal.One : Value1;
                case ComparisonType.Between:
                    if (Value2.HasValue && Value2.Value % decimal.One == 0 &&
                        nextRuleType != ComparisonType.GreaterThan)
                        return Value2 + decimal.One;
                    return Value2;
            }
            return null;
        }

        /// <summary>
        /// Gives the highest value the preceding rule should end at. GreaterThan 10 gives 9,
        /// GreaterThan 10.5 gives 10.5, and Between 3 to 8 gives 2. The open-below types give null.
        /// </summary>
        internal decimal? GetPrevRuleMax(ComparisonType prevRuleType)
        {
            switch (Comparison)
            {
                case ComparisonType.Equals:
                    return Value1;
                case ComparisonType.GreaterThan:
                    if (Value1.HasValue && Value1.Value % decimal.One == 0)
                        return Value1 - decimal.One;
                    return Value1;
                case ComparisonType.LessThan:
                    return null;
                case ComparisonType.LessThanOrEqual:
                    return null;
                case ComparisonType.Between:
                    if (Value1.HasValue && Value1.Value % decimal.One == 0)
                        return Value1 - decimal.One;
                    return Value1;
            }
            return null;
        }
    }

    public class CalculatorList
    {
        private XmlNode _rootNode;

        public CalculatorList(string rawXml)
        {
            if (string.IsNullOrEmpty(rawXml))
            {
                // A null or empty string starts an empty root so that lookups and creation still
                // work.
                rawXml = "<CalculatorList/>";
            }
            var doc = new XmlDocument();
            doc.LoadXml(rawXml);
            _rootNode = doc.DocumentElement;
        }

        public string GetXMLString()
        {
            return _rootNode.OuterXml;
        }

        public CalculatorBase GetCalculatorOfType(string typeName, bool create)
        {
            // Takes the first Calculator element whose Type attribute equals typeName exactly.
            var node = _rootNode.SelectSingleNode("Calculator[@Type='" + typeName + "']");
            if (node == null && create)
            {
                node = _rootNode.OwnerDocument.CreateElement("Calculator");
                XMLUtil.SetAttribute(node, "Type", typeName);
                _rootNode.AppendChild(node);
            }
            if (node != null)
            {
                // The name is tried as given, then prefixed with this namespace. If both fail,
                // type stays null and CreateInstance throws.
                var type = Type.GetType(typeName);
                if (type == null)
                    type = Type.GetType("DortaRex.GalsaNex.Objects.Business." + typeName);
                return (CalculatorBase)Activator.CreateInstance(type, new object[] { node });
            }
            // Reached only when no element matched and create was false.
            return null;
        }
    }

    internal class CalculatorRuleComparer : IComparer<CalculatorRule>
    {
        public int Compare(CalculatorRule x, CalculatorRule y)
        {
            // Different comparison types are ordered LessThan, then LessThanOrEqual, then the
            // value-based types, then GreaterThan. For LessThanOrEqual against LessThan the first
            // test is excluded and the second returns 1, so LessThan sorts first. Equals against
            // Between falls through to comparing Value1.
            if (x.Comparison != y.Comparison)
            {
                if ((x.Comparison == ComparisonType.LessThan || x.Comparison == ComparisonType.LessThanOrEqual || y.Comparison == ComparisonType.GreaterThan)
                    && !(x.Comparison == ComparisonType.LessThanOrEqual && y.Comparison == ComparisonType.LessThan))
                    return -1;
                if (x.Comparison == ComparisonType.GreaterThan || y.Comparison == ComparisonType.LessThan || y.Comparison == ComparisonType.LessThanOrEqual)
                    return 1;
                return x.Value1.Value.CompareTo(y.Value1.Value);
            }
            // Rules of the same type are ordered by Value1, then by Value2 when both have one.
            // Value1 must be set on both rules, or .Value throws.
            int compBetweenRes = x.Value1.Value.CompareTo(y.Value1.Value);
            int compValRes = (x.Value2.HasValue && y.Value2.HasValue) ? x.Value2.Value.CompareTo(y.Value2.Value) : 0;
            return compBetweenRes == 0 ? compValRes : compBetweenRes;
        }
    }
}
