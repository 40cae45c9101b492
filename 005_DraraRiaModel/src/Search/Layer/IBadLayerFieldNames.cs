using System.Collections.Generic;

namespace DraraRia.Model.Search.Layer
{
    /// <summary>
    /// Field names treated as not configured; a clause is never built on these fields.
    /// </summary>
    public interface IBadLayerFieldNames
    {
        List<string> FieldNames { get; }
    }
}
