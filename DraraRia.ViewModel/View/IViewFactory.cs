/*
 * Declares a generic factory that creates any view type, limited to reference types.
 */
using DraraRia.Model.CustomAttributes;
using DraraRia.ViewModel.Core;

namespace DraraRia.ViewModel.View
{
    [IocFactory]
    public interface IViewFactory
    {
        T Create<T>() where T : class, IView;
    }
}
