/*
 * Keeps an ordered list of numeric bands, loaded from an XML node, so that each band starts where
 * the one before it ends. The constructor adds five default bands when the node supplies none.
 * Adding, removing or editing a rule first runs RecalculateRules and only then raises the base
 * notification, so listeners see boundaries that are already realigned. FindFirstRule then picks
 * the band for a value by scanning the rules in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    public class SlidingScaleCalculator : CalculatorBase
    {
        public SlidingScaleCalculator(XmlNode node)
            : base(node)
        {
            const int BSLOW = 50;
            const int BSHIGH = 100;
            const int BRLOW = 101;
            const int BRHGIH = 200;
            const int EVLOW = 201;
            const int EVHIGH = 300;

            // Defaults apply only when no rules were loaded: below 50, 50 to 100, 101 to 200, 201
            // to 300, and above 300, in that order.
            if (this.Rules.Length == 0)
            {
                this.BaseAppendRule(ComparisonType.LessThan, BSLOW, null);
                this.BaseAppendRule(ComparisonType.Between, BSLOW, BSHIGH, null);
                this.BaseAppendRule(ComparisonType.Between, BRLOW, BRHGIH, null);
                this.BaseAppendRule(ComparisonType.Between, EVLOW, EVHIGH, null);
                this.BaseAppendRule(ComparisonType.GreaterThan, EVHIGH, null);
            }
        }

        public override void OnAddRule(CalculatorRule rule)
        {
            RecalculateRules(rule);
            base.OnAddRule(rule);
        }

        public override void OnRemoveRule(CalculatorRule rule)
        {
            RecalculateRules(rule);
            base.OnRemoveRule(rule);
        }

        public override void UpdateRules(CalculatorRule editedRule)
        {
            RecalculateRules(editedRule);
            this.OnRulesUpdated(editedRule);
        }

        public void RecalculateRules(CalculatorRule editedRule)
        {
            CalculatorRule[] rules = this.Rules;

            // Each adjacent pair is compared once, front to back. A later rule's start is changed
            // in place, so that change is already visible when the same rule becomes the earlier
            // one of the next pair.
            for (int i = 0; i < rules.Length - 1; i++)
            {
                CalculatorRule rule1 = rules[i + 1];
                CalculatorRule rule2 = rules[i];
                decimal? nextBegin = rule2.GetNextRunMin(rule1.Comparison);
                decimal? prevEnd = rule1.GetPrevRuleMax(rule2.Comparison);

                // nextBegin is where the later rule should start, given the earlier one. A
                // mismatch is acted on only when the later rule has a start value of its own.
                if (nextBegin != null && rule1.Value1 != null && rule1.Value1.Value != nextBegin.GetValueOrDefault())
                {
                    // Rules are matched by their XML node. When the earlier rule is the edited
                    // one, the later rule gives way and moves its start.
                    if (rule2._node == editedRule._node)
                    {
                        rule1.Value1 = nextBegin;
                    }
                    else if (rule1.Comparison == ComparisonType.GreaterThan)
                    {
                        rule1.Value1 = nextBegin;
                    }
                    else if (rule2.Comparison == ComparisonType.Between)
                    {
                        // The earlier band's end is pulled to prevEnd but never below its own
                        // start; the later start is then recomputed from that new end.
                        rule2.Value2 = Math.Max(prevEnd.Value, rule2.Value1.Value);
                        nextBegin = rule2.GetNextRunMin(rule1.Comparison);
                        rule1.Value1 = nextBegin;
                    }
                    else
                    {
                        // Otherwise the earlier rule's bound is moved to meet the later rule.
                        rule2.Value1 = prevEnd;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first rule in list order whose Matches accepts the value, so where bands
        /// overlap the earlier one wins. Returns null when no rule matches.
        /// </summary>
        public CalculatorRule FindFirstRule(decimal intVal)
        {
            foreach (CalculatorRule calc in this.Rules)
            {
                if (calc.Matches(intVal))
                {
                    return calc;
                }
            }

            return null;
        }
    }

    public class SlidingScaleCalculatorRule : CalculatorRule
    {
        internal SlidingScaleCalculatorRule(XmlNode node, CalculatorBase parent)
            : base(node, parent)
        {
        }
    }
}
