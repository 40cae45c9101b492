/*
 * Answers queries that begin with '@' by filtering every common name from the repository and
 * adding one row per match, with a WGS84 point when the name has a GPS location. A '*' right after
 * the '@' switches from prefix matching to substring matching.
 */
using Esri.ArcGISRuntime.Geometry;
using DraraRia.Model.Search.Result;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DraraRia.Model.Search.Process
{
    public class CommonNameSearch : ICommonNameSearch
    {
        private readonly ICommonNameRepository commonNameRepository;
        private readonly ISearchResultFactory searchResultFactory;
        private readonly ISearchResults searchResults;

        public CommonNameSearch(ICommonNameRepository commonNameRepository, ISearchResults searchResults, ISearchResultFactory searchResultFactory)
        {
            this.commonNameRepository = commonNameRepository;
            this.searchResults = searchResults;
            this.searchResultFactory = searchResultFactory;
        }

        public async Task SearchAsync(string searchQuery)
        {
            if (!searchQuery.StartsWith("@"))
            {
                return;
            }

            // Drops the '@' and the surrounding spaces, so '@ CITY HALL ' becomes 'CITY HALL'.
            string cleanQuery = searchQuery.Substring(1, searchQuery.Length-1).Trim();
            var commonNames = await commonNameRepository.GetCommonNamesAsync();
            IEnumerable<CommonName> filteredCommonNames;
            // For example, '@*MALL' matches any name whose upper-cased form contains MALL, while
            // '@CITY' matches only names that start with CITY.
            if (cleanQuery.StartsWith("*"))
            {
                cleanQuery = cleanQuery.Substring(1, cleanQuery.Length - 1).Trim();
                filteredCommonNames = commonNames.Where(p => p.Name.ToUpper().Contains(cleanQuery));
            }
            else
            {
                filteredCommonNames = commonNames.Where(p => p.Name.ToUpper().StartsWith(cleanQuery));
            }

            // Every match is added: this search applies no MaxSearchResults limit and leaves the
            // total count unchanged.
            foreach (var commonName in filteredCommonNames)
            {
                var searchResult = searchResultFactory.Create<CommonNameSearchResult>();
                searchResult.DisplayField1 = commonName.Name.Trim();
                searchResult.DisplayField2 = commonName.Address.Trim();
                searchResult.DisplayField3 = commonName.City.Trim();

                // Only located names get DisplayField4, a point geometry type and a geometry; the
                // others keep the result's defaults.
                if (commonName.GpsLocation.HasValue())
                {
                    searchResult.DisplayField4 = commonName.GpsLocation.ToString();
                    searchResult.GeometryType = "Point";
                    // MapPoint takes x before y, so longitude comes first, in WGS84.
                    searchResult.Geometry = new MapPoint(commonName.GpsLocation.Longitude, commonName.GpsLocation.Latitude,
                        SpatialReferences.Wgs84);
                }
                searchResult.SearchResultType = "CommonName";
                searchResults.RawResults.Add(searchResult);
            }
        }
    }
}
