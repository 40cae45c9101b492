/*
 * Interface-only attribute that marks a singleton service; ImplementingType names its concrete
 * class, as ISearchableLayers and ISearchResults do.
 */
using System;

namespace DraraRia.Model.CustomAttributes
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class IocSingletonAttribute : Attribute
    {
        public Type ImplementingType { get; set; }
    }
}
