/*
 * Marker attribute, allowed only on interfaces, that tags factory contracts such as the entity,
 * search-layer and search-result factories.
 */
using System;

namespace DraraRia.Model.CustomAttributes
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class IocFactoryAttribute : Attribute
    {
    }
}
