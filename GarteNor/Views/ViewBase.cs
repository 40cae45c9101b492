using GarteNor.Core;

namespace GarteNor.Views
{
    /// <summary>
    /// Base window of the main view: a Window that is an IView, with the members of WindowBase.
    /// </summary>
    public class ViewBase : WindowBase
    {
    }
}
