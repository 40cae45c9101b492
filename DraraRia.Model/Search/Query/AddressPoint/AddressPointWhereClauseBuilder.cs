/*
 * Turns parsed address-point query parts into a where-clause string for one layer, reading each
 * part's field name from the layer's settings. Each part with a value and a usable field name
 * appends one line starting with " AND (" to the shared buffer. The street-name line leaves its
 * parenthesis open for the alias step to close. At the end the leading " AND " is cut off. Quoted
 * values have single quotes doubled, and list parts become LIKE conditions joined by OR.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Query.Base;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Query.AddressPoint
{
    public class AddressPointWhereClauseBuilder :
        WhereClauseBuilder<IAddressPointSearchLayer, AddressPointSearchLayerSettings, AddressPointQueryParts>,
        IAddressPointWhereClauseBuilder
    {
        /// <summary>
        /// A "*" typed in a street name is swapped for the layer's own wildcard text before the
        /// LIKE pattern is built.
        /// </summary>
        private const string WildCardSearchIndicator = "*";

        public AddressPointWhereClauseBuilder(IBadLayerFieldNames badLayerFieldNames)
            : base(badLayerFieldNames)
        {
        }

        /// <summary>
        /// Runs from the base BuildWhereClause after it has cleared the buffer, so the result holds
        /// only this query's conditions.
        /// </summary>
        protected override string BuildWhereClauseInternal(IAddressPointSearchLayer layer, AddressPointQueryParts parsedQuery)
        {
            AssembleClauses(layer, parsedQuery);

            return GetFinalWhereClause();
        }

        /// <summary>
        /// Appends conditions in a fixed order. The street-name step and the alias step must stay
        /// adjacent, because the first opens a parenthesis that the second closes. Example: house
        /// number 12, street MAIN and state OH, with all fields configured, give house number, then
        /// street name with alias, then state.
        /// </summary>
        private void AssembleClauses(IAddressPointSearchLayer layer, AddressPointQueryParts parsedQuery)
        {
            // If OR values supplied for a given QueryPart, combine with OR

            var wildCard = layer.Settings.StreetNameWildcard;
            BuildHouseNumberClause(parsedQuery.HouseNumber, layer.Settings.HouseNumberFieldName);

            BuildStreetPreDirClause(parsedQuery.StreetPreDir, layer.Settings.StreetPreDirFieldName);

            BuildStreetNameClause(parsedQuery.StreetName, layer.Settings.StreetNameFieldName, layer.Settings.StreetAliasFieldName, wildCard);

            BuildStreetTypeClause(parsedQuery.StreetType, layer.Settings.StreetTypeFieldName);

            BuildStreetSufDirClause(parsedQuery.StreetSufDir, layer.Settings.StreetSufDirFieldName);

            BuildUnitNumberClause(parsedQuery.UnitNumber, layer.Settings.UnitNumberFieldName);

            BuildMunicipalityClause(parsedQuery.Municipality, layer.Settings.MunicipalityFieldName, wildCard);

            BuildZipCodeClause(parsedQuery.ZipCode, layer.Settings.ZipCodeFieldName, wildCard);

            BuildCountyWhereClause(parsedQuery.County, layer.Settings.CountyFieldName, wildCard);
            BuildStateClause(parsedQuery.State, layer.Settings.StateFieldName);
        }

        private void BuildCountyWhereClause(IList<string> values, string fieldName, string wildcard)
        {
            if (ShouldAddWhereClause(values, fieldName))
                QueryBuilder.AppendLine(" AND (" + GetWhereClauseForItemsInArray(fieldName, values, wildcard) + ") ");
        }

        /// <summary>
        /// Builds an equality test on the house number. A trimmed all-digit value such as " 12 " is
        /// compared unquoted as field = 12. Anything else, such as "12A", is compared as quoted
        /// text with its quotes doubled.
        /// </summary>
        private void BuildHouseNumberClause(string value, string fieldName)
        {
            if (ShouldAddWhereClause(value, fieldName))
            {
                var trimmed = value.Trim();
                if (IsWholeNumber(trimmed))
                    QueryBuilder.AppendLine(" AND (" + fieldName + " = " + trimmed + ") ");
                else
                    QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");
            }
        }

        /// <summary>
        /// Accepts only the characters 0 to 9 and rejects the empty string. Signs, decimal points
        /// and inner spaces all lead to a quoted comparison.
        /// </summary>
        private static bool IsWholeNumber(string value)
        {
            if (value.Length == 0) return false;
            foreach (var c in value)
                if (c < '0' || c > '9') return false;
            return true;
        }

        /// <summary>
        /// Example: values [SPRINGFIELD, SHELBYVILLE] with wildcard "%" append AND (field LIKE
        /// 'SPRINGFIELD%' OR field LIKE 'SHELBYVILLE%').
        /// </summary>
        private void BuildMunicipalityClause(IList<string> values, string fieldName, string wildcard)
        {
            if (ShouldAddWhereClause(values, fieldName))
                QueryBuilder.AppendLine(" AND (" + GetWhereClauseForItemsInArray(fieldName, values, wildcard) + ") ");
        }

        /// <summary>
        /// The state is matched by exact equality, with no wildcard.
        /// </summary>
        private void BuildStateClause(string value, string fieldName)
        {
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");
        }

        /// <summary>
        /// Example: with wildcard "%", "MAIN" becomes LIKE 'MAIN%' and "MA*N" becomes LIKE 'MA%N%'.
        /// An empty wildcard setting removes "*" and appends nothing.
        /// </summary>
        private void BuildStreetNameClause(string streetName, string streetNameFieldName, string streetAliasFieldName, string wildcard)
        {
            if (ShouldAddWhereClause(streetName, streetNameFieldName))
            {
                streetName = streetName.Replace(WildCardSearchIndicator, wildcard);
                // The parenthesis opened here is closed by BuildStreetAliasClause, which must run
                // next in both of its branches.
                QueryBuilder.AppendLine(" AND (" + streetNameFieldName + " LIKE '" + EscapeValue(streetName) + wildcard + "'");
                // Receives the already-substituted name, so the alias is searched with the same
                // pattern as the street name.
                BuildStreetAliasClause(streetName, streetAliasFieldName, wildcard);
            }
        }

        /// <summary>
        /// Either adds an OR on the alias field and closes the group, giving (name LIKE 'MAIN%' OR
        /// alias LIKE 'MAIN%'), or, when the alias field name is unusable, only closes it. The
        /// caller has already checked the value, so only the field name decides which branch runs.
        /// </summary>
        private void BuildStreetAliasClause(string value, string fieldName, string wildcard)
        {
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" OR " + fieldName + " LIKE '" + EscapeValue(value) + wildcard + "')");
            else
                QueryBuilder.AppendLine(") ");

        }

        private void BuildStreetPreDirClause(string value, string fieldName)
        {
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");
        }

        private void BuildStreetTypeClause(string value, string fieldName)
        {
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");
        }

        private void BuildStreetSufDirClause(string value, string fieldName)
        {
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");
        }

        private void BuildUnitNumberClause(string value, string fieldName)
        {
            // LIKE is used with no wildcard appended and no "*" substitution. The value therefore
            // matches as typed, including any pattern characters it already holds.
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " LIKE '" + EscapeValue(value) + "') ");
        }

        private void BuildZipCodeClause(IList<string> values, string fieldName, string wildcard)
        {
            if (ShouldAddWhereClause(values, fieldName))
                QueryBuilder.AppendLine(" AND (" + GetWhereClauseForItemsInArray(fieldName, values, wildcard) + ") ");
        }

        /// <summary>
        /// Cuts the first five characters, which are the " AND " that opens every appended line.
        /// Text of five characters or fewer is returned unchanged, so a query with no conditions
        /// yields an empty string.
        /// </summary>
        private string GetFinalWhereClause()
        {
            var whereClause = QueryBuilder.ToString();
            if (whereClause.Length > 5)
            {
                whereClause = whereClause.Substring(5); // removes the leading AND
            }
            return whereClause;
        }
    }
}
