/*
 * Combines child filter expressions under one logical operator and renders them either as readable
 * text or as query text for NHibernate or MS SQL parameter naming. Both rendering paths have the
 * same shape: AND and OR join the children's output with the keyword, OR wraps the result in
 * parentheses, and NOT wraps only the first child. The SQL path picks the child compile method
 * once from the naming and hands the same parameters list to every child in list order. The
 * operator and children are set at construction and persisted through RegisterState.
 */
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Core.Sql.Filtration {
    [Serializable]
    public class CombinedFilterExpression : MobileObject, IFilterExpression, ICompiledObject {
        private CombinedFilterExpression() {
        }

        /// <summary>
        /// A null sequence throws here, but null elements are accepted and only fail when a compile
        /// method calls into them.
        /// </summary>
        internal CombinedFilterExpression(JoinType type, IEnumerable<IFilterExpression> expressions) {
            if (expressions == null) {
                throw new ArgumentNullException("expressions");
            }

            _expressions = new MobileList<IFilterExpression>(expressions);
            _operator = type;
        }

        private MobileList<IFilterExpression> _expressions;
        private JoinType _operator;

        protected MobileList<IFilterExpression> Expressions {
            get { return _expressions; }
        }

        protected JoinType Operator {
            get { return _operator; }
        }

        public string CompileToString() {
            switch (Operator) {
                case JoinType.And:
                case JoinType.Or: {
                        var result = string.Join(" " + Operator.AsString() + " ",
                            Expressions.Select(e => e.CompileToString()));

                        // Only OR is bracketed: with children x and y, And yields "x AND y" and Or
                        // yields "(x OR y)", so an OR nested inside an AND keeps its grouping,
                        // since SQL binds AND tighter than OR.
                        if (Operator == JoinType.Or) {
                            return "(" + result + ")";
                        }

                        return result;
                    }
                case JoinType.Not: {
                        // NOT renders just the first child; further children are ignored, and an
                        // empty list gives "NOT ()".
                        return string.Format("{0} ({1})", Operator.AsString(),
                            Expressions.Select(e => e.CompileToString()).FirstOrDefault());
                    }
                default:
                    throw new NotSupportedException(string.Format("Unsupported operator: {0}", Operator));
            }
        }

        public override string ToString() {
            return CompileToString();
        }

        public string CompileToNHibernateQuery(IList<IFilterParameter> parameters) {
            return CompileToSql(parameters, ParametersNaming.NHibernate);
        }

        public string CompileToMsSqlQuery(IList<IFilterParameter> parameters) {
            return CompileToSql(parameters, ParametersNaming.MsSql);
        }

        private string CompileToSql(IList<IFilterParameter> parameters, ParametersNaming naming) {
            // The delegate fixes which compile method each child gets, so nested expressions use
            // the same parameter naming as their parent.
            Func<IFilterExpression, IList<IFilterParameter>, string> compile;
            switch (naming) {
                case ParametersNaming.NHibernate: {
                        compile = (e, p) => e.CompileToNHibernateQuery(p);
                        break;
                    }
                case ParametersNaming.MsSql: {
                        compile = (e, p) => e.CompileToMsSqlQuery(p);
                        break;
                    }
                default:
                    throw new NotSupportedException(string.Format("Unsupported parameters naming: {0}", naming));
            }

            switch (Operator) {
                case JoinType.And:
                case JoinType.Or: {
                        var result = string.Join(" " + Operator.AsString() + " ",
                            Expressions.Select(e => compile(e, parameters)));

                        if (Operator == JoinType.Or) {
                            return "(" + result + ")";
                        }

                        return result;
                    }
                case JoinType.Not: {
                        return Operator.AsString() + " (" + 
                            Expressions.Select(e => compile(e, parameters)).FirstOrDefault() + ")";
                    }
                default:
                    throw new NotSupportedException(string.Format("Unsupported operator: {0}", Operator));
            }
        }

        /// <summary>
        /// Base state is registered first, then both fields under fixed string keys, with getState
        /// passed through unchanged to every call.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_expressions", ref _expressions, getState);
            this.GetOrSet(info, "_operator", ref _operator, getState);
        }
    }
} // namespace DortaRex.GalsaNex.Core.Sql.Filtration
