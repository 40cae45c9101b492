/*
 * Holds the target map paths as a string array, with no logic.
 */
namespace DraraRia.Model.Settings
{
    public class TargetMapSettings
    {
        public string[] TargetMapPaths { get; set; }
    }
}
