/*
 * Pairs a map's file name with the name shown for it.
 */
namespace DraraRia.Model
{
    public class TargetMap
    {
        public string FileName { get; set; }
        public string DisplayName { get; set; }
    }
}
