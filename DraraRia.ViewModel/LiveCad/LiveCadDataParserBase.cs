/*
 * Base for the address parsers: the public CanParse and Parse forward to abstract hooks, and
 * Priority is fixed at construction and sets the order in which LiveCadParser tries each parser.
 */
namespace DraraRia.ViewModel.LiveCad
{
    public abstract class LiveCadDataParserBase : ILiveCadDataParser
    {
        protected LiveCadDataParserBase(int priority)
        {
            Priority = priority;
        }

        public bool CanParse(string rawData)
        {
            return CanParseInternal(rawData);
        }

        public string Parse(string rawData)
        {
            return ParseInternal(rawData);
        }

        public int Priority { get; }

        protected abstract bool CanParseInternal(string rawData);

        protected abstract string ParseInternal(string rawData);
    }
}
