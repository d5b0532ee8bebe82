using Common.ParameterLocator;
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.Parser;
using Xunit;

// ServiceParameter is one shared holder, so the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpecFlowTfsLinker.Tests
{
    /// <summary>
    /// The story that the printing and generation tests share: two test cases with a common Given
    /// and quoted values, one of them a number.
    /// </summary>
    internal static class Stories
    {
        public static UserStory OrderABook()
        {
            ServiceParameter.Instance.Parameter = new UnitTestParameter();
            return UserStory.Builder.Id(42).Title("Order a book").Description("As a reader I order a book")
                .AddTestCase(TestCaseParser.Create("Order one",
                                                   "Given a customer named \"Bob\"\nWhen he orders \"2\" books\nThen the stock holds \"3\" books\nAnd he is told"))
                .AddTestCase(TestCaseParser.Create("Order too many",
                                                   "Given a customer named \"Bob\"\nWhen he asks for too many\nThen he is refused"))
                .Build();
        }
    }
}
