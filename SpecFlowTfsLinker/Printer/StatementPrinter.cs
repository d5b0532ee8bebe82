/*
 * Prepares one step for code output. On construction it pulls the parameters out of the cleaned
 * step text. On demand it gives the step with placeholders in place of parameters, and the typed,
 * numbered parameter list for a method signature.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.Parser;
using SpecFlowTfsLinker.Tools;

namespace SpecFlowTfsLinker.Printer
{
    public class StatementPrinter
    {
        public StatementType DisplayType { get; set; }

        /// <summary>
        /// Each parameter is written with the configured display format, its type as {0} and its
        /// 1-based position as {1}, joined by ", ". Two parameters give "A, B" with no trailing
        /// comma, and none give an empty string.
        /// </summary>
        public string DisplayParameters
        {
            get
            {
                var builder = new StringBuilder();
                int parameterIndex = 1;
                Parameters.ForEach(parameter =>
                                       {
                                           builder.AppendFormat(
                                               ServiceParameter.Instance.Parameter.FormatDisplayParameter,
                                               parameter.DisplayType, parameterIndex);
                                           // Last() is compared by reference; each parameter is a
                                           // separate instance, so only the final one skips the
                                           // separator.
                                           if (Parameters.Last() != parameter)
                                           {
                                               builder.Append(", ");
                                           }
                                           parameterIndex++;
                                       });

                return builder.ToString();
            }
        }

        public string DisplayStatement
        {
            get
            {
                // Built once on the first read; later changes to Parameters do not alter the
                // cached text.
                if (string.IsNullOrEmpty(_parameteredStatement))
                {
                    _parameteredStatement =
                        StatementTools.TransformStatementToStatementWithParameter(_statement, Parameters);
                }
                // Leading and trailing whitespace is trimmed off.
                return _parameteredStatement.Trim();
            }
        }

        public List<StatementParameterPrinter> Parameters { get; set; }

        private readonly Statement _statement;
        private string _parameteredStatement;

        public StatementPrinter(Statement statement)
        {
            _statement = statement;
            DisplayType = statement.Type;
            Parameters = ParameterParser.ExtractParametersFromStatement(_statement.Value);
        }

        /// <summary>
        /// The chained constructor runs first, so DisplayType is set from the statement and then
        /// replaced.
        /// </summary>
        public StatementPrinter(Statement statement, StatementType displayType)
            : this(statement)
        {
            DisplayType = displayType;
        }
    }
}
