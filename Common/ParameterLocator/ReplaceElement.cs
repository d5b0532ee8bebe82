/*
 * Pairs a text to find with its substitute; ToString shows them as "From -> To".
 */
namespace Common.ParameterLocator
{
    public class ReplaceElement
    {
        public string From { get; set; }
        public string To { get; set; }

        public override string ToString()
        {
            return string.Format("{0} -> {1}", From, To);
        }
    }
}
