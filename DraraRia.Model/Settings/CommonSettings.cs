/*
 * Holds application-wide map settings as plain properties: the Bing Maps key, scale levels, dialog
 * captions and messages, label size, a file filter, configuration keys and layer lists. No logic
 * here reads or checks them.
 */
namespace DraraRia.Model.Settings
{
    public class CommonSettings
    {
        public string BingMapsApiKey { get; set; }
        public int BuildingScale { get; set; }
        public string ConfirmExitCaption { get; set; }
        public string ConfirmExitMessage { get; set; }
        public int DefaultLabelTextSize { get; set; }
        public int DefaultScale { get; set; }
        public string GeoDatabaseFileFilter { get; set; }
        public string GisCachePathKey { get; set; }
        public string GisDataConnectionStringKey { get; set; }
        public string InvalidLicenseCaption { get; set; }
        public string InvalidLicenseMessage { get; set; }
        /// <summary>
        /// This is a single string, distinct from the LayerOrderNumbering class, which keeps its
        /// data as a string array.
        /// </summary>
        public string LayerOrderNumbering { get; set; }
        public string LayersToHideOnStartup { get; set; }
        public string LayersToSetOpacity { get; set; }
        public int MaximumScale { get; set; }
        public int MinimumScale { get; set; }
        public int OverviewScale { get; set; }
        public int ParcelScale { get; set; }
        public int StreetScale { get; set; }
        public int ZoomInterval { get; set; }
    }
}
