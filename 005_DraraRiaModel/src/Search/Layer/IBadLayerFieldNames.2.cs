using DraraRia.Model.CustomAttributes;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Layer
{
    /// <summary>
    /// Registered as one shared instance.
    /// </summary>
    [IocSingleton(ImplementingType = typeof(BadLayerFieldNames))]
    public interface IBadLayerFieldNames
    {
        List<string> FieldNames { get; }
    }
}
