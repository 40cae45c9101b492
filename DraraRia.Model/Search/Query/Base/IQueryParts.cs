/*
 * Location filters shared by parsed queries; county, municipality and zip code allow several
 * values, while state allows only one.
 */
using System.Collections.Generic;

namespace DraraRia.Model.Search.Query.Base
{
    public interface IQueryParts
    {
        List<string> County { get; set; }
        List<string> Municipality { get; set; }
        string State { get; set; }
        List<string> ZipCode { get; set; }
    }
}
