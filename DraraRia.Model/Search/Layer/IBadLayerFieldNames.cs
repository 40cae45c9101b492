/*
 * Declares the list of unusable field names. The attribute names BadLayerFieldNames as the
 * implementing type.
 */
using DraraRia.Model.CustomAttributes;
using System.Collections.Generic;

namespace DraraRia.Model.Search.Layer
{
    [IocSingleton(ImplementingType = typeof(BadLayerFieldNames))]
    public interface IBadLayerFieldNames
    {
        List<string> FieldNames { get; }
    }
}
