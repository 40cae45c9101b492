/*
 * Joins the address, intersection and common-name searches the way MapSearcher is built. They run
 * over a geodatabase file that each test writes to its own temporary folder. The asserts then read
 * the SearchResults that every search shares: the kept results, their fields and the total match
 * count. The result cap given to CreateSearcherAsync limits how many results are kept, but not the
 * total.
 */
using System;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using DraraRia.Common.Query;
using DraraRia.Model.Search;
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Model.Search.Process;
using DraraRia.Model.Search.Query.AddressPoint;
using DraraRia.Model.Search.Query.Intersection;
using DraraRia.Model.Search.Result;
using DraraRia.Repository.CommonName;
using DraraRia.Repository.CommonName.Reader;
using Esri.ArcGISRuntime.Data;
using Esri.ArcGISRuntime.Geometry;
using Esri.ArcGISRuntime.Layers;
using Xunit;

/// <summary>
/// The searches joined as the program joins them, over a geodatabase file written here.
/// </summary>
public class MapSearcherTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder, which Dispose
    /// removes.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "ModelTests-" + Guid.NewGuid().ToString("N"));
    private readonly SearchResults results = new SearchResults();

    public void Dispose() => Directory.Delete(folder, true);

    [Fact]
    public async Task AddressQueryFindsThePointAndMapsItsFields()
    {
        // The other three address rows differ from the query only in predirection, house number or
        // street type. That leaves one match.
        await (await CreateSearcherAsync(10)).Search("12 N MAIN ST");

        var result = Assert.Single(results.RawResults);
        // The text joins FULLADDR, CITY, ZIP and COUNTY with " ~ ".
        Assert.Equal("12 N MAIN ST ~ TOWN ~ 12345 ~ COOK", result.ToString());
        // Sort fields run name, type, predirection, then the house number padded to ten
        // characters. The padding makes numbers sort by value as text.
        Assert.Equal(new[] { "MAIN", "ST", "N", "        12" }, new[] { result.SortField1, result.SortField2, result.SortField3, result.SortField4 });
        Assert.Equal(1.5, ((MapPoint)result.Geometry).X);
        // The LINK column is null in every row, and the hyperlink comes back empty.
        Assert.Equal("", result.Hyperlink);
        Assert.Equal(1, results.TotalSearchResultsCount);
    }

    [Fact]
    public async Task IntersectionQueryFindsTheCrossing()
    {
        await (await CreateSearcherAsync(10)).Search("MAIN / ELM");

        var result = Assert.Single(results.RawResults);
        // Only the first intersection row has ST2 = ELM. Its text is LSN1 / LSN2 ~ CITY ~ COUNTY.
        Assert.Equal("N MAIN ST / ELM ST ~ TOWN ~ COOK", result.ToString());
        Assert.Equal("Intersection", result.SearchResultType);
    }

    [Fact]
    public async Task ResultsStopAtTheCapWhileTheTotalCountsEveryMatch()
    {
        // All four address rows have STNAME MAIN. With a cap of 2, two results are kept and four
        // are counted.
        await (await CreateSearcherAsync(2)).Search("MAIN");

        Assert.Equal(2, results.RawResults.Count);
        Assert.Equal(4, results.TotalSearchResultsCount);
    }

    /// <summary>
    /// The layer has no unit field, so without the "/" and "@" rule the first two would find 12 N MAIN ST;
    /// "," parses to nothing, and an empty where clause would match every row.
    /// </summary>
    [Theory]
    [InlineData("12 N MAIN ST #/")]
    [InlineData("12 N MAIN ST #@")]
    [InlineData(",")]
    public async Task AddressSearchLeavesOutQueriesThatAreNotItsOwn(string query)
    {
        await (await CreateSearcherAsync(10)).Search(query);

        Assert.Empty(results.RawResults);
        Assert.Equal(0, results.TotalSearchResultsCount);
    }

    /// <summary>
    /// Tables are sorted by name. AddressPoints becomes the address layer and every other table an
    /// intersection layer. The settings map the search's parts to the columns written below, and
    /// "%" is the LIKE wildcard that DataTable.Select accepts. The unit field names no column.
    /// </summary>
    private async Task<IMapSearcher> CreateSearcherAsync(int maxSearchResults)
    {
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, "Town.geodatabase");
        WriteGeodatabase(path);

        var layers = new SearchableLayers();
        foreach (var table in (await Geodatabase.OpenAsync(path)).FeatureTables)
        {
            var featureLayer = new FeatureLayer { ID = table.Name, DisplayName = table.Name, FeatureTable = table };
            if (table.Name == "AddressPoints")
                layers.AddressPointSearchLayers.Add(new AddressPointSearchLayer(new AddressPointSearchLayerSettings
                {
                    HouseNumberFieldName = "ADDNUM", StreetPreDirFieldName = "PREDIR", StreetNameFieldName = "STNAME",
                    StreetTypeFieldName = "STTYPE", UnitNumberFieldName = "NONE", LSNFieldName = "FULLADDR",
                    MunicipalityFieldName = "CITY", ZipCodeFieldName = "ZIP", CountyFieldName = "COUNTY", StreetNameWildcard = "%",
                    HyperlinkFieldName = "LINK"
                }) { Name = table.Name, LayerName = table.Name, FeatureLayer = featureLayer, IsValid = true });
            else
                layers.IntersectionSearchLayers.Add(new IntersectionSearchLayer(new IntersectionSearchLayerSettings
                {
                    StreetName1FieldName = "ST1", StreetPreDir1FieldName = "PRE1", StreetName2FieldName = "ST2",
                    LSN1FieldName = "LSN1", LSN2FieldName = "LSN2", MunicipalityFieldName = "CITY", CountyFieldName = "COUNTY",
                    StreetNameWildcard = "%"
                }) { Name = table.Name, LayerName = table.Name, FeatureLayer = featureLayer, IsValid = true });
        }

        // One ProgramParts fills several constructor slots and sets the result cap. All three
        // searches write into the same results object the tests read.
        var container = new ProgramParts(maxSearchResults);
        var badLayerFieldNames = new BadLayerFieldNames();
        var runtimeSettings = ProgramParts.CreateRuntimeSettings();
        // The common-name repository gets no readers, so only address and intersection layers can
        // match.
        return new MapSearcher(
            new AddressPointSearch(container, new AddressPointQueryParser(runtimeSettings),
                new AddressPointWhereClauseBuilder(badLayerFieldNames), container, container, layers, results),
            new IntersectionSearch(container, new IntersectionQueryParser(),
                new IntersectionWhereClauseBuilder(badLayerFieldNames), container, layers, results),
            new CommonNameSearch(new CommonNameRepository(new ICommonNameDataReader[0]), results, container),
            results);
    }

    /// <summary>
    /// Writes a DataSet as XML with its schema, the format Geodatabase.OpenAsync reads. Each table
    /// becomes a feature table.
    /// </summary>
    private static void WriteGeodatabase(string path)
    {
        var dataSet = new DataSet("Town");
        var addresses = dataSet.Tables.Add("AddressPoints");
        // ADDNUM is typed int. The other columns are strings unless typed.
        addresses.Columns.Add("ADDNUM", typeof(int));
        foreach (var name in new[] { "PREDIR", "STNAME", "STTYPE", "FULLADDR", "CITY", "ZIP", "COUNTY" }) addresses.Columns.Add(name);
        addresses.Columns.Add("X", typeof(double));
        addresses.Columns.Add("Y", typeof(double));
        // LINK is the eleventh column, and the rows give ten values, so it stays DBNull.
        addresses.Columns.Add("LINK");
        // X and Y give each address row a MapPoint. X is 1.5 for the row the address test finds.
        addresses.Rows.Add(12, "N", "MAIN", "ST", "12 N MAIN ST", "TOWN", "12345", "COOK", 1.5, 2.5);
        addresses.Rows.Add(12, "S", "MAIN", "ST", "12 S MAIN ST", "TOWN", "12345", "COOK", 1.5, 1.5);
        addresses.Rows.Add(14, "N", "MAIN", "ST", "14 N MAIN ST", "TOWN", "12345", "COOK", 1.6, 2.5);
        addresses.Rows.Add(12, "N", "MAIN", "AVE", "12 N MAIN AVE", "TOWN", "12345", "COOK", 3.5, 2.5);

        var intersections = dataSet.Tables.Add("Intersections");
        // The intersection table has no X or Y, so its features carry no geometry.
        foreach (var name in new[] { "PRE1", "ST1", "ST2", "LSN1", "LSN2", "CITY", "COUNTY" }) intersections.Columns.Add(name);
        intersections.Rows.Add("N", "MAIN", "ELM", "N MAIN ST", "ELM ST", "TOWN", "COOK");
        intersections.Rows.Add("N", "MAIN", "OAK", "N MAIN ST", "OAK ST", "TOWN", "COOK");
        // WriteSchema keeps the column types, so ADDNUM and X/Y read back as numbers.
        dataSet.WriteXml(path, XmlWriteMode.WriteSchema);
    }
}
