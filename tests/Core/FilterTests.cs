/*
 * Checks that filter expressions compile to NHibernate and SQL Server text with numbered
 * parameters, that a SQL template's values become parameters, and that list criteria turn into
 * HQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using Xunit;

namespace GalsaNex.Tests.Core
{
    public class FilterTests
    {
        [Fact]
        public void FilterCompilesToParameterizedSql()
        {
            IFilterExpression filter = ExtraFilter.And(
                ExtraFilter.Equals("PatientGuid", Guid.Empty),
                ExtraFilter.Or(ExtraFilter.In("SeqNo", new List<int> { 1, 2 }), ExtraFilter.IsNull("EndDate")));

            var hql = new List<IFilterParameter>();
            // HQL binds a whole list to one parameter, so the IN takes :Param_1 holding both 1 and
            // 2. Parameters are numbered in the order the expression tree is walked.
            Assert.Equal("PatientGuid = :Param_0 AND (SeqNo IN (:Param_1) OR EndDate IS NULL)", filter.CompileToNHibernateQuery(hql));
            Assert.Equal(new object[] { 1, 2 }, hql[1].Values.ToArray());

            var sql = new List<IFilterParameter>();
            // SQL Server gets one parameter per list item, so the IN expands to @Param_1 and
            // @Param_2, and three parameters are collected in all.
            Assert.Equal("PatientGuid = @Param_0 AND (SeqNo IN (@Param_1, @Param_2) OR EndDate IS NULL)", filter.CompileToMsSqlQuery(sql));
            Assert.Equal(3, sql.Count);

            // Column names are checked when the filter is built, so a name containing a semicolon
            // and spaces throws before any SQL exists.
            Assert.Throws<ArgumentException>(() => ExtraFilter.Equals("Name; DROP TABLE x", 1));
        }

        [Fact]
        public void ParameterizableValueBecomesParameters()
        {
            var today = new DateTime(2026, 1, 31);
            // Each {0}, {1} placeholder in the template becomes the next parameter, holding its
            // value: 7 as @Param_0 and today as @Param_1.
            IFilterExpression filter = ExtraFilter.GreaterThan("EndDate", ParameterizableValue.Create("DATEADD(day, -{0}, {1})", 7, today));

            var sql = new List<IFilterParameter>();
            Assert.Equal("EndDate > DATEADD(day, -@Param_0, @Param_1)", filter.CompileToMsSqlQuery(sql));
            Assert.Equal(new object[] { 7, today }, sql.Select(p => p.Value).ToArray());
            // CompileToString puts the values inline instead: the number bare and the date quoted
            // in yyyy-MM-dd HH:mm:ss form.
            Assert.EndsWith("> DATEADD(day, -7, '2026-01-31 00:00:00')", filter.CompileToString());
        }

        [Fact]
        public void ListCriteriaBuildsHql()
        {
            var crit = new ListCriteria(typeof(CoreNoteList))
            {
                Filter = ExtraFilter.GreaterThanOrEqual("SeqNo", 2),
                Sorting = ExtraFilter.SortBy(Columns.SeqNo, SortOrder.Desc)
            };
            IList<IFilterParameter> parameters;
            // The FROM clause names the list's item entity, CoreNote, by its full type name; the
            // filter adds WHERE and the sort adds ORDER BY.
            Assert.Equal("FROM GalsaNex.Tests.Core.CoreNote WHERE SeqNo >= :Param_0 ORDER BY SeqNo DESC", crit.GetFromStatement(out parameters));
            Assert.Equal(2, parameters[0].Value);
        }
    }
}
