/*
 * Turns the user-story work items of a TFS project into UserStory entities, each holding test
 * cases parsed from the work items it links to. GetUserStories gets the query results from
 * TfsConnector and builds one story per result, in result order. Every linked item is treated as a
 * test case, whatever its type.
 */
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.Parser;
using System.Collections.Generic;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace SpecFlowTfsConnector
{
    public class TfsSpecFlowConnector
    {
        #region properties

        public TfsConnector Connector { get; set; }

        #endregion

        #region ctors

        public TfsSpecFlowConnector(string tfsServerName)
        {
            // Building the connector connects and authenticates, so this constructor throws if the
            // server can't be reached; the property can be replaced afterwards.
            Connector = new TfsConnector(tfsServerName);
        }

        #endregion

        #region methods

        public List<UserStory> GetUserStories(string projectName)
        {
            var userStories = new List<UserStory>();
            WorkItemCollection usCollection = Connector.GetUserStories(projectName);
            // The list is filled in place; an unknown project name throws from the connector
            // before anything is added.
            GetUserStory(usCollection, userStories);
            return userStories;
        }

        private static void GetUserStory(WorkItemCollection usCollection, ICollection<UserStory> userStories)
        {
            // Each work item gets its own builder, so every story is its own object holding only
            // its own test cases.
            foreach (WorkItem item in usCollection)
            {
                var builder = UserStory.Builder;
                builder.Id(item.Id);
                builder.Title(item.Title);
                builder.Description(item.Description);
                GetTestCases(builder, item);
                userStories.Add(builder.Build());
            }
        }

        private static void GetTestCases(UserStory.UsBuilder builder, WorkItem us)
        {
            // Every linked work item, whatever its link type, becomes a test case, so a story
            // without links gets none.
            var linkedItems = TfsConnector.GetLinkedItem(us);
            foreach(var item in linkedItems)
            {
                // Only the linked item's title and description reach the parser.
                builder.AddTestCase(TestCaseParser.Create(item.Title, item.Description));
            }
        }

        #endregion methods
    }
}
