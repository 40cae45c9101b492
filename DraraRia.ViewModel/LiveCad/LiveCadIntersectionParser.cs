/*
 * Fallback parser that accepts any input and returns it unchanged; its minimum priority places it
 * after every parser of higher priority.
 */
namespace DraraRia.ViewModel.LiveCad
{
    public class LiveCadIntersectionParser : LiveCadDataParserBase
    {
        public LiveCadIntersectionParser() : base(int.MinValue)
        {
        }

        protected override bool CanParseInternal(string rawData)
        {
            return true;
        }

        protected override string ParseInternal(string rawData)
        {
            return rawData;
        }
    }
}
