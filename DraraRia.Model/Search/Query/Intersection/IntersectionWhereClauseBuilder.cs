/*
 * Turns parsed intersection parts into a where clause for one intersection layer. It tests each
 * street's directional by equality and each street name by LIKE with the layer wildcard appended.
 * Municipality, zip and county become OR-joined LIKE lists, and the state is tested by equality. A
 * condition is added only when its value is present and its field name is not on the bad list.
 * Each is written as a line starting with " AND ", and the first " AND " is removed at the end.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Model.Search.Query.Base;
using System;

namespace DraraRia.Model.Search.Query.Intersection
{
    public class IntersectionWhereClauseBuilder
        : WhereClauseBuilder<IIntersectionSearchLayer, IntersectionSearchLayerSettings, IntersectionQueryParts>,
        IIntersectionWhereClauseBuilder
    {
        private const string WildCardSearchIndicator = "*";

        public IntersectionWhereClauseBuilder(IBadLayerFieldNames badLayerFieldNames) : base(badLayerFieldNames)
        {
        }

        protected override string BuildWhereClauseInternal(IIntersectionSearchLayer searchLayer,
            IntersectionQueryParts queryParts)
        {
            var wildCard = searchLayer.Settings.StreetNameWildcard;
            var fieldName = searchLayer.Settings.StreetPreDir1FieldName;
            var value = queryParts.StreetPreDir1;
            if (ShouldAddWhereClause(value, fieldName)) QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");

            fieldName = searchLayer.Settings.StreetName1FieldName;
            // "*" is swapped for the layer wildcard before the presence check. With an empty
            // wildcard setting, "*" is simply removed, so a name of only "*" adds no condition.
            value = queryParts.StreetName1.Replace(WildCardSearchIndicator, wildCard);
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " LIKE '" + EscapeValue(value) + wildCard + "') ");

            fieldName = searchLayer.Settings.StreetPreDir2FieldName;
            value = queryParts.StreetPreDir2;
            if (ShouldAddWhereClause(value, fieldName)) QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");

            fieldName = searchLayer.Settings.StreetName2FieldName;
            value = queryParts.StreetName2.Replace(WildCardSearchIndicator, wildCard);
            if (ShouldAddWhereClause(value, fieldName))
                QueryBuilder.AppendLine(" AND (" + fieldName + " LIKE '" + EscapeValue(value) + wildCard + "') ");

            fieldName = searchLayer.Settings.MunicipalityFieldName;
            var valuesToSearch = queryParts.Municipality;
            // Written out as the same test the list overload of ShouldAddWhereClause makes.
            if (HasValues(valuesToSearch) && IsFieldNameValid(fieldName))
                QueryBuilder.AppendLine(" AND (" + GetWhereClauseForItemsInArray(fieldName, valuesToSearch, wildCard) + ") ");

            fieldName = searchLayer.Settings.ZipCodeFieldName;
            valuesToSearch = queryParts.ZipCode;
            if (HasValues(valuesToSearch) && IsFieldNameValid(fieldName))
                QueryBuilder.AppendLine(" AND (" + GetWhereClauseForItemsInArray(fieldName, valuesToSearch, wildCard) + ") ");

            fieldName = searchLayer.Settings.CountyFieldName;
            valuesToSearch = queryParts.County;
            if (HasValues(valuesToSearch) && IsFieldNameValid(fieldName))
                QueryBuilder.AppendLine(" AND (" + GetWhereClauseForItemsInArray(fieldName, valuesToSearch, wildCard) + ") ");

            fieldName = searchLayer.Settings.StateFieldName;
            value = queryParts.State;
            if (ShouldAddWhereClause(value, fieldName)) QueryBuilder.AppendLine(" AND (" + fieldName + " = '" + EscapeValue(value) + "') ");

            var finalWhereClause = QueryBuilder.ToString();
            // Removes the five-character " AND " that begins the first line. An empty buffer
            // yields an empty clause.
            if (finalWhereClause.Length > 5)
            {
                finalWhereClause = finalWhereClause.Substring(5); // removes the leading AND
            }
            return finalWhereClause;
        }
    }
}
