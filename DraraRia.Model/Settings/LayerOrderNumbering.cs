/*
 * Holds layer ordering data as a string array, with no logic.
 */
namespace DraraRia.Model.Settings
{
    public class LayerOrderNumbering
    {
        public string[] LayerOrderingData { get; set; }
    }
}
