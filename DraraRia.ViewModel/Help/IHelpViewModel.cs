/*
 * Help window view model: help text and a close command.
 */
using System.Windows.Input;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.Help
{
  public interface IHelpViewModel : IViewModel
  {
    string HelpMessage { get; }
    ICommand CloseCommand { get; }
  }
}
