using System;
using System.Collections.Generic;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.Tools
{
    [Serializable]
    public static class StatementTools
    {
        /// <summary>
        /// Each raw parameter is replaced, in list order, by the configured placeholder. Every
        /// occurrence is replaced, not just the first one.
        /// </summary>
        public static string TransformStatementToStatementWithParameter(Statement statement,
                                                                        List<StatementParameterPrinter> parameters)
        {
            string transformedStatment = statement.Value;
            parameters.ForEach(parameter =>
                                   {
                                       // The search text is the quote-stripped form, so the quotes
                                       // of a quoted value stay in the statement, around the
                                       // placeholder.
                                       transformedStatment = transformedStatment.Replace(parameter.Parameter,
                                                                                         parameter.DisplayValue);
                                   });
            return transformedStatment;
        }
    }
}
