/*
 * Reports, through reflection, the entry assembly's file location and version and the runtime
 * version the executing assembly was built against.
 */
using System.Reflection;

namespace DraraRia.Common.FrameworkWrappers
{
    public interface IAssembly
    {
        string GetEntryAssemblyLocation();
        string GetEntryAssemblyVersion();
        string GetImageRuntimeVersion();
    }

    public class AssemblyImpl : IAssembly
    {
        public string GetEntryAssemblyLocation()
        {
            return Assembly.GetEntryAssembly().Location;
        }

        public string GetEntryAssemblyVersion()
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Uses the executing assembly, the one holding this class, rather than the entry assembly.
        /// </summary>
        public string GetImageRuntimeVersion()
        {
            return Assembly.GetExecutingAssembly().ImageRuntimeVersion;
        }
    }
}
