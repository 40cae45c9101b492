/*
 * Sets up a whole view-model environment for tests: a temporary program folder with every settings
 * file written, and a Windsor container that registers the libraries' services by attribute and
 * convention alongside test doubles. Tests resolve services through Resolve, and NextFolder,
 * OnShowDialog and Views are exposed for the test doubles to use. LoadAddressPoints adds a small
 * address point layer to the searchable layers. Dispose releases the container and deletes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Castle.Core;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Context;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model;
using DraraRia.Model.CustomAttributes;
using DraraRia.Model.Search;
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Settings;
using DraraRia.Repository.Resource;
using DraraRia.Repository.Settings;
using DraraRia.ViewModel.Core;
using DraraRia.ViewModel.FrameworkWrappers;
using DraraRia.ViewModel.LiveCad;
using DraraRia.ViewModel.Map.Loader;
using DraraRia.ViewModel.TargetMaps;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Layers;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;

namespace ViewModelTests.Helpers
{
    /// <summary>
    /// The four libraries joined in a Windsor container as GarteNor's bootstrapper joins them, with GarteNor.exe in a
    /// temporary folder (Root), where its folders default. Test doubles stand in for the WPF windows, the folder picker,
    /// the app config, the entry assembly (the test runner has none) and GarteNor's AdditionalInfoViewModel.
    /// </summary>
    internal sealed class TestApp : IDisposable
    {
        public TestApp()
        {
            Root = Path.Combine(Path.GetTempPath(), "ViewModelTests-" + Guid.NewGuid().ToString("N"));
            // AppConfig keeps this dictionary itself rather than a copy, so a test can change
            // these values after construction.
            AppSettings = new Dictionary<string, string>
            {
                ["AgencyId"] = "A1", ["ProfileId"] = "P1", ["StreetTypes"] = "ST,AVE,RD",
                ["DisableAutomaticGISUpdates"] = "true", ["DisableAutomaticProgramUpdates"] = "true",
                ["AgencySettingsEndpoint"] = "http://127.0.0.1:9/", ["GisDataEndpoint"] = "http://127.0.0.1:9/GisData/"
            };
            // Folder returns full paths, so the settings files below store absolute folder paths
            // under Root.
            foreach (var folder in new[] { "Profiles", "GisData", "GisCache", "LabelPropertiesCache" }) Folder(folder);
            WriteSettings("SearchSettings.json", new SearchSettings { MaxSearchResults = 500 });
            WriteSettings("TargetMapPaths.json", new TargetMapSettings { TargetMapPaths = new[] { Folder("TargetMaps") } });
            WriteSettings("GisDataSettings.json", new GisDataSettings { GisDataPaths = new[] { Folder("GisData") } });
            WriteSettings("GeneralSettings.json", new GeneralSettings());
            WriteSettings("IntersectionSearchLayerSettings.json", new IntersectionSearchLayerSettings());
            // The field names match the columns that LoadAddressPoints writes, and % is the street
            // name wildcard these settings carry.
            WriteSettings("AddressSearchLayerSettings.json", new AddressPointSearchLayerSettings
            {
                LSNFieldName = "LSN", HouseNumberFieldName = "HOUSENUM", StreetPreDirFieldName = "PREDIR", StreetNameFieldName = "STNAME",
                StreetTypeFieldName = "STTYPE", MunicipalityFieldName = "MUNI", StreetNameWildcard = "%"
            });
            // The container is created last, after every settings file exists.
            Container = CreateContainer();
        }

        public Dictionary<string, string> AppSettings { get; }
        public WindsorContainer Container { get; }
        public Messenger Messenger { get; } = new Messenger();
        /// <summary>
        /// FolderBrowser.ShowDialog reads this: a folder path to pick, or null to cancel.
        /// </summary>
        public string NextFolder { get; set; }
        public Action<TestView> OnShowDialog { get; set; }
        public string Root { get; }
        public List<TestView> Views { get; } = new List<TestView>();

        public T Resolve<T>() => Container.Resolve<T>();

        /// <summary>
        /// A folder under the test's root, created when missing.
        /// </summary>
        public string Folder(string name) => Directory.CreateDirectory(Path.Combine(Root, name)).FullName;

        /// <summary>
        /// Writes to the Settings folder under Root, overwriting any earlier file of the same name.
        /// </summary>
        public void WriteSettings(string fileName, object settings) =>
            File.WriteAllText(Path.Combine(Folder("Settings"), fileName), JsonConvert.SerializeObject(settings));

        public T ReadJson<T>(string folder, string fileName) =>
            JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(Folder(folder), fileName)));

        /// <summary>
        /// Writes a geodatabase of address points ("house|predir|street|type|town") and adds its layer to the searchable
        /// layers, as GarteNor's map creator does for a layer whose name ends in AddressPoints.
        /// </summary>
        public void LoadAddressPoints(params string[] addresses)
        {
            var table = new DataTable("AddressPoints");
            foreach (var column in new[] { "LSN", "PREDIR", "STNAME", "STTYPE", "MUNI" }) table.Columns.Add(column);
            table.Columns.Add("HOUSENUM", typeof(int));
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            foreach (var address in addresses)
            {
                var p = address.Split('|');
                // LSN joins house number, pre-direction, street and type with single spaces and
                // leaves out empty parts, so "12||Oak|AVE|Town" gives "12 Oak AVE".
                var lsn = string.Join(" ", new[] { p[0], p[1], p[2], p[3] }.Where(s => s != ""));
                // Every point gets the same X and Y; HOUSENUM is parsed from the first part, and a
                // part that is not a number throws.
                table.Rows.Add(lsn, p[1], p[2], p[3], p[4], int.Parse(p[0]), -82.5, 39.7);
            }

            var dataSet = new DataSet();
            dataSet.Tables.Add(table);
            var file = Path.Combine(Folder("GisData"), "Addresses.geodatabase");
            // The schema is written with the data, so column types such as the int HOUSENUM are
            // kept in the file.
            dataSet.WriteXml(file, XmlWriteMode.WriteSchema);

            // .Result blocks on the asynchronous open; the file holds one table, which Single
            // takes.
            var featureTable = Geodatabase.OpenAsync(file).Result.FeatureTables.Single();
            var layer = new FeatureLayer { ID = featureTable.Name, DisplayName = "AddressPoints", FeatureTable = featureTable };
            // The loader supplies the settings for this layer and the factory builds the search
            // layer, whose name, layer and validity are then set by hand.
            var settings = Resolve<ISearchLayerSettingsLoader>().GetAddressPointSearchSettings(layer);
            var searchLayer = Resolve<ISearchLayerFactory>().Create<IAddressPointSearchLayer, AddressPointSearchLayerSettings>(settings);
            searchLayer.Name = layer.DisplayName;
            searchLayer.LayerName = layer.ID;
            searchLayer.FeatureLayer = layer;
            searchLayer.IsValid = true;
            Resolve<ISearchableLayers>().AddressPointSearchLayers.Add(searchLayer);
        }

        public void Dispose()
        {
            Container.Dispose();
            // Deletes the whole folder, including any geodatabase written by LoadAddressPoints.
            Directory.Delete(Root, true);
        }

        private WindsorContainer CreateContainer()
        {
            var container = new WindsorContainer();
            // GarteNor keeps property injection off.
            var builder = container.Kernel.ComponentModelBuilder;
            // Removing the properties inspector stops Windsor from filling settable properties, so
            // only constructor arguments are injected.
            builder.RemoveContributor(builder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single());
            // The typed factory facility is what lets interfaces marked IocFactory be registered
            // as factories below.
            container.AddFacility<TypedFactoryFacility>();
            // CollectionResolver lets a constructor take an array or list of every registered
            // implementation of a service.
            container.Kernel.Resolver.AddSubResolver(new CollectionResolver(container.Kernel));
            container.Kernel.Resolver.AddSubResolver(new NoMessageBox());

            // These are registered before the scanned assemblies, and Windsor takes the first
            // registration of a service as its default, so they win over the conventions below.
            container.Register(
                Component.For<TestApp>().Instance(this),
                Component.For<IMessenger>().Instance(Messenger),
                Component.For<IAppConfigRepository>().Instance(new AppConfig(AppSettings)),
                Component.For<IAssembly>().Instance(new ProgramAssembly(Path.Combine(Root, "GarteNor.exe"))),
                Component.For<IResourceJsonRepository>().ImplementedBy<NoEmbeddedDefaults>(),
                Component.For<IAdditionalInfoViewModel>().ImplementedBy<AdditionalInfo>().LifestyleTransient(),
                Component.For<IWpfFolderBrowserDialog>().ImplementedBy<FolderBrowser>().LifestyleTransient(),
                Component.For(typeof(TestView).GetInterfaces().Where(i => i != typeof(IView)))
                    .ImplementedBy<TestView>().LifestyleTransient(),
                Component.For<QueryFilter>().LifestyleTransient(),
                Component.For<FileInfo>().LifestyleTransient());

            var assemblies = new[]
            {
                typeof(SearchResult).Assembly, typeof(IRuntimeSettings).Assembly, typeof(JsonSettingsRepository).Assembly,
                typeof(IView).Assembly
            };
            var singletons = new List<Type>();
            // Only exported interfaces are examined; an IocSingleton attribute names the
            // implementing class, which is registered once as a singleton.
            foreach (var type in assemblies.SelectMany(a => a.GetExportedTypes()).Where(t => t.IsInterface))
            {
                var singleton = type.GetCustomAttributes(typeof(IocSingletonAttribute), false).Cast<IocSingletonAttribute>().FirstOrDefault();
                if (singleton != null)
                {
                    // The class is remembered so the convention scan below does not register it
                    // again as transient.
                    singletons.Add(singleton.ImplementingType);
                    container.Register(Component.For(type).ImplementedBy(singleton.ImplementingType).LifestyleSingleton());
                }

                if (type.IsDefined(typeof(IocFactoryAttribute), false))
                {
                    // Windsor supplies the factory's implementation, and its methods resolve
                    // components from the container.
                    container.Register(Component.For(type).AsFactory());
                }
            }

            foreach (var assembly in assemblies)
            {
                // Three conventions apply per assembly. Message and search result classes are
                // registered as themselves. Live CAD data parsers are registered under their base
                // interface, so a collection of them can be resolved. Every other class with an
                // interface is registered under the interfaces that match its name, skipping
                // singletons and parsers.
                container.Register(
                    Classes.FromAssembly(assembly)
                        .Where(t => t.Name.EndsWith("Message") || typeof(SearchResult).IsAssignableFrom(t))
                        .WithServiceSelf().LifestyleTransient(),
                    Classes.FromAssembly(assembly).BasedOn<ILiveCadDataParser>().WithServiceBase().LifestyleTransient(),
                    Classes.FromAssembly(assembly)
                        .Where(t => t.GetInterfaces().Any() && !singletons.Contains(t) && !typeof(ILiveCadDataParser).IsAssignableFrom(t))
                        .WithServiceDefaultInterfaces().LifestyleTransient());
            }

            return container;
        }

        /// <summary>
        /// Writes through AddOrUpdate show in TestApp.AppSettings and the other way round, and a
        /// missing key reads as null.
        /// </summary>
        internal sealed class AppConfig : IAppConfigRepository
        {
            private readonly Dictionary<string, string> values;

            public AppConfig(Dictionary<string, string> values)
            {
                this.values = values;
            }

            public void AddOrUpdate(string key, string value) => values[key] = value;

            public string GetValue(string key) => values.TryGetValue(key, out var value) ? value : null;
        }

        internal sealed class ProgramAssembly : IAssembly
        {
            private readonly string location;

            public ProgramAssembly(string location)
            {
                this.location = location;
            }

            /// <summary>
            /// The folder defaults resolve beside this path, which is inside Root.
            /// </summary>
            public string GetEntryAssemblyLocation() => location;
            public string GetEntryAssemblyVersion() => "1.0.0.0";
            public string GetImageRuntimeVersion() => typeof(object).Assembly.ImageRuntimeVersion;
        }

        /// <summary>
        /// GarteNor.exe's embedded default settings: the tests write every settings file, so none are needed.
        /// </summary>
        internal sealed class NoEmbeddedDefaults : IResourceJsonRepository
        {
            /// <summary>
            /// Every resource gives default(T), null for classes, so no setting falls back to
            /// embedded defaults.
            /// </summary>
            public T Load<T>(string resourceName) => default(T);
        }

        /// <summary>
        /// The properties are plain auto-properties and raise no change notifications.
        /// </summary>
        internal sealed class AdditionalInfo : ViewModelBase, IAdditionalInfoViewModel
        {
            public string CurrentAdditionalInfoText { get; set; }
            public bool AdditionalInfoTextVisible { get; set; }
            public bool AdditionalInfoButtonVisible { get; set; }
        }

        /// <summary>
        /// GarteNor's message box is WPF's, whose types cannot load here: a constructor that takes one gets null.
        /// </summary>
        internal sealed class NoMessageBox : ISubDependencyResolver
        {
            /// <summary>
            /// Claims only IMessageBox dependencies, and Resolve then gives null, so any component
            /// that takes a message box receives null for it.
            /// </summary>
            public bool CanResolve(CreationContext context, ISubDependencyResolver contextHandlerResolver, ComponentModel model,
                DependencyModel dependency) => dependency.TargetType == typeof(IMessageBox);

            public object Resolve(CreationContext context, ISubDependencyResolver contextHandlerResolver, ComponentModel model,
                DependencyModel dependency) => null;
        }

        internal sealed class FolderBrowser : IWpfFolderBrowserDialog
        {
            private readonly TestApp app;

            /// <summary>
            /// No component supplies the title string, so it has to come as an argument when the
            /// browser is resolved.
            /// </summary>
            public FolderBrowser(string title, TestApp app)
            {
                Title = title;
                this.app = app;
            }

            public bool AddToMruList { get; set; }
            public bool DereferenceLinks { get; set; }
            public string FileName { get; set; }
            public string InitialDirectory { get; set; }
            public bool ShowHiddenItems { get; set; }
            public bool ShowPlacesList { get; set; }
            public string Title { get; set; }
            public void Dispose() { }

            /// <summary>
            /// The user picks the test's NextFolder; none means cancel.
            /// </summary>
            public bool? ShowDialog()
            {
                // With NextFolder set, FileName becomes that folder and the result is true; with
                // null, FileName keeps its value and false reports a cancel.
                FileName = app.NextFolder ?? FileName;
                return app.NextFolder != null;
            }
        }
    }
}
