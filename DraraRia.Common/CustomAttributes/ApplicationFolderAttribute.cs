/*
 * Data-free marker attribute that can be placed only on properties.
 */
namespace DraraRia.Common.CustomAttributes
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    public class ApplicationFolderAttribute : Attribute
    {

    }
}
