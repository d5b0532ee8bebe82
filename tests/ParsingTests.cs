/*
 * Tests test case parsing and the rules the builders enforce. The constructor resets the shared
 * parameter to UnitTestParameter before each test, since xUnit builds a new instance per test.
 * Each test checks either the parsed statements or the exact resource message of a failed build.
 */
using System;
using System.Linq;
using Common;
using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.Parser;
using Xunit;

namespace SpecFlowTfsLinker.Tests
{
    /// <summary>
    /// Test case parsing and the builders' rules.
    /// </summary>
    public class ParsingTests
    {
        public ParsingTests()
        {
            ServiceParameter.Instance.Parameter = new UnitTestParameter();
        }

        [Fact]
        public void Create_SortsStepsAndAndTakesTheTypeBeforeIt()
        {
            // The input mixes CRLF line ends and a line that is no step, and one line ends in two
            // spaces. Each And line joins the list of the last Given, When or Then before it.
            var testCase = TestCaseParser.Create("Order",
                                                 "Given a customer named \"Bob\"  \r\nAnd a stock\r\nnot a step\r\nWhen he orders\r\nAnd pays\r\nThen he is served\r\nAnd thanked");

            Assert.Equal("Order", testCase.Name);
            // The trailing spaces are trimmed, and the "not a step" line is dropped.
            Assert.Equal(new[] { "a customer named \"Bob\"", "a stock" }, testCase.Given.Select(s => s.Value));
            Assert.Equal(new[] { "he orders", "pays" }, testCase.When.Select(s => s.Value));
            Assert.Equal(new[] { "he is served", "thanked" }, testCase.Then.Select(s => s.Value));
            Assert.All(testCase.Then, s => Assert.Equal(StatementType.Then, s.Type));
        }

        [Fact]
        public void Create_WithoutThen_RaisesTheTestCaseMessage()
        {
            // There is no Then line, so parsing fails.
            var ex = Assert.Throws<Exception>(() => TestCaseParser.Create("Order", "Given a customer\nWhen he orders"));

            Assert.Equal("A test case needs a name and at least one Given, one When and one Then statement.", ex.Message);
        }

        [Fact]
        public void Builders_RaiseTheirResourceMessages()
        {
            var testCase = TestCaseParser.Create("Order", "Given a\nWhen b\nThen c");

            // An empty Given value is refused.
            var noStep = Assert.Throws<Exception>(() => TestCase.Builder.Given(""));
            // A story is built without a title, and then without any test case.
            var noTitle = Assert.Throws<Exception>(() => UserStory.Builder.Id(1).Description("d").AddTestCase(testCase).Build());
            var noTestCase = Assert.Throws<Exception>(() => UserStory.Builder.Id(1).Title("t").Description("d").Build());

            // The message is formatted with the statement type, so it names Given.
            Assert.Equal(string.Format(Resource.STATEMENT_SHOULD_HAVE_A_VALUE, StatementType.Given), noStep.Message);
            Assert.Contains("Given", noStep.Message);
            Assert.Equal(Resource.US_BUILD_FAILED, noTitle.Message);
            Assert.Equal(Resource.US_BUILD_FAIL_ONE_TEST_CASE, noTestCase.Message);
            // The two build failures must stay distinguishable by their messages.
            Assert.NotEqual(noTitle.Message, noTestCase.Message);
        }
    }
}
