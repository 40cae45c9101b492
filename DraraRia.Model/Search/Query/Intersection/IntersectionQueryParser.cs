/*
 * Parses a typed intersection query into parts for two streets plus shared area filters. The text
 * is split on "/" into an initial street and a cross street. Each of these is split on commas,
 * semicolons or pipes into street, municipality, zip, county and state segments, in that order.
 * The street segment yields an optional leading directional and a name. Municipality, zip and
 * county segments may hold several values joined by " OR ", and both streets append to the same
 * lists of one IntersectionQueryParts instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Model.Search.Query.Intersection
{
    public class IntersectionQueryParser : QueryParserBase<IntersectionQueryParts>, IIntersectionQueryParser
    {
        private const string IntersectionDelimiter = "/";
        private const string StreetDelimiter = " ";

        /// <summary>
        /// This separator is case-sensitive and needs its surrounding spaces, so "A OR B" splits
        /// into two values but "A or B" stays one.
        /// </summary>
        private readonly string[] or = { " OR " };

        /// <summary>
        /// Segment index 4 holds the state. A missing or blank segment gives an empty string.
        /// </summary>
        private static string GetState(string[] addressSegments)
        {
            var state = string.Empty;
            if (HasState(addressSegments)) state = addressSegments[4].Trim();
            return state;
        }

        /// <summary>
        /// Segment positions are fixed: 1 is municipality, 2 zip, 3 county and 4 state. A blank
        /// segment counts as absent without shifting the others, so "MAIN,,12345" has no
        /// municipality and zip 12345.
        /// </summary>
        private static bool HasCounty(string[] addressSegments)
        {
            return addressSegments.Length > 3 && addressSegments[3].Trim() != "";
        }

        private static bool HasMunicipality(string[] addressSegments)
        {
            return addressSegments.Length > 1 && !string.IsNullOrWhiteSpace(addressSegments[1]);
        }

        private static bool HasState(string[] addressSegments)
        {
            return addressSegments.Length > 4 && addressSegments[4].Trim() != "";
        }

        private static bool HasZipCode(string[] addressSegments)
        {
            return addressSegments.Length > 2 && addressSegments[2].Trim() != "";
        }

        /// <summary>
        /// Example: "N MAIN ST,SPRINGFIELD OR SHELBYVILLE,12345/E OAK AVE" gives StreetPreDir1 N,
        /// StreetName1 MAIN ST, Municipality [SPRINGFIELD, SHELBYVILLE], ZipCode [12345],
        /// StreetPreDir2 E and StreetName2 OAK AVE.
        /// </summary>
        protected override IntersectionQueryParts ParseInternal(string queryString)
        {
            // Empty pieces are dropped, so "//MAIN" still reads MAIN as the first street. Any
            // piece after the second is not read.
            var streets = queryString.Split(new string[] { IntersectionDelimiter }, StringSplitOptions.RemoveEmptyEntries);

            IntersectionQueryParts parsedQuery = new IntersectionQueryParts();
            // An empty query or one holding only "/" gives an empty first street.
            var addressSegments = SplitAddressSegments(streets.FirstOrDefault() ?? string.Empty);
            // The initial street must be processed first, because a state given with the cross
            // street replaces it afterwards.
            parsedQuery = ProcessInitialStreet(addressSegments, parsedQuery);
            // Without a "/", only the first street's fields are set, and the cross-street fields
            // keep their empty defaults.
            if (streets.Length > 1)
            {
                addressSegments = SplitAddressSegments(streets[1]);
                parsedQuery = ProcessCrossStreet(addressSegments, parsedQuery);
            }
            return parsedQuery;
        }

        /// <summary>
        /// Returns an empty array when no county is given, so the caller's AddRange adds nothing.
        /// </summary>
        private string[] GetCountyParts(string[] addressSegments)
        {
            var countyParts = new string[0];
            if (HasCounty(addressSegments))
                countyParts = addressSegments[3].Split(or, StringSplitOptions.None);

            return countyParts;
        }

        private string[] GetMunicipalityParts(string[] addressSegments)
        {
            var municipalityParts = new string[0];
            if (HasMunicipality(addressSegments))
                municipalityParts = addressSegments[1].Split(or, StringSplitOptions.None);

            return municipalityParts;
        }

        /// <summary>
        /// Returns null rather than empty when there is no directional; both callers replace null
        /// with an empty string.
        /// </summary>
        private string GetPreDir(string[] streetParts)
        {
            if (HasDirectional(streetParts)) return streetParts[0];
            return null;
        }

        /// <summary>
        /// Drops the directional and rejoins the remaining words with single spaces, so "N  MAIN
        /// ST" becomes "MAIN ST".
        /// </summary>
        private string GetStreet(string[] streetParts)
        {
            if (HasDirectional(streetParts)) streetParts = streetParts.Skip(1).ToArray();

            return string.Join(StreetDelimiter, streetParts);
        }

        private string[] GetZipParts(string[] addressSegments)
        {
            var zipParts = new string[0];
            if (HasZipCode(addressSegments))
                zipParts = addressSegments[2].Split(or, StringSplitOptions.None);
            return zipParts;
        }

        /// <summary>
        /// Needs at least two words, so a lone "N" is read as the street name rather than a
        /// directional. The match is case-sensitive, so "n main" keeps "n" in the name.
        /// </summary>
        private bool HasDirectional(string[] streetParts)
        {
            return streetParts.Length > 1 && Directionals.Contains(streetParts[0]);
        }

        /// <summary>
        /// Fills the second-street fields and appends to the same area lists the first street used,
        /// so values repeated in both streets appear twice.
        /// </summary>
        private IntersectionQueryParts ProcessCrossStreet(string[] addressSegments, IntersectionQueryParts queryParts)
        {
            var streetParts = SplitStreetParts(addressSegments[0]);
            var streetPreDir = GetPreDir(streetParts);
            var streetName = GetStreet(streetParts);
            var municipalityParts = GetMunicipalityParts(addressSegments);
            var zipParts = GetZipParts(addressSegments);
            var countyParts = GetCountyParts(addressSegments);
            // A state given with the cross street overwrites the first street's state.
            var state = GetState(addressSegments);

            queryParts.StreetPreDir2 = streetPreDir ?? string.Empty;
            queryParts.StreetName2 = streetName;
            queryParts.Municipality.AddRange(municipalityParts);
            queryParts.ZipCode.AddRange(zipParts);
            queryParts.County.AddRange(countyParts);
            if (HasState(addressSegments)) queryParts.State = state;

            return queryParts;
        }

        /// <summary>
        /// Sets State even when blank, leaving it empty if no state segment exists.
        /// </summary>
        private IntersectionQueryParts ProcessInitialStreet(string[] addressSegments, IntersectionQueryParts queryParts)
        {
            var streetParts = SplitStreetParts(addressSegments[0]);
            var streetPreDir = GetPreDir(streetParts);
            var streetName = GetStreet(streetParts);
            var municipalityParts = GetMunicipalityParts(addressSegments);
            var zipParts = GetZipParts(addressSegments);
            var countyParts = GetCountyParts(addressSegments);
            var state = GetState(addressSegments);
            queryParts.StreetPreDir1 = streetPreDir ?? string.Empty;
            queryParts.StreetName1 = streetName;
            queryParts.Municipality.AddRange(municipalityParts);
            queryParts.ZipCode.AddRange(zipParts);
            queryParts.County.AddRange(countyParts);
            queryParts.State = state;
            return queryParts;
        }

        /// <summary>
        /// Keeps empty entries so each segment stays at its fixed index. Split always returns at
        /// least one element, so index 0 exists even for empty input.
        /// </summary>
        private string[] SplitAddressSegments(string segment)
        {
            return segment.Split(Delimiters);
        }

        private string[] SplitStreetParts(string segment)
        {
            // Drops empty entries, so runs of spaces do not create empty words.
            return segment.Split(SpaceDelimiter, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
