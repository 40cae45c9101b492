/*
 * Breaks a free-text address search into AddressPointQueryParts. The query is split by the base
 * class's Delimiters into positional sections: address, municipality, zip code, county and state.
 * From the end of the address section, a '#' unit number comes off first, then a trailing compass
 * suffix, then a trailing configured street type. The remaining words give the house number, a
 * leading direction and finally the street name. QueryParts and AddressParts are overwritten on
 * every parse, and each extraction shortens AddressParts, so the steps must keep the order
 * ParseInternal uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraraRia.Model.Search.Query.AddressPoint;
using DraraRia.Model.Search.Query.Base;

namespace DraraRia.Common.Query
{
    public class AddressPointQueryParser : QueryParserBase<AddressPointQueryParts>, IAddressPointQueryParser
    {
        private const string AddressDelimiter = " ";
        private const string UnitNumberDelimiter = "#";
        private readonly string[] streetTypes;
        /// <summary>
        /// Suffix directions, matched case-sensitively and only as the last of at least three
        /// words.
        /// </summary>
        private string[] SufDirValues = new string[] { "N", "S", "E", "W", "NW", "NE", "SW", "SE" };

        public AddressPointQueryParser(IRuntimeSettings runtimeSettings)
        {
            streetTypes = runtimeSettings.StreetTypes;
        }

        private static bool AddressContainsUnitNumber(string part)
        {
            return part.Contains(UnitNumberDelimiter);
        }

        private static string[] ExtractAddressParts(string part)
        {
            return part.Trim().Split(new []{' '}, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string ExtractUnitNumber(string part)
        {
            // Everything after the first '#' is kept untrimmed, e.g. "12 MAIN ST #4B" gives "4B"
            // and "12 MAIN #4 REAR" gives "4 REAR".
            return part.Substring(part.IndexOf(UnitNumberDelimiter) + 1);
        }

        private static string RemoveUnitNumber(string part)
        {
            // Keeps the text before the first '#', trimmed: "12 MAIN ST #4B" becomes "12 MAIN ST".
            return part.Substring(0, part.IndexOf(UnitNumberDelimiter)).Trim();
        }

        protected override AddressPointQueryParts ParseInternal(string queryString)
        {
            var queryParts = new AddressPointQueryParts();
            // StringSplitOptions.None keeps empty sections, so a blank municipality still leaves
            // the zip code at index 2.
            QueryParts = queryString.Split(Delimiters, StringSplitOptions.None);
            var addressAndUnitNumberPart = GetAddressPartByIndex(0);
            var municipalityPart = GetAddressPartByIndex(1);
            var zipCodePart = GetAddressPartByIndex(2);
            var countyPart = GetAddressPartByIndex(3);
            var statePart = GetAddressPartByIndex(4);

            if (AddressContainsUnitNumber(addressAndUnitNumberPart))
            {
                queryParts.UnitNumber = ExtractUnitNumber(addressAndUnitNumberPart);
                addressAndUnitNumberPart = RemoveUnitNumber(addressAndUnitNumberPart);
            }

            // The suffix must come off before the street type, since both are read from the last
            // word. Example: in "123 N MAIN ST SW", SW goes to StreetSufDir, then ST (if
            // configured) goes to StreetType, leaving "123 N MAIN".
            if (AddressContainsStreetSufDir(addressAndUnitNumberPart))
            {
                queryParts.StreetSufDir = ExtractStreetSufDir(addressAndUnitNumberPart);
                addressAndUnitNumberPart = RemoveStreetSufDir(addressAndUnitNumberPart);
            }

            if (AddressContainsStreetType(addressAndUnitNumberPart))
            {
                queryParts.StreetType = ExtractStreetType(addressAndUnitNumberPart);
                addressAndUnitNumberPart = RemoveStreetType(addressAndUnitNumberPart);
            }

            AddressParts = ExtractAddressParts(addressAndUnitNumberPart);

            // Each call removes the words it claims from AddressParts: [123, N, MAIN] loses 123,
            // then loses N if Directionals holds it, and "MAIN" is left as the street name.
            queryParts.HouseNumber = ExtractHouseNumber();
            queryParts.StreetPreDir = ExtractStreetPreDir();
            queryParts.StreetName = ExtractStreetName();
            queryParts.Municipality = ExtractLocationItems(municipalityPart);
            queryParts.ZipCode = ExtractLocationItems(zipCodePart);
            queryParts.County = ExtractLocationItems(countyPart);
            // State stays one trimmed string and is not split on OR or AND.
            queryParts.State = statePart;
            return queryParts;
        }

        private bool AddressContainsStreetSufDir(string part)
        {
            var strings = part.Split(' ');
            // Needs three or more words, so in "MAIN SW" the SW stays part of the street name.
            if (strings.Length < 2) return false;
            if (strings.Length >= 3 && SufDirValues.Contains(strings[strings.Length - 1])) return true;
            return false;
        }

        private bool AddressContainsStreetType(string part)
        {
            var strings = part.Split(' ');
            if (strings.Length < 2) return false;
            // Needs two or more words, so a lone "ST" stays as the street name.
            return streetTypes.Contains(strings.Last());
        }

        private string ExtractHouseNumber()
        {
            if (AddressParts.Length == 0)
            {
                return string.Empty;
            }

            // If parsing fails, houseNumber is 0 and the words stay, so "12A" remains in the
            // street name. A parsed value is reformatted: "0123" becomes "123", and "0" is removed
            // yet gives an empty house number.
            double houseNumber;
            if (double.TryParse(AddressParts[0], out houseNumber))
            {
                AddressParts = AddressParts.Skip(1).Take(AddressParts.Length - 1).ToArray();
            }

            return houseNumber == 0 ? string.Empty : houseNumber.ToString();
        }

        private List<string> ExtractLocationItems(string myString)
        {
            var items = new List<string>();

            if (myString == "")
            {
                return items;
            }

            // Separators must be uppercase with a space on each side: "ALPHA OR BETA" gives
            // [ALPHA, BETA], while "ALPHA or BETA" stays one item.
            string[] orItems = myString.Split(new string[] { " OR ", " AND " }, StringSplitOptions.None);
            orItems = orItems.Select(p => p.Trim()).ToArray();

            items.AddRange(orItems);

            return items;
        }

        private string ExtractStreetName()
        {
            return string.Join(AddressDelimiter, AddressParts);
        }

        private string ExtractStreetPreDir()
        {
            // A direction needs at least one word after it, so a lone "N" stays the street name.
            if (AddressParts.Length > 1 && Directionals.Contains(AddressParts[0]))
            {
                var direction = AddressParts[0];
                AddressParts = AddressParts.Skip(1).Take(AddressParts.Length - 1).ToArray();
                return direction;
            }

            return string.Empty;
        }

        private string ExtractStreetType(string partAddressAndUnitNumber)
        {
            return partAddressAndUnitNumber.Split(' ').Last();
        }

        private string ExtractStreetSufDir(string partAddressAndUnitNumber)
        {
            return partAddressAndUnitNumber.Split(' ').Last();
        }

        /// <summary>
        /// A missing trailing section comes back as an empty string.
        /// </summary>
        private string GetAddressPartByIndex(int index)
        {
            if (QueryParts.Length > index)
            {
                return QueryParts[index].Trim();
            }

            return string.Empty;
        }

        private string RemoveStreetType(string partAddressAndUnitNumber)
        {
            var strings = partAddressAndUnitNumber.Split(' ');
            strings = strings.Take(strings.Count() - 1).ToArray();
            return String.Join(" ", strings);
        }

        private string RemoveStreetSufDir(string partAddressAndUnitNumber)
        {
            var strings = partAddressAndUnitNumber.Split(' ');
            strings = strings.Take(strings.Count() - 1).ToArray();
            return String.Join(" ", strings);
        }
    }
}
