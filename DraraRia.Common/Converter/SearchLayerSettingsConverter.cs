/*
 * Chooses which search layer settings subclass to build from a JSON object by looking for a field
 * that only that subclass has.
 */
using System;
using DraraRia.Model.Search;
using DraraRia.Model.Settings.SearchLayer;
using Newtonsoft.Json.Linq;

namespace DraraRia.Common.Converter
{
    public class SearchLayerSettingsConverter : JsonCreationConverter<SearchLayerSettings>
    {
        protected override SearchLayerSettings Create(Type objectType, JObject jsonObject)
        {
            // Checked first, so an object holding both fields becomes address point settings; an
            // object with neither field gives null.
            if (jsonObject["HouseNumberFieldName"] != null)
            {
                return new AddressPointSearchLayerSettings();
            }

            if (jsonObject["StreetName1FieldName"] != null)
            {
                return new IntersectionSearchLayerSettings();
            }

            return null;
        }
    }
}
