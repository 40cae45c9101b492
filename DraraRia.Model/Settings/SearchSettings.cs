/*
 * Holds one integer setting, MaxSearchResults, with no logic.
 */
namespace DraraRia.Model.Settings
{
    public class SearchSettings
    {
        public int MaxSearchResults { get; set; }
    }
}
