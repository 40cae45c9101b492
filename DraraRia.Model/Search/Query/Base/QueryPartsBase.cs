/*
 * Holds the area filters shared by every query type. The municipality, zip and county lists and
 * the state all start empty, so no area filter applies until a parser fills one.
 */
using System.Collections.Generic;

namespace DraraRia.Model.Search.Query.Base
{
    public abstract class QueryPartsBase : IQueryParts
    {
        protected QueryPartsBase()
        {
            Municipality = new List<string>();
            ZipCode = new List<string>();
            County = new List<string>();
            State = "";
        }

        public List<string> County { get; set; }
        public List<string> Municipality { get; set; }
        public string State { get; set; }
        public List<string> ZipCode { get; set; }
    }
}
