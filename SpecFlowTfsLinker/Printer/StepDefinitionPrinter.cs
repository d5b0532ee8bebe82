/*
 * Generates the text of a SpecFlow binding class for a user story. The constructor wraps each test
 * case in a TestCasePrinter and, before adding it, strips any step whose display text already
 * appears in the same section of an earlier test case, so each shared step is emitted once.
 * ToString then writes the using lines, a namespace, a [Binding] class named after the title, and
 * one method for each remaining step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System;
using Common;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.Printer
{
    public class StepDefinitionPrinter : ISpecFlowPrinter
    {
        /// <summary>
        /// {0} takes the step kind, which becomes the SpecFlow attribute name, and {1} the step
        /// text in a verbatim string.
        /// </summary>
        private const string MethodAttribute = "[{0}(@\"{1}\")]";
        /// <summary>
        /// The test case number, step kind, running step number and parameter list fill the method
        /// name and signature.
        /// </summary>
        private const string MethodDeclaration = "public void TestCase_{0}_{1}_{2}({3})";
        private const string InconclusiveStatement = "Assert.Inconclusive(\"{0}\");";

        private static string Using = "using TechTalk.SpecFlow;" + Environment.NewLine + "using Microsoft.VisualStudio.TestTools.UnitTesting;";
        public readonly List<TestCasePrinter> TestCases;
        private readonly UserStory _us;

        /// <summary>
        /// Fixed namespace name for the generated class.
        /// </summary>
        private string _namespaceDeclaration = "Test";

        public StepDefinitionPrinter(UserStory userStory)
        {
            _us = userStory;
            TestCases = new List<TestCasePrinter>();
            // Order matters: a printer is deduplicated against the printers already in TestCases,
            // so the first test case keeps all its steps and later ones lose repeats.
            _us.TestCases.ForEach(tc =>
                                      {
                                          var testCasePrinter = new TestCasePrinter(tc);
                                          InitializeTestCasePrinter(testCasePrinter);
                                          TestCases.Add(testCasePrinter);
                                      });
        }

        public string UserStoryName
        {
            // Spaces and every other character that cannot stand in a class name become '_'.
            get { return Regex.Replace(_us.Title, @"\W", "_"); }
        }

        private bool OtherTestCaseContainGivenStatement(TestCasePrinter tc, string statement)
        {
            return
                TestCases.Exists(x => x != tc && x.Given.Exists(v => v.DisplayStatement.Equals(statement)));
        }

        private bool OtherTestCaseContainWhenStatement(TestCasePrinter tc, string statement)
        {
            return
                TestCases.Exists(x => x != tc && x.When.Exists(v => v.DisplayStatement.Equals(statement)));
        }

        private bool OtherTestCaseContainThenStatement(TestCasePrinter tc, string statement)
        {
            return
                TestCases.Exists(x => x != tc && x.Then.Exists(v => v.DisplayStatement.Equals(statement)));
        }

        /// <summary>
        /// Example: case 1 has Given "a user" and case 2 has Given "a user" and "a cart", so case 2
        /// keeps only "a cart". Repeats inside one case are kept, and a case can be left with no
        /// steps.
        /// </summary>
        private void InitializeTestCasePrinter(TestCasePrinter tcPrinter)
        {
            // Steps are gathered first and removed afterwards, because removing inside
            // List.ForEach would change the list being walked.
            var removeGiven = new List<StatementPrinter>();
            tcPrinter.Given.ForEach(statement =>
                                        {
                                            if (OtherTestCaseContainGivenStatement(tcPrinter, statement.DisplayStatement))
                                            {
                                                removeGiven.Add(statement);
                                            }
                                        });
            removeGiven.ForEach(statement => tcPrinter.Given.Remove(statement));

            var removeWhen = new List<StatementPrinter>();
            tcPrinter.When.ForEach(statement =>
                                       {
                                           if (OtherTestCaseContainWhenStatement(tcPrinter, statement.DisplayStatement))
                                           {
                                               removeWhen.Add(statement);
                                           }
                                       });
            removeWhen.ForEach(statement => tcPrinter.When.Remove(statement));

            var removeThen = new List<StatementPrinter>();
            tcPrinter.Then.ForEach(statement =>
                                       {
                                           if (OtherTestCaseContainThenStatement(tcPrinter, statement.DisplayStatement))
                                           {
                                               removeThen.Add(statement);
                                           }
                                       });
            removeThen.ForEach(statement => tcPrinter.Then.Remove(statement));
        }

        /// <summary>
        /// Method names stay unique across the class because the step number keeps counting across
        /// test cases. Case 1 with three steps yields TestCase_1_Given_1, TestCase_1_When_2 and
        /// TestCase_1_Then_3, and case 2 starts at TestCase_2_Given_4.
        /// </summary>
        public override string ToString()
        {
            var indexTestCase = 1;
            var indexStatement = 1;
            var builder = new StringBuilder();
            builder.Append(Using);
            builder.AppendLine();
            builder.AppendLine(NamespaceDeclaration);
            builder.AppendLine("{");
            builder.AppendLine("[Binding]");
            builder.AppendLine(ClassDeclaration);
            builder.AppendLine("{");
            TestCases.ForEach(testCase =>
                                  {
                                      // The inner lambda reads this copy of the test case number.
                                      int index = indexTestCase;
                                      testCase.GivenWhenThen.ForEach(statement =>
                                                                         {
                                                                             builder.AppendLine(DisplayMethod(index,
                                                                                                              indexStatement,
                                                                                                              statement));
                                                                             indexStatement++;
                                                                         });
                                      indexTestCase++;
                                  });
            builder.AppendLine("}");
            builder.AppendLine("}");

            return builder.ToString();
        }

        public string Print()
        {
            return ToString();
        }

        private string NamespaceDeclaration
        {
            get { return "namespace " + _namespaceDeclaration; }
        }

        private string ClassDeclaration
        {
            get { return "public class " + UserStoryName; }
        }

        /// <summary>
        /// Writes one method: the attribute line, the signature, and a body that only calls
        /// Assert.Inconclusive with the configured message, so running the step ends the test as
        /// inconclusive.
        /// </summary>
        public static string DisplayMethod(int testCaseIndex, int statementIndex, StatementPrinter statement)
        {
            var builder = new StringBuilder();

            // The step text goes inside a verbatim string, so a lone double quote is doubled there;
            // the quotes around a parameter placeholder already come in pairs.
            builder.AppendFormat(MethodAttribute, statement.DisplayType,
                                 Regex.Replace(statement.DisplayStatement, "(?<!\")\"(?!\")", "\"\""));
            builder.AppendLine();
            builder.AppendFormat(MethodDeclaration, testCaseIndex, statement.DisplayType, statementIndex,
                                 statement.DisplayParameters);
            builder.AppendLine();
            builder.Append("{");
            builder.AppendLine();
            builder.AppendFormat(InconclusiveStatement, ServiceParameter.Instance.Parameter.InconclusiveMessage);
            builder.AppendLine();
            builder.Append("}");

            return builder.ToString();
        }
    }
}
