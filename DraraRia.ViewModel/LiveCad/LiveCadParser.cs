/*
 * Turns a LiveCad record into a search string. It splits the record on a literal or URL-encoded
 * pipe and unescapes the address and city fields. It hands the address to the first parser, in
 * descending priority order, that accepts it, and appends the city after a comma when the city is
 * non-empty.
 */
using System;
using System.Linq;

namespace DraraRia.ViewModel.LiveCad
{
    public class LiveCadParser : ILiveCadParser
    {
        private const int LiveCadAddressIndex = 1;
        private const int LiveCadCityIndex = 2;
        private readonly ILiveCadDataParser[] dataParsers;

        public LiveCadParser(ILiveCadDataParser[] dataParsers)
        {
            this.dataParsers = dataParsers
                .OrderByDescending(p => p.Priority)
                .ToArray();
        }

        public string Parse(string liveCadData)
        {
            // For "X|123 N Main St|Springfield", the address token is "123 N Main St" and the city
            // is "Springfield", so the result is "123 N Main,Springfield".
            var tokens = liveCadData.Split(new[] {"|", "%7C"}, StringSplitOptions.None);
            var addressPortion = Uri.UnescapeDataString(tokens[LiveCadAddressIndex]);
            var cityPortion = Uri.UnescapeDataString(tokens[LiveCadCityIndex]);

            var newAddress = string.Empty;
            foreach (var dataParser in dataParsers)
            {
                if (dataParser.CanParse(addressPortion))
                {
                    newAddress = dataParser.Parse(addressPortion);
                    break;
                }
            }

            return !string.IsNullOrEmpty(cityPortion) ? newAddress + "," + cityPortion : newAddress;
        }
    }
}
