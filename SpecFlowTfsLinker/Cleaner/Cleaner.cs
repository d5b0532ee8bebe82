/*
 * Base for text cleaners; subclasses supply Clean and can use the shared trim helper.
 */
using System;
using Common.ParameterLocator;

namespace SpecFlowTfsLinker.Cleaner
{
    [Serializable]
    public abstract class Cleaner : ICleaner
    {
        public abstract string Clean(string statement);

        protected static string DeleteWhiteSpace(string statement)
        {
            return statement.Trim();
        }
    }
}
