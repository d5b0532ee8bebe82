/*
 * Finds parameters in a step text with the configured find pattern and wraps each match, in order
 * of appearance, in a StatementParameterPrinter; no match gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.Parser
{
    [Serializable]
    public static class ParameterParser
    {
        public static List<StatementParameterPrinter> ExtractParametersFromStatement (string statement)
        {
            var parameters = new List<StatementParameterPrinter>();
            // The pattern is read from configuration on every call.
            var regex = new Regex(ServiceParameter.Instance.Parameter.RegexFindParameter);
            foreach (var match in regex.Matches(statement))
            {
                parameters.Add(new StatementParameterPrinter(match.ToString()));
            }

            return parameters;
        }
    }
}
