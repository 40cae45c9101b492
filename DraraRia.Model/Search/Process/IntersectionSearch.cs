/*
 * Handles queries that contain '/' by searching every intersection layer concurrently and adding
 * one result row per matching feature to the shared result store. Each layer gets its own where
 * clause, built from the parsed parts and that layer's settings. Rows carry both street names plus
 * municipality and county; they stop being added at MaxSearchResults, while the total counts every
 * match.
 */
using DraraRia.Model.Search.Layer;
using DraraRia.Model.Search.Layer.Intersection;
using DraraRia.Model.Search.Query.Base;
using DraraRia.Model.Search.Query;
using DraraRia.Model.Search.Query.Intersection;
using DraraRia.Model.Search.Result;
using DraraRia.Model.Settings;
using DraraRia.Model.Settings.SearchLayer;
using System.Linq;
using System.Threading.Tasks;
using Esri.ArcGISRuntime.Data;

namespace DraraRia.Model.Search.Process
{
    public class IntersectionSearch :
        MapSearch<IIntersectionSearchLayer, IntersectionSearchLayerSettings, IntersectionSearchResult>, IIntersectionSearch
    {
        private readonly IApplicationSettings applicationSettings;
        private readonly IIntersectionQueryParser queryParser;
        private readonly ISearchableLayers searchableLayers;
        private readonly ISearchResults searchResults;
        private readonly ISearchResultFactory searchResultFactory;
        private readonly IIntersectionWhereClauseBuilder whereClauseBuilder;

        public IntersectionSearch(IApplicationSettings applicationSettings,
            IIntersectionQueryParser queryParser,
            IIntersectionWhereClauseBuilder whereClauseBuilder,
            ISearchResultFactory searchResultFactory,
            ISearchableLayers searchableLayers,
            ISearchResults searchResults)
        {
            this.applicationSettings = applicationSettings;
            this.queryParser = queryParser;
            this.whereClauseBuilder = whereClauseBuilder;
            this.searchResultFactory = searchResultFactory;
            this.searchableLayers = searchableLayers;
            this.searchResults = searchResults;
        }

        protected override IntersectionSearchResult CreateSearchResultInternal(IIntersectionSearchLayer layer, Feature feature)
        {
            return MapSearchResult(feature, layer.Settings);
        }

        protected override async Task SearchInternalAsync(string searchQuery)
        {
            // Without a '/', the query is left to the other strategies; with one, the
            // address-point search has already declined it, so this is the only layer search that
            // runs for it.
            if (!searchQuery.Contains("/")) return;

            IntersectionQueryParts parsedQuery = ParseSearchQuery(searchQuery);
            // The same parts go to every intersection layer, and all layers are queried at once.
            await Task.WhenAll(searchableLayers.IntersectionSearchLayers.Select(p => SearchLayerAsync(p, parsedQuery)));
        }

        /// <summary>
        /// Sort fields pair each street's name with its pre-direction; unlike address points, no
        /// hyperlink is mapped and nothing is padded.
        /// </summary>
        private IntersectionSearchResult MapSearchResult(Feature feature,
            IntersectionSearchLayerSettings layerSettings)
        {
            IntersectionSearchResult searchResult = searchResultFactory.Create<IntersectionSearchResult>();
            searchResult.DisplayField1 = MapField(feature, layerSettings.LSN1FieldName);
            searchResult.DisplayField2 = MapField(feature, layerSettings.LSN2FieldName);
            searchResult.DisplayField3 = MapField(feature, layerSettings.MunicipalityFieldName);
            searchResult.DisplayField4 = MapField(feature, layerSettings.CountyFieldName);

            searchResult.SortField1 = MapField(feature, layerSettings.StreetName1FieldName);
            searchResult.SortField2 = MapField(feature, layerSettings.StreetPreDir1FieldName);
            searchResult.SortField3 = MapField(feature, layerSettings.StreetName2FieldName);
            searchResult.SortField4 = MapField(feature, layerSettings.StreetPreDir2FieldName);
            searchResult.Geometry = feature.Geometry;
            searchResult.SearchResultType = "Intersection";
            return searchResult;
        }

        private IntersectionQueryParts ParseSearchQuery(string searchQuery)
        {
            return queryParser.Parse(searchQuery);
        }

        private async Task SearchLayerAsync(IIntersectionSearchLayer searchLayer, IntersectionQueryParts queryParts)
        {
            string whereClause = whereClauseBuilder.BuildWhereClause(searchLayer, queryParts);

            // A layer whose table is not a geodatabase feature table is skipped without adding
            // rows or count.
            if (!(searchLayer.FeatureLayer.FeatureTable is GeodatabaseFeatureTable table)) return;

            // A null or empty clause, or a table that does not support queries, skips the query.
            if (!string.IsNullOrEmpty(whereClause) && table.SupportsQuery)
            {
                var queryFilter = new QueryFilter { WhereClause = whereClause };

                var results = (await table.QueryAsync(queryFilter)).ToList();
                // For example, with a cap of 50, 48 rows already stored and 7 intersections found,
                // the total rises by 7 and 2 rows are added.
                searchResults.TotalSearchResultsCount += results.Count;

                foreach (var feature in results)
                {
                    // Rows from other layers and strategies in the shared store count toward the
                    // same limit.
                    if (searchResults.RawResults.Count >= applicationSettings.SearchSettings.MaxSearchResults)
                        break;
                    searchResults.RawResults.Add(CreateSearchResult(searchLayer, feature));
                }
            }
        }
    }
}
