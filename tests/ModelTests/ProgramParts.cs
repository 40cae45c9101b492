using DraraRia.Common;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.Model;
using DraraRia.Model.AgencySettings;
using DraraRia.Model.Search.Process;
using DraraRia.Model.Search.Query;
using DraraRia.Model.Settings;
using DraraRia.Repository.Configuration;
using Esri.ArcGISRuntime.Data;

/// <summary>
/// What the program's container and loaded settings hand the searches: the factories, the result cap, and the
/// program's folder (the test host has no entry assembly). RuntimeSettings reads this project's App.config.
/// </summary>
internal class ProgramParts : IApplicationSettings, ISearchResultFactory, IQueryFilterFactory, IAssembly
{
    public ProgramParts(int maxSearchResults) => SearchSettings = new SearchSettings { MaxSearchResults = maxSearchResults };

    public AgencySettings CurrentProfile => null;
    public string[] GisDataFiles => null;
    public SearchSettings SearchSettings { get; }
    public TargetMapSettings TargetMapSettings => null;

    public static RuntimeSettings CreateRuntimeSettings() =>
        new RuntimeSettings(new AppConfigRepository(), new ProgramParts(0), new PathImpl());

    public T Create<T>() where T : SearchResult, new() => new T();
    public QueryFilter Create() => new QueryFilter();

    public string GetEntryAssemblyLocation() => typeof(ProgramParts).Assembly.Location;
    public string GetEntryAssemblyVersion() => null;
    public string GetImageRuntimeVersion() => null;
}
