/*
 * Renders a user story as Gherkin feature text. Display writes a Feature line with the title, then
 * the description and a blank line. It then writes each test case as a Scenario whose Given, When
 * and Then lists are printed in that order. Print returns the same text as Display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.Printer
{
    [Serializable]
    public class FeaturePrinter : ISpecFlowPrinter
    {
        private readonly UserStory _us;

        public FeaturePrinter(UserStory userStory)
        {
            _us = userStory;
        }

        public string Display()
        {
            var builder = new StringBuilder();
            builder.AppendLine("Feature: " + _us.Title);
            builder.AppendLine(_us.Description);
            builder.AppendLine();
            // Each scenario's text already ends with a newline, so AppendLine leaves one blank
            // line between scenarios.
            _us.TestCases.ForEach(testCase => builder.AppendLine(Display(testCase)));

            return builder.ToString();
        }

        private static string Display(TestCase testCase)
        {
            var builder = new StringBuilder();
            builder.AppendLine("Scenario: " + testCase.Name);
            builder.Append(DisplayStatementList(testCase.Given, StatementType.Given));
            builder.Append(DisplayStatementList(testCase.When, StatementType.When));
            builder.Append(DisplayStatementList(testCase.Then, StatementType.Then));

            return builder.ToString().Replace("/^[\\s]{2,}/", " ").Replace("/^[\\s]+/", "").Replace("/[\\s]+$/", "");
        }

        /// <summary>
        /// Only the first statement of a list gets the list's keyword, and the rest get And. For
        /// example, Given [a stock, a customer] prints "Given a stock" and then "And a customer".
        /// An empty list prints nothing.
        /// </summary>
        private static string DisplayStatementList(List<Statement> statements, StatementType type)
        {
            var builder = new StringBuilder();
            statements.ForEach(
                currentStatement =>
                    {
                        // The check is against the list's first element, so a later entry that
                        // compares equal to it would also get the keyword.
                        if (currentStatement == statements.First())
                        {
                            builder.AppendLine(type + " " + currentStatement.Value);
                        }
                        else
                        {
                            builder.AppendLine(StatementType.And + " " + currentStatement.Value);
                        }
                    });

            return builder.ToString();
        }

        public string Print()
        {
            return Display();
        }
    }
}
