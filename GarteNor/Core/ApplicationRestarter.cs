using System.Diagnostics;
using DraraRia.Common.FrameworkWrappers;
using DraraRia.ViewModel.Core;

namespace GarteNor.Core
{
    /// <summary>
    /// Starts a new GarteNor.exe from the entry assembly's path, then shuts this one down.
    /// </summary>
    public class ApplicationRestarter : IApplicationRestarter
    {
        private readonly IAssembly assembly;

        public ApplicationRestarter(IAssembly assembly)
        {
            this.assembly = assembly;
        }

        public void Restart()
        {
            Process.Start(assembly.GetEntryAssemblyLocation());
            System.Windows.Application.Current.Shutdown();
        }
    }
}
