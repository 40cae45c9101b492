/*
 * Cleans a typed search query in three fixed steps: upper-casing, removing disallowed characters,
 * then swapping the backslash, ampersand and semicolon keys for their intended symbols. The steps
 * hand the text to each other through the queryString field, so Sanitize must set it first and run
 * them in this order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace DraraRia.ViewModel.Search.Infrastructure
{
    public class QueryStringSanitizer : IQueryStringSanitizer
    {
        /// <summary>
        /// Read-only view over KeyReplacements, built once in the static constructor and used for
        /// every replacement.
        /// </summary>
        private static readonly ReadOnlyDictionary<char, char> CharactersToReplace;

        /// <summary>
        /// Each key is also kept by the filter regex, so it survives until replaced: "A&amp;B;C"
        /// becomes "A/B,C".
        /// </summary>
        private static readonly Dictionary<char, char> KeyReplacements = new Dictionary<char, char>
        {
            {'\\', '/'},
            {'&', '/'},
            {';', ','}
        };

        private string queryString;

        static QueryStringSanitizer()
        {
            CharactersToReplace = new ReadOnlyDictionary<char, char>(KeyReplacements);
        }

        public string Sanitize(string searchQueryString)
        {
            // Expects a non-null string, because ConvertToUppercase calls ToUpper on it directly.
            queryString = searchQueryString;

            ConvertToUppercase();
            RejectInvalidCharacters();
            ReplaceMistypedCharacters();

            return queryString;
        }

        /// <summary>
        /// Runs before the filter, whose class only lists A-Z, so lowercase letters would otherwise
        /// be stripped.
        /// </summary>
        private void ConvertToUppercase()
        {
            queryString = queryString.ToUpper();
        }

        private void RejectInvalidCharacters()
        {
            // Everything except letters, digits, spaces, the listed symbols and the mistyped keys
            // is removed: "12 main st." becomes "12 MAIN ST".
            queryString = Regex.Replace(queryString, "[^A-Z0-9-@/,#|* \\\\&;]", "");
        }

        private void ReplaceMistypedCharacters()
        {
            foreach (var key in CharactersToReplace.Keys)
            {
                queryString = queryString.Replace(key, CharactersToReplace[key]);
            }
        }
    }
}
