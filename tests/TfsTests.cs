/*
 * Runs the connector and the selector model against an XML collection file written to the temp
 * folder and reached through a file URI. xUnit builds a new instance for each test, so the
 * constructor writes a fresh file for every test and Dispose removes it afterwards. The
 * constructor also sets ServiceParameter before any connector is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using Common.ParameterLocator;
using SpecFlowTfsConnector;
using SpecFlowTfsLinkerAddIn;
using Xunit;

namespace SpecFlowTfsLinker.Tests
{
    /// <summary>
    /// The TFS connection and the user story selector model, over a small
    /// collection file.
    /// </summary>
    public class TfsTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid name keeps one test's file apart from any other.
        /// </summary>
        private readonly string _collectionFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public TfsTests()
        {
            ServiceParameter.Instance.Parameter = new UnitTestParameter();
            // Stories point at their test cases through link targets, and test case 5 is linked
            // from a story in each project.
            File.WriteAllText(_collectionFile, @"<collection>
  <project name='Bookshop'>
    <workItem id='1' type='Récit utilisateur' title='Order a book'>
      <description>As a reader I order a book</description>
      <link target='3' />
      <link target='4' />
    </workItem>
    <workItem id='2' type='Récit utilisateur' title='Return a book'>
      <description>As a reader I return a book</description>
      <link target='5' />
    </workItem>
    <workItem id='3' type='Test Case' title='Order one'>
      <description>Given a customer named ""Bob""
When he orders ""2"" books
Then the stock holds ""3"" books</description>
    </workItem>
    <workItem id='4' type='Test Case' title='Order too many'>
      <description>Given a customer
When he orders too many
Then he is refused</description>
    </workItem>
    <workItem id='5' type='Test Case' title='Return one'>
      <description>Given a lent book
When it is returned
Then the stock grows</description>
    </workItem>
  </project>
  <project name='Library'>
    <workItem id='6' type='Récit utilisateur' title='Lend a book'>
      <description>As a librarian I lend a book</description>
      <link target='5' />
    </workItem>
  </project>
</collection>");
        }

        public void Dispose()
        {
            File.Delete(_collectionFile);
        }

        private TfsSpecFlowConnector Connect()
        {
            return new TfsSpecFlowConnector(new Uri(_collectionFile).AbsoluteUri);
        }

        [Fact]
        public void GetUserStories_GivesEachStoryOfTheProjectWithItsOwnTestCases()
        {
            var stories = Connect().GetUserStories("Bookshop");

            Assert.Equal(new[] { "Order a book", "Return a book" }, stories.Select(us => us.Title));
            Assert.Equal(new[] { 1, 2 }, stories.Select(us => us.Id));
            Assert.Equal(new[] { "Order one", "Order too many" }, stories[0].TestCases.Select(tc => tc.Name));
            // Although the Library story also links test case 5, this story lists only that one
            // case.
            Assert.Equal(new[] { "Return one" }, stories[1].TestCases.Select(tc => tc.Name));
            // The quotes from the description stay in the step value.
            Assert.Equal("a customer named \"Bob\"", stories[0].TestCases[0].Given.Single().Value);
        }

        [Fact]
        public void GetUserStories_OfAnUnknownProject_RaisesTheProjectMessage()
        {
            // Assert.Throws matches only the exact Exception type, so a derived exception would
            // fail this test.
            var ex = Assert.Throws<Exception>(() => Connect().GetUserStories("Garden"));

            Assert.Equal(string.Format(Resource.PROJECT_NOT_DECLARED_IN_TFS, "Garden"), ex.Message);
            Assert.Contains("Garden", ex.Message);
        }

        [Fact]
        public void Connector_ForAMissingCollectionFile_FailsWhenConstructed()
        {
            // Deleting the file first makes construction fail; the later File.Delete in Dispose
            // does not throw for a file that is already gone.
            File.Delete(_collectionFile);

            Assert.ThrowsAny<Exception>(() => Connect());
        }

        [Fact]
        public void SelectorModel_ListsProjectsAndTheSelectedProjectsStories()
        {
            var model = new UserStorySelectorModel(Connect());
            var changed = new List<string>();
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Projects come in file order, and no stories are listed before a project is selected.
            Assert.Equal(new[] { "Bookshop", "Library" }, model.Projects);
            Assert.Empty(model.UserStories);

            model.SelectedProject = "Library";

            // Setting SelectedProject must raise exactly one change, for UserStories and not for
            // SelectedProject itself.
            Assert.Equal(new[] { "UserStories" }, changed);
            Assert.Equal("Lend a book", model.UserStories.Single().Title);
        }
    }
}
