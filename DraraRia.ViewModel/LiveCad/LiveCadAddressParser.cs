/*
 * Reduces an address that starts with a digit to its house number plus either a one-letter
 * directional and the next word, or just the next word, joined by single spaces. For "123 N Main
 * St Apt 4" it returns "123 N Main", and for "123 Main St" it returns "123 Main".
 */
using System.Collections.Generic;

namespace DraraRia.ViewModel.LiveCad
{
    public class LiveCadAddressParser : LiveCadDataParserBase
    {
        private const int DirectionalIndex = 1;
        private const int StreetNameAlternateIndex = 1;
        private const int StreetNameIndex = 2;
        private const int StreetNumberIndex = 0;
        private readonly IList<string> directionals = new List<string> { "N", "S", "E", "W" };

        /// <summary>
        /// The maximum priority puts this parser ahead of the intersection parser when
        /// LiveCadParser orders parsers by descending priority.
        /// </summary>
        public LiveCadAddressParser() : base(int.MaxValue)
        {
        }

        protected override bool CanParseInternal(string rawData)
        {
            // The digit test uses the untrimmed first character, so input with a leading space is
            // rejected even when a digit follows it.
            return rawData.Trim().Length > 0 && char.IsDigit(rawData[0]);
        }

        protected override string ParseInternal(string rawData)
        {
            var pieces = rawData.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            var newAddress = new List<string> { pieces[StreetNumberIndex] };
            if (directionals.Contains(pieces[DirectionalIndex]))
            {
                newAddress.Add(pieces[DirectionalIndex]);
                newAddress.Add(pieces[StreetNameIndex]);
            }
            else
            {
                newAddress.Add(pieces[StreetNameAlternateIndex]);
            }

            return string.Join(" ", newAddress);
        }
    }
}
