/*
 * Trims a step, deletes every case-insensitive match of the configured clean pattern, then trims
 * again because a deletion can leave spaces at either end.
 */
using System;
using System.Text.RegularExpressions;
using Common.ParameterLocator;

namespace SpecFlowTfsLinker.Cleaner
{
    [Serializable]
    public class StatementCleaner : Cleaner
    {
        public override string Clean(string statement)
        {
            statement = DeleteWhiteSpace(statement);

            statement = Regex.Replace(statement,
                                      ServiceParameter.Instance.Parameter.RegexCleanStatement, String.Empty,
                                      RegexOptions.IgnoreCase);

            return DeleteWhiteSpace(statement);
        }
    }
}
