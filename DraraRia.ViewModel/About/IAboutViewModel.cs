/*
 * Read-only surface bound by the About view: text values and a close command.
 */
using System.Windows.Input;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.About
{
  public interface IAboutViewModel : IViewModel
  {
    string AboutMessage { get; }
    string AppTitle { get; }
    string AppVersion { get; }
    string DotNetVersion { get; }
    ICommand CloseCommand { get; }
  }
}
