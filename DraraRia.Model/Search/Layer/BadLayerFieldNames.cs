/*
 * Lists the field names that mark a search field as unusable: the empty string, NONE and INVALID.
 */
using System.Collections.Generic;

namespace DraraRia.Model.Search.Layer
{
    public class BadLayerFieldNames : IBadLayerFieldNames
    {
        public BadLayerFieldNames()
        {
            // Matched with List.Contains, so the check is exact and case-sensitive: "none" is not
            // treated as bad.
            FieldNames = new List<string>
            {
                string.Empty,
                "NONE",
                "INVALID"
            };
        }

        public List<string> FieldNames { get; }
    }
}
