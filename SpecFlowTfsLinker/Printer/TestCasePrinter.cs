/*
 * Mirrors a TestCase as three lists of StatementPrinter, one per section, in the original step
 * order, each keeping the step's own kind for display. StepDefinitionPrinter removes entries from
 * these lists, and GivenWhenThen reads them afterwards.
 */
using System.Collections.Generic;
using SpecFlowTfsLinker.Entities;

namespace SpecFlowTfsLinker.Printer
{
    public class TestCasePrinter
    {
        public TestCasePrinter(TestCase testCase)
        {
            DisplayName = testCase.Name;
            Given = new List<StatementPrinter>();
            When = new List<StatementPrinter>();
            Then = new List<StatementPrinter>();
            Initialize(testCase.Given, Given);
            Initialize(testCase.When, When);
            Initialize(testCase.Then, Then);
        }

        public string DisplayName { get; set; }
        public List<StatementPrinter> Given { get; set; }
        public List<StatementPrinter> When { get; set; }
        public List<StatementPrinter> Then { get; set; }

        /// <summary>
        /// A new list on each read, Given then When then Then, so adding or removing here leaves
        /// the sections untouched.
        /// </summary>
        public List<StatementPrinter> GivenWhenThen
        {
            get
            {
                var liste = new List<StatementPrinter>();
                liste.AddRange(Given);
                liste.AddRange(When);
                liste.AddRange(Then);
                return liste;
            }
        }

        private static void Initialize(List<Statement> statements, List<StatementPrinter> liste)
        {
            statements.ForEach(statement => liste.Add(new StatementPrinter(statement, statement.Type)));
        }
    }
}
