/*
 * Provides the shared machinery for where-clause builders: a reusable text buffer, the checks for
 * whether a value and field name earn a condition, quote escaping and OR-joined LIKE lists.
 * BuildWhereClause clears the buffer, lets the subclass append its conditions and finish the text,
 * writes the result to the console and returns it. Field names are judged against the injected
 * list of bad names.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Settings.SearchLayer;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Query.Base
{
    public abstract class WhereClauseBuilder<TSearchLayer, TSearchLayerSettings, TQueryParts>
        : IWhereClauseBuilder<TSearchLayer, TSearchLayerSettings, TQueryParts>
        where TSearchLayer : ISearchLayer<TSearchLayerSettings>
        where TSearchLayerSettings : SearchLayerSettings
        where TQueryParts : IQueryParts
    {
        private readonly IBadLayerFieldNames badLayerFieldNames;

        protected WhereClauseBuilder(IBadLayerFieldNames badLayerFieldNames)
        {
            this.badLayerFieldNames = badLayerFieldNames;
            QueryBuilder = new StringBuilder();
        }

        /// <summary>
        /// Shared by all calls on one instance and cleared only in BuildWhereClause, so calls on
        /// the same builder must not overlap.
        /// </summary>
        protected StringBuilder QueryBuilder { get; }

        protected abstract string BuildWhereClauseInternal(TSearchLayer searchLayer, TQueryParts queryParts);

        protected static string EscapeValue(string value)
        {
            // Doubles single quotes, so O'NEIL becomes O''NEIL inside a quoted literal. A null
            // value stays null, which string concatenation then treats as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Joins one LIKE per value with OR, then drops the last four characters, the trailing " OR
        /// ". With no values the text is empty and the cut length would be negative, so callers
        /// check HasValues first. Example: field ZIP, values [123, 456] and wildcard "%" give ZIP
        /// LIKE '123%' OR ZIP LIKE '456%'.
        /// </summary>
        protected static string GetWhereClauseForItemsInArray(string fieldName, IList<string> values, string wildcard)
        {
            var builder = "";
            foreach (var value in values) builder += fieldName + " LIKE '" + EscapeValue(value) + wildcard + "' OR ";

            return builder.Substring(0, builder.Length - 4); // removes the trailing 'OR'
        }

        protected static bool HasValue(string value)
        {
            // Whitespace-only text counts as no value.
            return value != null && value.Trim() != "";
        }

        protected static bool HasValues(IList<string> values)
        {
            // Counts entries only, so a list holding one blank string still counts as having
            // values.
            return values.Count > 0;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match against the bad names. An unset empty field name is
        /// therefore rejected, while "none" passes.
        /// </summary>
        protected bool IsFieldNameValid(string fieldName)
        {
            return !badLayerFieldNames.FieldNames.Contains(fieldName);
        }

        protected bool ShouldAddWhereClause(string value, string fieldName)
        {
            return HasValue(value) && IsFieldNameValid(fieldName);
        }

        protected bool ShouldAddWhereClause(IList<string> values, string fieldName)
        {
            return HasValues(values) && IsFieldNameValid(fieldName);
        }

        public string BuildWhereClause(TSearchLayer searchLayer, TQueryParts queryParts)
        {
            // Clearing first keeps conditions from an earlier call on this instance out of the
            // result.
            QueryBuilder.Clear();
            var finalWhereClause = BuildWhereClauseInternal(searchLayer, queryParts);
            System.Console.WriteLine("The Where Clause for " + searchLayer.Name + " is " + finalWhereClause);
            return finalWhereClause;
        }
    }
}
