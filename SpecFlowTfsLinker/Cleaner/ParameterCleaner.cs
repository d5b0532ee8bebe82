/*
 * Removes every single and double quote, so 'abc' or "abc" becomes abc.
 */
using System;

namespace SpecFlowTfsLinker.Cleaner
{
    [Serializable]
    public class ParameterCleaner : Cleaner
    {
        public override string Clean(string statement)
        {
            return statement.Replace("'", String.Empty).Replace("\"", String.Empty);
        }
    }
}
