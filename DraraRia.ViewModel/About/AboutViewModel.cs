/*
 * View model for the About window: a fixed application title and message, plus the entry
 * assembly's version and runtime version, both read from the injected IAssembly wrapper on every
 * get rather than cached.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using DraraRia.Common.FrameworkWrappers;

namespace DraraRia.ViewModel.About
{
  public class AboutViewModel : ViewModelBase, IAboutViewModel
  {
    private readonly IAssembly assembly;

    public string AppTitle { get; } = "GarteNor.NET";

    public AboutViewModel(IAssembly assembly)
    {
      this.assembly = assembly;
    }

    public string AboutMessage
    {
      get { return "GarteNor is developed and maintained by ALRIVIA... If you have questions, send an email to contact@mapteam.example";  }
    }

    /// <summary>
    /// Calls the wrapper on each read, so bindings that read this again get a fresh value.
    /// </summary>
    public string AppVersion { get { return assembly.GetEntryAssemblyVersion(); } }

    public string DotNetVersion { get { return assembly.GetImageRuntimeVersion(); } }

    public ICommand CloseCommand
    {
      get;
    }
  }
}
