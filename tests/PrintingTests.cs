/*
 * Checks both printers against the story from Stories.OrderABook by comparing whole outputs, so
 * any change to spacing, keywords or naming must be mirrored in these expected strings.
 */
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.Parser;
using SpecFlowTfsLinker.Printer;
using SpecFlowTfsLinker.SpecFlowFile;
using Xunit;

namespace SpecFlowTfsLinker.Tests
{
    /// <summary>
    /// The feature text and the step definitions of a story.
    /// </summary>
    public class PrintingTests
    {
        [Fact]
        public void FeaturePrinter_WritesEachScenarioWithAndAfterTheFirstStepOfAGroup()
        {
            var us = Stories.OrderABook();

            // Line endings are folded to \n so the expected text matches whatever newline the
            // printer writes on the running platform.
            var text = new FeaturePrinter(us).Display().Replace("\r\n", "\n");

            // The second Then of the first scenario must come out as And, and each scenario ends
            // with a blank line.
            Assert.Equal("Feature: Order a book\nAs a reader I order a book\n\n" +
                         "Scenario: Order one\nGiven a customer named \"Bob\"\nWhen he orders \"2\" books\n" +
                         "Then the stock holds \"3\" books\nAnd he is told\n\n" +
                         "Scenario: Order too many\nGiven a customer named \"Bob\"\nWhen he asks for too many\n" +
                         "Then he is refused\n\n", text);
            // The file name is built from the story Id, here 42.
            Assert.Equal("SpecFlow_42.feature", new FeatureFile(us).FileName);
        }

        [Fact]
        public void StepDefinitionPrinter_TypesArgumentsAndWritesASharedStepOnce()
        {
            var us = Stories.OrderABook();

            var text = new StepDefinitionPrinter(us).Print().Replace("\r\n", "\n");

            const string body = "\n{\nAssert.Inconclusive(\"Method is not (yet) implemented\");\n}\n";
            // The second test case repeats the first one's Given, so it gets no method, and its
            // When is numbered 5 because the counter runs across test cases and skips the shared
            // step. A quoted value becomes a (.*) group with doubled quotes, typed int for "2" and
            // "3" but string for "Bob".
            Assert.Equal("using TechTalk.SpecFlow;\nusing Microsoft.VisualStudio.TestTools.UnitTesting;\n" +
                         "namespace Test\n{\n[Binding]\npublic class Order_a_book\n{\n" +
                         "[Given(@\"a customer named \"\"(.*)\"\"\")]\npublic void TestCase_1_Given_1(string var1)" + body +
                         "[When(@\"he orders \"\"(.*)\"\" books\")]\npublic void TestCase_1_When_2(int var1)" + body +
                         "[Then(@\"the stock holds \"\"(.*)\"\" books\")]\npublic void TestCase_1_Then_3(int var1)" + body +
                         "[Then(@\"he is told\")]\npublic void TestCase_1_Then_4()" + body +
                         "[When(@\"he asks for too many\")]\npublic void TestCase_2_When_5()" + body +
                         "[Then(@\"he is refused\")]\npublic void TestCase_2_Then_6()" + body +
                         "}\n}\n", text);
            Assert.Equal("SpecFlow_42.cs", new StepDefinitionFile(us).FileName);

            // Punctuation in the title and a lone quote in a step still give code that compiles.
            var odd = UserStory.Builder.Id(7).Title("Bob's e-book").Description("A reader reads")
                .AddTestCase(TestCaseParser.Create("Big screen", "Given a 12\" screen\nWhen he reads\nThen he is glad"))
                .Build();
            var oddText = new StepDefinitionPrinter(odd).Print().Replace("\r\n", "\n");
            // The apostrophe, space and hyphen of the title each become an underscore in the class
            // name.
            Assert.Contains("public class Bob_s_e_book\n", oddText);
            // An unpaired quote is not taken as a value; it is doubled so the verbatim attribute
            // string still closes.
            Assert.Contains("[Given(@\"a 12\"\" screen\")]", oddText);
        }
    }
}
