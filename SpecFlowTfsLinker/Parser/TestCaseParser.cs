/*
 * Turns a block of scenario text into a named TestCase. The configured statement pattern splits
 * the text into lines, and each line goes to the builder under the section its keyword selects. An
 * And line joins the section of the step before it, which the loop carries through a ref variable.
 * Build then rejects a case missing a name or any section.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.Parser
{
    [Serializable]
    public static class TestCaseParser
    {
        public static TestCase Create(string testCaseName, string testCaseStatement)
        {
            var regex = new Regex(ServiceParameter.Instance.Parameter.RegexFindStatement, RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
            var result = regex.Matches(testCaseStatement);

            TestCase.BuilderTestCase builder = TestCase.Builder;
            // Starts at Given, so an And before any keyword is filed as a Given step.
            var currentType = StatementType.Given;

            // Each match is passed as its full text, keyword included; Statement cleans it later.
            foreach (string line in result.Cast<object>().Select(res => res.ToString()))
            {
                BuildStatement(line, builder, ref currentType);
            }

            return builder.Name(testCaseName).Build();
        }

        private static void BuildStatement(string statement, TestCase.BuilderTestCase builder,
                                           ref StatementType currentType)
        {
            if (IsGivenOrAndGiven(statement, currentType))
            {
                currentType = StatementType.Given;
                builder.Given(statement);
            }
            else if (IsWhenOrAndWhen(statement, currentType))
            {
                currentType = StatementType.When;
                builder.When(statement);
            }
            else if (IsThenOrAndThen(statement, currentType))
            {
                currentType = StatementType.Then;
                builder.Then(statement);
            }
        }

        private static bool IsGivenOrAndGiven(string statement, StatementType currentType)
        {
            return IsGiven(statement) || (IsAnd(statement) && currentType == StatementType.Given);
        }

        private static bool IsWhenOrAndWhen(string statement, StatementType currentType)
        {
            return IsWhen(statement) || (IsAnd(statement) && currentType == StatementType.When);
        }

        private static bool IsThenOrAndThen(string statement, StatementType currentType)
        {
            return IsThen(statement) || (IsAnd(statement) && currentType == StatementType.Then);
        }

        private static bool IsGiven(string statement)
        {
            return StartWith(statement, StatementType.Given);
        }

        private static bool IsWhen(string statement)
        {
            return StartWith(statement, StatementType.When);
        }

        private static bool IsThen(string statement)
        {
            return StartWith(statement, StatementType.Then);
        }

        private static bool IsAnd(string statement)
        {
            return StartWith(statement, StatementType.And);
        }

        /// <summary>
        /// Compares the enum name as a prefix, ignoring case under the current culture, so "given
        /// x" matches Given.
        /// </summary>
        private static bool StartWith(string statement, StatementType statementType)
        {
            return statement.StartsWith(statementType.ToString(), true, Thread.CurrentThread.CurrentCulture);
        }
    }
}
