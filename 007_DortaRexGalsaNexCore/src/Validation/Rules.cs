/*
 * Runs per-property validation rules against an object and records which ones fail. Each rule is a
 * handler delegate bound to one RuleArgs instance and a priority. The manager stores rules by
 * property name, together with the properties to check again when that property changes.
 * ValidationRules looks up the manager through its target's runtime type, runs a property's rules
 * in list order, and records each result in BrokenRulesCollection under the rule's name. Before
 * each call the args' outputs are reset, and the handler then writes Description, Severity and
 * StopProcessing into them. CommonRules supplies handlers that read the named property by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Core.Validation
{
    /// <summary>
    /// Only Error counts against IsValid, ErrorCount and GetFirstBrokenRule; Warning and
    /// Information entries are still kept in BrokenRules.
    /// </summary>
    public enum RuleSeverity
    {
        Error,
        Warning,
        Information
    }

    /// <summary>
    /// What a rule checks (a property) and, once it ran, what it found.
    /// </summary>
    [Serializable]
    public class RuleArgs
    {
        public RuleArgs(string propertyName)
        {
            PropertyName = propertyName;
            // Invoke also resets Severity to Error before every run, so a handler only sets it to
            // lower the severity of its failure.
            Severity = RuleSeverity.Error;
        }

        /// <summary>
        /// Keys the rule list in the manager and forms the tail of the rule name, so it is fixed
        /// once built.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Written by a handler when it fails and copied into the BrokenRule; Invoke clears it
        /// before each run.
        /// </summary>
        public string Description { get; set; }

        public RuleSeverity Severity { get; set; }

        /// <summary>
        /// Set by a broken rule to skip the property's remaining rules.
        /// </summary>
        public bool StopProcessing { get; set; }

        public override string ToString()
        {
            return PropertyName;
        }
    }

    /// <summary>
    /// Returns true when the rule holds; false makes the rule broken for the target.
    /// </summary>
    public delegate bool RuleHandler(object target, RuleArgs e);

    public delegate bool RuleHandler<T, R>(T target, R e) where R : RuleArgs;

    /// <summary>
    /// A rule bound to its arguments; rules of a property run by Priority, lowest first.
    /// </summary>
    public interface IRuleMethod : IComparable<IRuleMethod>
    {
        string RuleName { get; }
        RuleArgs RuleArgs { get; }
        int Priority { get; }
        bool Invoke(object target);
    }

    /// <summary>
    /// Pairs a typed handler with one args instance that is reused on every run, and the same
    /// instance serves every target that shares the manager.
    /// </summary>
    internal class RuleMethod<T, R> : IRuleMethod where R : RuleArgs
    {
        private readonly RuleHandler<T, R> _handler;
        private readonly R _args;

        public RuleMethod(RuleHandler<T, R> handler, R args, int priority)
        {
            _handler = handler;
            _args = args;
            Priority = priority;
            RuleName = "rule://" + handler.Method.Name + "/" + args.PropertyName;
        }

        public string RuleName { get; private set; }
        public RuleArgs RuleArgs { get { return _args; } }
        public int Priority { get; private set; }

        /// <summary>
        /// Clears the outputs left by the previous run, then casts the target to T; a target of
        /// another type throws InvalidCastException.
        /// </summary>
        public bool Invoke(object target)
        {
            _args.Description = null;
            _args.Severity = RuleSeverity.Error;
            _args.StopProcessing = false;
            return _handler((T)target, _args);
        }

        /// <summary>
        /// Orders by Priority alone; rules of equal priority compare as equal.
        /// </summary>
        public int CompareTo(IRuleMethod other)
        {
            return Priority.CompareTo(other.Priority);
        }
    }

    /// <summary>
    /// A rule that failed on an object.
    /// </summary>
    [Serializable]
    public class BrokenRule
    {
        /// <summary>
        /// Copies the args' values now, because the shared args are overwritten on the rule's next
        /// run.
        /// </summary>
        internal BrokenRule(IRuleMethod rule)
        {
            RuleName = rule.RuleName;
            Property = rule.RuleArgs.PropertyName;
            Description = rule.RuleArgs.Description;
            Severity = rule.RuleArgs.Severity;
        }

        public string RuleName { get; private set; }
        public string Property { get; private set; }
        public string Description { get; private set; }
        public RuleSeverity Severity { get; private set; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// The rules an object breaks now.
    /// </summary>
    [Serializable]
    public class BrokenRulesCollection : List<BrokenRule>
    {
        /// <summary>
        /// Rescans the list on each read and counts only Error entries.
        /// </summary>
        public int ErrorCount
        {
            get { return this.Count(r => r.Severity == RuleSeverity.Error); }
        }

        /// <summary>
        /// The first Error for that property in list order; null when there is none or the property
        /// only has warnings.
        /// </summary>
        public BrokenRule GetFirstBrokenRule(string property)
        {
            return this.FirstOrDefault(r => r.Property == property && r.Severity == RuleSeverity.Error);
        }

        /// <summary>
        /// Drops any earlier entry with this rule name, then adds a fresh one when broken, so each
        /// rule name appears at most once and a rule that passes again disappears.
        /// </summary>
        internal void Set(IRuleMethod rule, bool broken)
        {
            RemoveAll(r => r.RuleName == rule.RuleName);
            if (broken) Add(new BrokenRule(rule));
        }

        public override string ToString()
        {
            // One description per line, warnings included; a null description becomes an empty
            // line.
            return string.Join(Environment.NewLine, this.Select(r => r.Description));
        }
    }

    /// <summary>
    /// The rules of one business class, by property, with the properties to check again when one
    /// changes.
    /// </summary>
    public class ValidationRulesManager
    {
        /// <summary>
        /// Property name to its rules and dependants; every access goes through a lock on this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<string, RulesList> _rules = new Dictionary<string, RulesList>();

        /// <summary>
        /// With create false an unknown property yields null; with true an empty list is added and
        /// returned. The lock covers only the lookup and the insert, not later use of the list.
        /// </summary>
        internal RulesList GetRulesForProperty(string propertyName, bool create)
        {
            lock (_rules)
            {
                RulesList list;
                if (!_rules.TryGetValue(propertyName, out list) && create)
                {
                    list = new RulesList();
                    _rules.Add(propertyName, list);
                }
                return list;
            }
        }

        internal IEnumerable<string> Properties
        {
            // A copy of the keys, so callers can loop over it while rules are being added.
            get { lock (_rules) return _rules.Keys.ToList(); }
        }

        public void AddRule(IRuleMethod rule)
        {
            GetRulesForProperty(rule.RuleArgs.PropertyName, true).Add(rule);
        }

        /// <summary>
        /// Creates a list for propertyName even when it has no rules, so it shows up in Properties.
        /// A dependant that is already listed is not added twice.
        /// </summary>
        public void AddDependantProperty(string propertyName, string dependantPropertyName)
        {
            List<string> list = GetRulesForProperty(propertyName, true).GetDependancyList(true);
            if (!list.Contains(dependantPropertyName)) list.Add(dependantPropertyName);
        }
    }

    /// <summary>
    /// The validation rules of one object: the class's rules (added once per class, from
    /// AddBusinessRules) run against this object, and what they find is kept in BrokenRules.
    /// </summary>
    [Serializable]
    public class ValidationRules
    {
        /// <summary>
        /// Not serialized, so after deserialization it is null until SetTarget; Manager reads
        /// _target.GetType() and needs it set.
        /// </summary>
        [NonSerialized]
        private object _target;
        /// <summary>
        /// Serialized with the object, so the results of the last check travel with it.
        /// </summary>
        private readonly BrokenRulesCollection _brokenRules = new BrokenRulesCollection();

        internal ValidationRules(object target)
        {
            _target = target;
        }

        internal void SetTarget(object target)
        {
            _target = target;
        }

        private ValidationRulesManager Manager
        {
            get { return SharedValidationRules.GetManager(_target.GetType(), true); }
        }

        public BrokenRulesCollection BrokenRules
        {
            get { return _brokenRules; }
        }

        public bool IsValid
        {
            // Reflects only the last check run; reading it runs no rules.
            get { return _brokenRules.ErrorCount == 0; }
        }

        public void AddRule(RuleHandler handler, string propertyName)
        {
            AddRule(handler, new RuleArgs(propertyName), 0);
        }

        public void AddRule(RuleHandler handler, RuleArgs args)
        {
            AddRule(handler, args, 0);
        }

        public void AddRule(RuleHandler handler, RuleArgs args, int priority)
        {
            // Rebinds the untyped handler's method and target as the generic delegate, so one
            // RuleMethod type serves both forms. The method must match the (object, RuleArgs)
            // signature.
            Manager.AddRule(new RuleMethod<object, RuleArgs>((RuleHandler<object, RuleArgs>)Delegate.CreateDelegate(typeof(RuleHandler<object, RuleArgs>), handler.Target, handler.Method), args, priority));
        }

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName)
        {
            // Uses priority 0 and fresh default args (Error severity).
            Manager.AddRule(new RuleMethod<T, RuleArgs>(handler, new RuleArgs(propertyName), 0));
        }

        public void AddRule<T, R>(RuleHandler<T, R> handler, R args) where R : RuleArgs
        {
            Manager.AddRule(new RuleMethod<T, R>(handler, args, 0));
        }

        /// <summary>
        /// When propertyName changes, dependantPropertyName's rules run too (and the other way
        /// round when bidirectional).
        /// </summary>
        public void AddDependantProperty(string propertyName, string dependantPropertyName, bool isBidirectional = false)
        {
            Manager.AddDependantProperty(propertyName, dependantPropertyName);
            if (isBidirectional) Manager.AddDependantProperty(dependantPropertyName, propertyName);
        }

        /// <summary>
        /// Visits every property that has a list, including ones created only by
        /// AddDependantProperty, so dependants need no separate pass.
        /// </summary>
        public void CheckRules()
        {
            foreach (string property in Manager.Properties)
                CheckRulesFor(property);
        }

        /// <summary>
        /// Runs the property, then each of its direct dependants once; with A→B and B→C,
        /// CheckRules("A") runs A and B but not C.
        /// </summary>
        public void CheckRules(string propertyName)
        {
            CheckRulesFor(propertyName);
            RulesList list = Manager.GetRulesForProperty(propertyName, false);
            List<string> dependants = list == null ? null : list.GetDependancyList(false);
            if (dependants != null)
                foreach (string dependant in dependants.ToList())
                    CheckRulesFor(dependant);
        }

        /// <summary>
        /// Once a broken rule has set StopProcessing, the later rules are cleared from BrokenRules
        /// without running, so their old failures do not linger. A passing rule's StopProcessing
        /// has no effect.
        /// </summary>
        private void CheckRulesFor(string propertyName)
        {
            RulesList list = Manager.GetRulesForProperty(propertyName, false);
            if (list == null) return;
            bool stop = false;
            // A copy of the list as GetList(true) returns it, so rules added during the loop are
            // not seen.
            foreach (IRuleMethod rule in list.GetList(true).ToList())
            {
                if (stop)
                {
                    _brokenRules.Set(rule, false);
                    continue;
                }
                bool broken = !rule.Invoke(_target);
                _brokenRules.Set(rule, broken);
                stop = broken && rule.RuleArgs.StopProcessing;
            }
        }
    }

    /// <summary>
    /// Rules most classes need, reading the property the arguments name.
    /// </summary>
    public static class CommonRules
    {
        /// <summary>
        /// Finds a public or non-public instance property by the args' name; returns null when
        /// there is no such property.
        /// </summary>
        private static object GetValue(object target, RuleArgs e)
        {
            return target.GetType().GetProperty(e.PropertyName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                ?.GetValue(target, null);
        }

        /// <summary>
        /// Null, empty or a missing property fails; a non-string value throws InvalidCastException
        /// at the cast.
        /// </summary>
        public static bool StringRequired(object target, RuleArgs e)
        {
            if (!string.IsNullOrEmpty((string)GetValue(target, e))) return true;
            e.Description = e.PropertyName + " required";
            return false;
        }

        /// <summary>
        /// Null passes. With MaxLength 5, "abcde" passes and "abcdef" fails. The args must be
        /// MaxLengthRuleArgs or the cast throws.
        /// </summary>
        public static bool StringMaxLength(object target, RuleArgs e)
        {
            int max = ((MaxLengthRuleArgs)e).MaxLength;
            var value = (string)GetValue(target, e);
            if (value == null || value.Length <= max) return true;
            e.Description = string.Format("{0} can not exceed {1} characters", e.PropertyName, max);
            return false;
        }

        /// <summary>
        /// A null or missing value fails, and a value equal to the minimum passes: with min 0, -1
        /// fails and 0 passes. The boxed value must unbox to exactly T, so an int property checked
        /// with MinValueRuleArgs&lt;long&gt; throws.
        /// </summary>
        public static bool MinValue<T>(object target, RuleArgs e) where T : IComparable
        {
            T min = ((MinValueRuleArgs<T>)e).MinValue;
            object value = GetValue(target, e);
            if (value != null && ((T)value).CompareTo(min) >= 0) return true;
            e.Description = string.Format("{0} can not be less than {1}", e.PropertyName, min);
            return false;
        }

        [Serializable]
        public class MaxLengthRuleArgs : RuleArgs
        {
            public MaxLengthRuleArgs(string propertyName, int maxLength) : base(propertyName)
            {
                MaxLength = maxLength;
            }

            public int MaxLength { get; private set; }
        }

        [Serializable]
        public class MinValueRuleArgs<T> : RuleArgs
        {
            public MinValueRuleArgs(string propertyName, T minValue) : base(propertyName)
            {
                MinValue = minValue;
            }

            public T MinValue { get; private set; }
        }
    }
}

namespace DortaRex.GalsaNex.Core.Validation
{
    /// <summary>
    /// Thrown when an object that breaks its rules is saved.
    /// </summary>
    [System.Serializable]
    public class ValidationException : System.Exception
    {
        public ValidationException(string message) : base(message) { }

        /// <summary>
        /// Serialization constructor, so the exception can be rebuilt after it is serialized.
        /// </summary>
        protected ValidationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
