/*
 * Builds an ArcGIS Runtime map from local .geodatabase files and profile settings, and registers
 * address-point and intersection layers for search. CreateMap drives the whole process: it resets
 * two static lists, reads the layer order table, and loads every selected geodatabase at once
 * while pumping the dispatcher. It then adds a results graphics layer and the aerial or service
 * layers. Each layer is collected in the static MapLayers list under a display name of the form
 * number_name, and the layers are added to the map in descending display-name order. Feature
 * tables whose name matches no order entry are named "xxx" and left out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Esri.ArcGISRuntime.Controls;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Layers;
using JetBrains.Annotations;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Search;
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Repository.Local;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Map.Infrastructure;
using DraraRia.ViewModel.Map.Loader;
using NLog;
using DraraRia.Model.Settings;


namespace GarteNor.Map.Infrastructure
{
    public class ArcGisMapCreator : IArcGisMapCreator {
        /// <summary>
        /// The profile's GisDataLayers and the hide and opacity lists are read once, here. The
        /// layer order table and the Bing key are read again on every CreateMap call.
        /// </summary>
        public ArcGisMapCreator(ISearchLayerSettingsLoader searchLayerSettingsLoader,
            IJsonLabelPropertiesLoader labelPropertiesLoader,
            IJsonSettingsRepository jsonSettingsRepository,
            ILocalProfileRepository localProfileRepository,
            IApplicationSettings applicationSettings,
            IMapScaleProvider mapScaleProvider,
            ISearchableLayers searchableLayers,
            ISearchLayerFactory searchLayerFactory,
            IPath path,
            IRuntimeSettings runtimeSettings,
            ILocalCommonSettingsRepository commonSettingsRepository)
        {
            dataLayers = applicationSettings.CurrentProfile.GisDataLayers;
            searchLoader = searchLayerSettingsLoader;
            this.labelPropertiesLoader = labelPropertiesLoader;
            settingsRepository = jsonSettingsRepository;
            profileRepository = localProfileRepository;
            this.applicationSettings = applicationSettings;
            this.mapScaleProvider = mapScaleProvider;
            this.searchableLayers = searchableLayers;
            this.searchLayerFactory = searchLayerFactory;
            this.path = path;
            this.runtimeSettings = runtimeSettings;
            this.commonSettingsRepository = commonSettingsRepository;
            layersToHide = GetLayersToHide(commonSettingsRepository);
            layersToSetOpacity = GetLayersToSetOpacity(commonSettingsRepository);

            ///By default, .NET doesn't support TLS 1.2, so need to explicitly set the Security Protocol to use TLS 1.2 -
            ///https://msdn.microsoft.com/en-us/library/system.net.servicepointmanager.securityprotocol(v=vs.110).aspx
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        public Esri.ArcGISRuntime.Controls.Map CreateMap() {
            var map = new Esri.ArcGISRuntime.Controls.Map();
            // The lists are static, so they are emptied of an earlier map's layers and order
            // entries first.
            MapLayers.Clear();
            LayerOrderNumbering.Clear();

            SetInitialViewpoint(map);

            // Must run before the geodatabases load, because GetLayerDisplayName reads
            // LayerOrderNumbering to name each feature layer.
            SetLayerOrderNumbering();

            // The dispatcher keeps running while the geodatabases load, and the layers are added
            // only once every file has finished.
            var loadingFrame = new DispatcherFrame();
            // ContinueWith fires whether the load task completes or faults, so the frame is
            // released in either case. Errors for each file are also caught inside
            // LoadGeodatabaseAsync.
            LoadAllGeodatabasesAsync().ContinueWith(t => loadingFrame.Continue = false);
            Dispatcher.PushFrame(loadingFrame);
            // Added straight to MapLayers rather than through AddLayerToList. Its 400 prefix
            // places it among the numbered layers in the final sort.
            CreateResultsLayer();

            // Has to run before GetAerialLayerURIs, which copies bingMapsApiKey into every
            // BingLayer it builds.
            SetBingMapsApiKey();

            GetAerialLayerURIs();
 
            AddAllLayersToMap(map);

            return map;
        }

        private static void AddLayerToList(Layer lyr) {
            // "xxx" is the name GetLayerDisplayName gives a table with no matching order entry.
            // Such layers are dropped, and every other name is kept.
            if(lyr.DisplayName != "xxx")
            MapLayers.Add(lyr);
        }

        private static FeatureLayer CreateFeatureLayer([NotNull] GeodatabaseFeatureTable table) {
            try {
                // ID keeps the raw table name, which LoadLabelProperties and the search layers use
                // as their key. Any exception here logs a warning and returns null, and the caller
                // skips a null layer.
                return new FeatureLayer {ID = table.Name, DisplayName = GetLayerDisplayName(table.Name), FeatureTable = table};
            }
            catch(Exception e) {
                Logger.Warn("Error in CreateFeatureLayer for table name: " + table.Name + " - " + e.Message);
            }

            return null;
        }

        /// <summary>
        /// Searches the folder and all of its subfolders. A missing or null folder throws, and the
        /// caller catches that for each folder.
        /// </summary>
        private static List<string> FindGeodatabaseFiles(string subfolder) {
            ///Don't append Tasks.Run to this --> it screws up the async..

            return
                Directory
                    .GetFiles(subfolder, "*.geodatabase", SearchOption.AllDirectories)
                    .ToList();
            
        }

        private static string GetLayerDisplayName(string tableName) {
            try {
                // Entries are tried from shortest suffix to longest, and the first suffix the
                // table name ends with wins. With "Roads:200" and "MajorRoads:100", table
                // "CountyMajorRoads" matches "Roads" first and becomes "200_CountyMajorRoads".
                foreach(var kvp in LayerOrderNumbering.OrderBy(p => p.Item1.Length)) {
                    if(tableName.EndsWith(kvp.Item1)) {
                        return kvp.Item2 + "_" + tableName;
                    }
                }
            }
            catch(Exception) { }

            // Any exception during the search is swallowed, so such tables also end up as "xxx".
            return "xxx";
        }

        private static bool IsAddressPointLayer(Layer lyr) {
            // Display names end with the table name, so this is really a test on the table name's
            // suffix. An "xxx" layer never matches.
            return lyr.DisplayName.EndsWith("AddressPoints");
        }

        private static bool IsIntersectionLayer(FeatureLayer lyr) {
            return lyr.DisplayName.EndsWith("Intersections");
        }

        private void AddAerialLayer(Layer layer, string layerName, bool isVisible = false) {
            // A name of "600_Bing" becomes "600_BingAerial". The numeric prefix comes from the
            // settings and decides the layer's position in the sort.
            layer.DisplayName = layerName + "Aerial";

            layer.MinScale = Constants.AerialMinScale;
            layer.IsVisible = isVisible;

            AddLayerToList(layer);
        }

        private void AddAllLayersToMap(Esri.ArcGISRuntime.Controls.Map map) {
            // Display names are compared as text, so "600_BingAerial" is added before
            // "400_ResultsLayer", which is added before "200_Roads". Prefixes sort numerically
            // only when they have the same number of digits.
            foreach(var layr in MapLayers.OrderByDescending(element => element.DisplayName)) {
                map.Layers.Add(layr);

                Console.WriteLine(layr.DisplayName);
            }
        }

        /// <summary>
        /// Used only when the profile has no AerialLayerURIs setting. The default Bing layer starts
        /// hidden.
        /// </summary>
        private void AddDefaultAerialLayer() {
            var layer = new BingLayer {Key = bingMapsApiKey, MapStyle = BingLayer.LayerType.AerialWithLabels};

            AddAerialLayer(layer, "600_Bing");
        }

        private void AddLayerIfSearchable(FeatureLayer layer) {
            // Both suffix checks run on their own. A layer is registered only when the settings
            // loader returns settings for it and the resulting search layer is valid.
            if(IsAddressPointLayer(layer)) {
                var searchLayer = CreateAddressPointLayer(layer);

                if(searchLayer != null && searchLayer.IsValid) searchableLayers.AddressPointSearchLayers.Add(searchLayer);
            }

            if(IsIntersectionLayer(layer)) {
                var searchLayer = CreateIntersectionLayer(layer);

                if(searchLayer != null && searchLayer.IsValid) searchableLayers.IntersectionSearchLayers.Add(searchLayer);
            }
        }

        private bool AerialLayersSpecified() {
            return applicationSettings.CurrentProfile.ProfileSettings.ContainsKey(AerialLayerURIsKey);
        }

        private void CheckIfLayerShouldBeHiddenOnStartup(FeatureLayer lyr) {
            // The display name is upper-cased and each entry is compared as written, so an entry
            // matches only when it is in upper case. For example, "PARCELS" hides
            // "300_COUNTYPARCELS".
            if(layersToHide.Any(p => lyr.DisplayName.ToUpper().Contains(p))) lyr.IsVisible = false;
        }

        private void CheckIfLayerShouldHaveOpacitySet(FeatureLayer lyr) {
            // Entries have the form name:opacity, for example "PARCELS:0.5". Both sides of the
            // name check are upper-cased. Every matching entry is applied, so the last match wins.
            // An entry with no colon or a non-numeric value is skipped silently.
            foreach(var item in layersToSetOpacity) {
                try {
                    var parts = item.Split(':');

                    if(lyr.DisplayName.ToUpper().Contains(parts[0].ToUpper())) {
                        lyr.Opacity = double.Parse(parts[1], CultureInfo.InvariantCulture);
                    }
                }
                catch(Exception) { }
            }
        }

        private IAddressPointSearchLayer CreateAddressPointLayer(FeatureLayer lyr) {
            var searchLayerSetting = searchLoader.GetAddressPointSearchSettings(lyr);

            // A null from the settings loader means the layer is not searchable, and
            // AddLayerIfSearchable then registers nothing.
            if(searchLayerSetting == null) return null;
                
            var apslayer = searchLayerFactory.Create<IAddressPointSearchLayer, AddressPointSearchLayerSettings>(searchLayerSetting);

            // Name holds the numbered display name, and LayerName holds the raw table name.
            apslayer.Name = lyr.DisplayName;
            apslayer.LayerName = lyr.ID;
            apslayer.FeatureLayer = lyr;

            apslayer.IsValid = true;

            return apslayer;
        }

        private MapPoint CreateInitialMapPoint() {
            if(InitialViewPointSpecified()) {
                var initialViewpoint = GetInitialViewPointData();

                // The setting is "x,y" in WGS84 and is parsed with the invariant culture, so it
                // needs a dot as the decimal point. A parse error is not caught here and
                // propagates out of CreateMap.
                return new MapPoint(double.Parse(initialViewpoint[0], CultureInfo.InvariantCulture),
                    double.Parse(initialViewpoint[1], CultureInfo.InvariantCulture), SpatialReferences.Wgs84);
            }

            // Fixed fallback point, used when the profile has no InitialViewpoint entry.
            return new MapPoint(-82.599348, 39.717926, SpatialReferences.Wgs84);
        }

        private IIntersectionSearchLayer CreateIntersectionLayer(FeatureLayer lyr) {
            var searchLayerSetting = searchLoader.GetIntersectionSearchLayerSettings(lyr);

            // A layer with no intersection search settings gets no search layer, just as in
            // CreateAddressPointLayer.
            if(searchLayerSetting == null) return null;
            
            var ilayer = searchLayerFactory.Create<IIntersectionSearchLayer, IntersectionSearchLayerSettings>(searchLayerSetting);

            ilayer.Name = lyr.DisplayName;
            ilayer.LayerName = lyr.ID;
            ilayer.FeatureLayer = lyr;

            ilayer.IsValid = true;

            return ilayer;
        }

        private void CreateResultsLayer() {
            // GraphicsLayer holding search results. Its ID "ResultsLayer" is independent of the
            // numbered display name.
            var gLayer = new GraphicsLayer {ID = "ResultsLayer", DisplayName = "400_ResultsLayer"};

            MapLayers.Add(gLayer);
        }

        private bool FileIsSelectedInProfile(string[] gisDataFiles, [NotNull] string file) {
            // A null or empty list in the profile selects every file found. Otherwise a file
            // qualifies when any entry contains its file name as a substring.
            if(gisDataFiles == null || gisDataFiles.Length == 0) return true;

            var filename = path.GetFileName(file);

            return gisDataFiles.Any(p => p.Contains(filename));
        }

        private bool FileIsUnique([NotNull] ICollection<string> geoDatabaseFiles, string file) {
            // Compares file names only, case-sensitively. A file with the same name in a later
            // folder is skipped, so the first folder searched wins.
            return geoDatabaseFiles.Select(p => path.GetFileName(p)).All(p => p != path.GetFileName(file));
        }

        private void GetAerialLayerURIs()
        {

            // When the setting is absent, only the default Bing layer is added. When it is
            // present, the default is not added.
            if (!AerialLayersSpecified()) {
                AddDefaultAerialLayer();

                return;
            }

            // Entries are separated by '|', and each one has the form type,name,uri,visible. For
            // example, "3,500_Imagery,<uri>,Y" adds a visible ArcGISTiledMapServiceLayer named
            // "500_ImageryAerial".
            var layerFormats = applicationSettings.CurrentProfile.ProfileSettings[AerialLayerURIsKey].Split('|');

            foreach (var layerFormat in layerFormats) {
                try {
                    var elements = layerFormat.Split(',');
                    var layerName = elements[1].Trim();
                    var layerSourceUri = elements[2].Trim();
                    // The visibility flag counts as true for 1, TRUE, T, Y or YES, in any case.
                    // Any other value leaves the layer hidden.
                    var visible = new[] {"1", "TRUE", "T", "Y", "YES"}.Contains(elements[3].Trim().ToUpper());

                    // Each layer type can be given by name or by code 1 to 5. An unknown type adds
                    // nothing. Bing entries ignore the uri but still need four fields.
                    switch (elements[0].Trim().ToUpper()) {
                    case "BING":
                    case "BINGLAYER":
                    case "1":
                        var bingLayer = new BingLayer();
                        bingLayer.Key = bingMapsApiKey;
                        bingLayer.MapStyle = BingLayer.LayerType.AerialWithLabels;

                        AddAerialLayer(bingLayer, layerName, visible);

                        break;

                    case "IMAGESERVICELAYER":
                    case "ARCGISIMAGESERVICELAYER":
                    case "2":
                        var imageServiceLayer = new ArcGISImageServiceLayer(new Uri(layerSourceUri));

                        AddAerialLayer(imageServiceLayer, layerName, visible);
                        break;

                    case "TILEDMAPSERVICELAYER":
                    case "ARCGISTILEDMAPSERVICELAYER":
                    case "3":
                        var tiledServiceLayer = new ArcGISTiledMapServiceLayer(new Uri(layerSourceUri));

                        AddAerialLayer(tiledServiceLayer, layerName, visible);
                        break;

                    case "DYNAMICMAPSERVICELAYER":
                    case "ARCGISDYNAMICMAPSERVICELAYER":
                    case "4":
                        var dynamicServiceLayer = new ArcGISDynamicMapServiceLayer(new Uri(layerSourceUri));

                        AddAerialLayer(dynamicServiceLayer, layerName, visible);
                        break;

                    // Unlike the other cases, this layer keeps layerName unchanged as its display
                    // name, gets no minimum scale, and ignores the visibility flag. It is dropped
                    // if the name is "xxx".
                    case "FEATURELAYER":
                    case "5":
                        var serviceUri = new Uri (layerSourceUri);
                        var serviceTable = new ServiceFeatureTable();
                        serviceTable.ServiceUri = serviceUri.ToString();

                        var featureLayerLayer = new FeatureLayer ();

                        featureLayerLayer.ID = layerName;
                        featureLayerLayer.DisplayName = layerName;
                        featureLayerLayer.FeatureTable = serviceTable;

                        LoadLabelProperties(featureLayerLayer);

                        AddLayerToList(featureLayerLayer);

                        break;
                    }
                }
                catch {
                    // ignored
                }
            }
        }

        private string[] GetInitialViewPointData() {
            return applicationSettings.CurrentProfile.ProfileSettings[InitialViewpointKey].Split(',');
        }

        private IList<string> GetLayersToHide(ILocalCommonSettingsRepository commonSettingsRepository) {
            var layersToHide = commonSettingsRepository.GetCommonSettings().LayersToHideOnStartup;

            // Comma-separated, with empty entries removed. The same splitting is used for the
            // opacity list below.
            return layersToHide.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
        }

        private IList<string> GetLayersToSetOpacity(ILocalCommonSettingsRepository commonSettingsRepository)
        {
            var layersToSetOpacity = commonSettingsRepository.GetCommonSettings().LayersToSetOpacity;

            return layersToSetOpacity.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private IEnumerable<string> GetListOfGeodatabasesToLoad() {
            var gisDataSettings = settingsRepository.Load<GisDataSettings>("GisDataSettings.json");

            // The profile is looked up by the key AgencyId.ProfileId.
            var gisDataFiles = profileRepository.GetProfile(runtimeSettings.AgencyId + "." + runtimeSettings.ProfileId).GisDataFiles;

            var geoDatabaseFilesToLoad = new List<string>();

            // The runtime data folder comes first, so its files win when FileIsUnique compares
            // file names.
            var folders = new List<string> { runtimeSettings.GisDataFolder };

            folders.AddRange(gisDataSettings.GisDataPaths);

            // Folders are lower-cased and de-duplicated. A null path stays null, and the
            // FindGeodatabaseFiles call for it throws and is caught below.
            var uniqueFolders = from p in folders select p?.ToLower();

            var uniqueFolderList = (from p in uniqueFolders.Distinct() select p).ToList();

            foreach(var folder in uniqueFolderList) {
                try {
                    var subFolderGeoDatabaseFiles = FindGeodatabaseFiles(folder);

                    foreach(var file in subFolderGeoDatabaseFiles) {
                        if(FileIsSelectedInProfile(gisDataFiles, file) && FileIsUnique(geoDatabaseFilesToLoad, file))
                            geoDatabaseFilesToLoad.Add(file);
                    }
                }
                catch(Exception e) {
                    // A folder that cannot be searched is reported on the console and skipped. The
                    // remaining folders are still searched.
                    Console.WriteLine(e.Message);
                }
            }
            
            return geoDatabaseFilesToLoad;
        }

        private bool InitialViewPointSpecified() {
            return applicationSettings.CurrentProfile.ProfileSettings.ContainsKey(InitialViewpointKey);
        }

        private async Task LoadAllGeodatabasesAsync() {
            // ToList starts one load task per file, so all files open at the same time. The order
            // in which layers enter MapLayers does not matter, because AddAllLayersToMap sorts
            // them.
            var geoDatabaseLoadingTaskList = GetListOfGeodatabasesToLoad().Select(LoadGeodatabaseAsync).ToList();

            await Task.WhenAll(geoDatabaseLoadingTaskList);
        }

        private async Task LoadGeodatabaseAsync(string gdbPath) {
            try {
                var gdb = await Geodatabase.OpenAsync(gdbPath);
                
                foreach(var table in gdb.FeatureTables.ToList()) {
                    // Tables with no rows get no layer.
                    if(table.RowCount <= 0) continue;
                    var layer = CreateFeatureLayer(table);

                    if(layer == null) continue;

                    // Search registration, labels, visibility and opacity are all set before the
                    // layer enters MapLayers. CreateMap adds it to the map only after every file
                    // has loaded.
                    AddLayerIfSearchable(layer);
                    LoadLabelProperties(layer);
                    CheckIfLayerShouldBeHiddenOnStartup(layer);
                    CheckIfLayerShouldHaveOpacitySet(layer);
                    AddLayerToList(layer);
                }
            }
            catch (Exception e) {
                // These two messages indicate a damaged file. Only these cause the file to be
                // deleted and the user to be warned. Any other error is only logged.
                if ((e.Message.StartsWith("File opened that is not a database")) ||
                    (e.Message.StartsWith("The database disk image is malformed"))) {

                    Logger.Warn("Error in LoadGeodatabaseAsync while loading " + gdbPath + ":  " + e.Message);

                    DeleteGeodatabaseFile(gdbPath);

                    // The warning box appears at most once per instance, however many files fail,
                    // because the flag is never reset.
                    if (!MessageForGeodatabaseLoadingErrorAlreadyShown) {

                        MessageForGeodatabaseLoadingErrorAlreadyShown = true;
                        MessageBox.Show(
                            "There was an error loading at least one of the mapping files... " +
                            "After clicking OK in this windows, please Exit and Restart GarteNor to re-download the affected files...",
                            "Mapping Files Loading Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else Logger.Warn("Error in LoadGeodatabaseAsync while loading " + gdbPath + ":  " + e.Message);

            }
        }


        /// <summary>
        /// A failed delete is logged and otherwise ignored.
        /// </summary>
        private void DeleteGeodatabaseFile(string gdbPath) {
            try {
                File.Delete(gdbPath);

                Logger.Info("The faulty geodatabase '" + gdbPath + "' was deleted.");
            }
            catch (Exception e) {
                Logger.Warn("Error while deleting geodatabase '" + gdbPath + ":  " + e.Message);
            }
        }
        
        private void LoadLabelProperties(FeatureLayer lyr) {
            // An entry in the profile's GisDataLayers with the layer's ID takes precedence.
            // Without one, labels come from the JSON loader under the same ID.
            var layer = dataLayers.FirstOrDefault(p => p.GisDataLayerId == lyr.ID);

            if(layer == null)
                LoadLabelPropertiesFromJson(lyr);
            else
                lyr.Labeling = layer.LabelProperties;
        }

        private void LoadLabelPropertiesFromJson(FeatureLayer lyr) {
            lyr.Labeling = labelPropertiesLoader.LoadLabelProperties(lyr.ID);
        }

        private void SetInitialViewpoint(Esri.ArcGISRuntime.Controls.Map map) {
            // The scale is whatever the provider reports when CreateMap runs.
            var viewpoint = new ViewpointCenter(CreateInitialMapPoint(), mapScaleProvider.CurrentScale);

            map.InitialViewpoint = viewpoint;
        }

        private void SetLayerOrderNumbering() {
            // Carriage returns, line feeds and tabs are removed before the comma split, so the
            // setting can span lines. Spaces are kept as part of the names.
            var orderEntries = commonSettingsRepository.GetCommonSettings().LayerOrderNumbering
                .Replace("\r", "").Replace("\n", "").Replace("\t", "").Split(',');

            foreach(var orderEntry in orderEntries) {
                try {
                    var parts = orderEntry.Split(':');

                    // Each entry has the form suffix:number, for example "Roads:200", which
                    // becomes ("Roads", "200"). Anything after a second colon is ignored.
                    LayerOrderNumbering.Add(new Tuple<string, string>(parts[0], parts[1]));
                }
                catch(Exception e) {
                    // An entry without a colon, including an empty one from a trailing comma,
                    // throws here, is written to the console and is skipped.
                    Console.WriteLine(e);
                }
            }
        }

        private void SetBingMapsApiKey() {
            bingMapsApiKey = commonSettingsRepository.GetCommonSettings().BingMapsApiKey;
        }

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        [NotNull] private readonly DraraRia.Model.Settings.IApplicationSettings applicationSettings;
        /// <summary>
        /// Taken from the current profile at construction and used by LoadLabelProperties.
        /// </summary>
        private readonly GisDataLayer[] dataLayers;

        /// <summary>
        /// Pairs of table-name suffix and display-name prefix. The list is static, shared by all
        /// instances, and refilled on every CreateMap call.
        /// </summary>
        [NotNull] private static readonly List<Tuple<string, string>> LayerOrderNumbering = new List<Tuple<string, string>>();

        /// <summary>
        /// Per instance, so each new creator can show the warning again.
        /// </summary>
        private bool MessageForGeodatabaseLoadingErrorAlreadyShown = false;

        [NotNull] private readonly IJsonLabelPropertiesLoader labelPropertiesLoader;

        [NotNull] private readonly IList<string> layersToHide;
        [NotNull] private readonly IList<string> layersToSetOpacity ;

        /// <summary>
        /// Static and shared by all instances. It collects every layer for the map being built
        /// until AddAllLayersToMap adds them.
        /// </summary>
        [NotNull] private static readonly List<Layer> MapLayers = new List<Layer>();

        [NotNull] private readonly IMapScaleProvider mapScaleProvider;
        [NotNull] private readonly IPath path;

        [NotNull] private readonly ILocalProfileRepository profileRepository;

        [NotNull] private readonly IRuntimeSettings runtimeSettings;
        [NotNull] private readonly ISearchableLayers searchableLayers;

        [NotNull] private readonly ISearchLayerFactory searchLayerFactory;
        [NotNull] private readonly ISearchLayerSettingsLoader searchLoader;

        [NotNull] private readonly IJsonSettingsRepository settingsRepository;

        private const string AerialLayerURIsKey = "AerialLayerURIs";
        private const string InitialViewpointKey = "InitialViewpoint";

        /// <summary>
        /// Set by SetBingMapsApiKey during CreateMap, before any Bing layer is created.
        /// </summary>
        private string bingMapsApiKey = "";
        private readonly ILocalCommonSettingsRepository commonSettingsRepository;
    }
}
