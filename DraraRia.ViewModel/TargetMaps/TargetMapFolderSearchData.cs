/*
 * Holds a city name as a settable string.
 */
namespace DraraRia.ViewModel.TargetMaps
{
    internal class TargetMapFolderSearchData
    {
        public string City { get; set; }
    }
}
