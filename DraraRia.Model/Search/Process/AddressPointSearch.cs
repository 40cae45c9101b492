/*
 * Searches every address-point layer concurrently for one query and appends a result row for each
 * matching feature to the shared result store. The query is parsed once; then, for each layer, the
 * where-clause builder turns the parts into filter text, the layer's geodatabase table is queried,
 * and each feature is mapped into display and sort fields whose attribute names come from that
 * layer's settings. Rows stop being added once the store holds MaxSearchResults, while the total
 * still counts every match.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.AddressPoint;
using DraraRia.Model.Search.Query.AddressPoint;
using DraraRia.Model.Search.Query.Base;
using DraraRia.Model.Search.Query;
using DraraRia.Model.Search.Result;
using DraraRia.Model.Settings;
using DraraRia.Model.Settings.SearchLayer;
using System.Linq;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Data;

namespace DraraRia.Model.Search.Process
{
    public class AddressPointSearch : MapSearch<IAddressPointSearchLayer, AddressPointSearchLayerSettings, AddressPointSearchResult>,
        IAddressPointSearch
    {
        private readonly IApplicationSettings applicationSettings;
        private readonly IAddressPointQueryParser addressPointQueryParser;
        private readonly IQueryFilterFactory queryFilterFactory;
        private readonly ISearchableLayers searchableLayers;
        private readonly ISearchResults searchResults;
        private readonly ISearchResultFactory searchResultFactory;
        private readonly IAddressPointWhereClauseBuilder whereClauseBuilder;

        public AddressPointSearch(IApplicationSettings applicationSettings,
            IAddressPointQueryParser addressPointQueryParser,
            IAddressPointWhereClauseBuilder whereClauseBuilder,
            ISearchResultFactory searchResultFactory,
            IQueryFilterFactory queryFilterFactory,
            ISearchableLayers searchableLayers,
            ISearchResults searchResults)
        {
            this.applicationSettings = applicationSettings;
            this.addressPointQueryParser = addressPointQueryParser;
            this.whereClauseBuilder = whereClauseBuilder;
            this.searchResultFactory = searchResultFactory;
            this.queryFilterFactory = queryFilterFactory;
            this.searchableLayers = searchableLayers;
            this.searchResults = searchResults;
        }

        /// <summary>
        /// Turns one feature into a row, using the attribute names configured on the layer the
        /// feature came from.
        /// </summary>
        protected override AddressPointSearchResult CreateSearchResultInternal(IAddressPointSearchLayer layer, Feature feature)
        {
            return MapSearchResult(feature, layer.Settings);
        }

        protected override async Task SearchInternalAsync(string searchQuery)
        {
            // A '/' marks an intersection query and a leading '@' marks a common-name query, both
            // handled by other strategies; a '/' or '@' anywhere in the query ends this search
            // with nothing added.
            if (searchQuery.Contains("/") || searchQuery.Contains("@")) return;

            AddressPointQueryParts parsedQuery = ParseSearchQuery(searchQuery);
            // The same parsed parts go to every layer; the layers are queried at the same time,
            // and this task completes once every layer search has finished.
            await Task.WhenAll(searchableLayers.AddressPointSearchLayers.Select(p => SearchAddressPointsLayerAsync(p, parsedQuery)));
        }

        /// <summary>
        /// Display fields fill the Address, City, Zip Code and County columns; sort fields hold the
        /// street name, type, pre-direction, house number and unit.
        /// </summary>
        private AddressPointSearchResult MapSearchResult(Feature feature, AddressPointSearchLayerSettings layerSettings)
        {
            AddressPointSearchResult searchResult = searchResultFactory.Create<AddressPointSearchResult>();
            searchResult.DisplayField1 = MapField(feature, layerSettings.LSNFieldName);
            searchResult.DisplayField2 = MapField(feature, layerSettings.MunicipalityFieldName);
            searchResult.DisplayField3 = MapField(feature, layerSettings.ZipCodeFieldName);
            searchResult.DisplayField4 = MapField(feature, layerSettings.CountyFieldName);

            searchResult.SortField1 = MapField(feature, layerSettings.StreetNameFieldName);
            searchResult.SortField2 = MapField(feature, layerSettings.StreetTypeFieldName);
            searchResult.SortField3 = MapField(feature, layerSettings.StreetPreDirFieldName);
            // Left-padding to ten characters makes shorter numbers sort first when compared as
            // text: '9' padded sorts before '12' padded because a space precedes any digit. Values
            // that are already ten characters or longer stay unchanged.
            searchResult.SortField4 = MapField(feature, layerSettings.HouseNumberFieldName).PadLeft(10, ' ');
            searchResult.SortField5 = MapField(feature, layerSettings.UnitNumberFieldName).PadLeft(10, ' ');

            searchResult.Geometry = feature.Geometry;
            searchResult.Hyperlink = MapField(feature, layerSettings.HyperlinkFieldName);
            searchResult.SearchResultType = "AddressPoint";
            return searchResult;
        }

        private AddressPointQueryParts ParseSearchQuery(string searchQuery)
        {
            return addressPointQueryParser.Parse(searchQuery);
        }

        private async Task SearchAddressPointsLayerAsync(IAddressPointSearchLayer layer, AddressPointQueryParts queryParts)
        {
            string whereClause = whereClauseBuilder.BuildWhereClause(layer, queryParts);

            // Only geodatabase-backed tables are searched; a layer with any other table type adds
            // nothing to the rows or the total.
            var table = layer.FeatureLayer.FeatureTable as GeodatabaseFeatureTable;
            if (table == null) return;

            // A layer is queried only when a clause was built for it and its table supports
            // queries.
            if (whereClause != string.Empty && table.SupportsQuery)
            {
                var qf = queryFilterFactory.Create();
                qf.WhereClause = whereClause;

                var results = (await table.QueryAsync(qf)).ToList();
                // The total counts every returned feature before the cap applies: with a cap of
                // 100, 95 rows stored and 20 features found here, the total grows by 20 but only 5
                // rows are added.
                searchResults.TotalSearchResultsCount += results.Count;
                foreach (var feature in results)
                {
                    // The check reads the shared store, so rows added by other layers and
                    // strategies count toward the same limit.
                    if (searchResults.RawResults.Count >= applicationSettings.SearchSettings.MaxSearchResults)
                        break;
                    searchResults.RawResults.Add(CreateSearchResult(layer, feature));
                }
            }
        }
    }
}
