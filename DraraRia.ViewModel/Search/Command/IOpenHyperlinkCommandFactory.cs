/*
 * Declares a factory that builds the open-hyperlink command bound to a search view model.
 */
using DraraRia.Model.CustomAttributes;

namespace DraraRia.ViewModel.Search.Command
{
    [IocFactory]
    public interface IOpenHyperlinkCommandFactory
    {
        IOpenHyperlinkCommand Create(ISearchViewModel searchViewModel);
    }
}
