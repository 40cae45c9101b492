/*
 * Gives query parsers shared delimiter sets and directional words, and forwards Parse to the
 * subclass's ParseInternal.
 */
using System.Collections.Generic;

namespace DraraRia.Model.Search.Query.Base
{
    public abstract class QueryParserBase<T> : IQueryParser<T> where T : IQueryParts, new()
    {
        protected string[] AddressParts;
        /// <summary>
        /// Segment separators inside one street's text: comma, semicolon and pipe.
        /// </summary>
        protected char[] Delimiters = { ',', ';', '|' };
        /// <summary>
        /// Only these four uppercase letters count as directionals, since List.Contains compares
        /// case-sensitively.
        /// </summary>
        protected IList<string> Directionals = new List<string> { "N", "S", "E", "W" };
        protected string[] QueryParts;
        protected char[] SpaceDelimiter = { ' ' };

        protected abstract T ParseInternal(string queryString);

        public T Parse(string queryString)
        {
            return ParseInternal(queryString);
        }
    }
}
