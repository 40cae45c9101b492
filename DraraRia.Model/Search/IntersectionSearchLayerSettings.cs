/*
 * Names the fields an intersection layer uses for each street's name and leading directional, plus
 * two LSN fields. Each starts empty, so an unconfigured street field adds no condition.
 */
using DraraRia.Model.Settings.SearchLayer;

namespace DraraRia.Model.Search
{
    public class IntersectionSearchLayerSettings : SearchLayerSettings
    {
        public string LSN1FieldName { get; set; } = string.Empty;
        public string LSN2FieldName { get; set; } = string.Empty;

        public string StreetName1FieldName { get; set; } = string.Empty;
        public string StreetName2FieldName { get; set; } = string.Empty;
        public string StreetPreDir1FieldName { get; set; } = string.Empty;
        public string StreetPreDir2FieldName { get; set; } = string.Empty;
    }
}
