/*
 * Connects to a Team Foundation Server project collection and returns the user-story work items of
 * a named project. The constructor opens and authenticates the connection once, and every later
 * call reuses it. GetUserStories first checks that the project exists, then runs a query built
 * from configured format text on that project's work-item store. GetLinkedItem is static and
 * loads, through the item's own store, each work item that an item links to.
 */
using System;
using System.Linq;
using Common;
using Common.ParameterLocator;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System.Collections.Generic;

namespace SpecFlowTfsConnector
{
    public class TfsConnector
    {
        #region constants

        /// <summary>
        /// Both values are read once, when the class is first used, so later changes to the service
        /// parameters don't reach queries built afterwards.
        /// </summary>
        private static readonly string UserStoryQuery = ServiceParameter.Instance.Parameter.TfsQueryUserStory;
        private static readonly string WorkItemType = ServiceParameter.Instance.Parameter.TfsWorkitemType;

        #endregion constants

        #region properties

        private readonly string _serverUrl;
        private readonly TfsTeamProjectCollection _tfsServer;

        #endregion properties

        #region ctors

        public TfsConnector(string serverUrl)
        {
            _serverUrl = serverUrl;
            var tfsUri = new Uri(_serverUrl);
            _tfsServer = TfsTeamProjectCollectionFactory.GetTeamProjectCollection(tfsUri);
            // Authentication runs here, so a bad address or failed login throws from the
            // constructor rather than from the first query.
            _tfsServer.EnsureAuthenticated();
        }

        #endregion ctors

        #region methods

        public WorkItemCollection GetUserStories(string projectName)
        {
            var project = GetProject(projectName);
            // The query runs on the store of the project that was found, so a name that is not in
            // the project list never reaches the query.
            return project.Store.Query(GetUserStoryQuery(projectName));
        }

        #endregion methods

        #region helper methods

        public ProjectCollection GetProjects()
        {
            // The store service is fetched again on each call, so GetProject reaches it twice:
            // once for the existence check and once for the lookup.
            WorkItemStore workItemStore = _tfsServer.GetService<WorkItemStore>();
            return workItemStore.Projects;
        }

        private Project GetProject(string projectName)
        {
            if (IsExistingProject(projectName))
            {
                return GetProjects()[projectName];
            }
            throw new Exception(String.Format(Resource.PROJECT_NOT_DECLARED_IN_TFS, projectName));
        }

        private static string GetUserStoryQuery(string projectName)
        {
            // Placeholder {0} in the configured text receives the work-item type and {1} the
            // project name.
            return String.Format(UserStoryQuery, WorkItemType, projectName);
        }

        private bool IsExistingProject(string projectName)
        {
            return GetProjects().Contains(projectName);
        }

        public static List<WorkItem> GetLinkedItem(WorkItem item)
        {
            if (item == null) { throw new ArgumentNullException(Resource.TFS_ITEM_CANNOT_BE_NULL); }
            // Each link gives one entry, fetched by a separate store call, so two links to the
            // same target give that item twice, and an item with no links gives an empty list.
            return item.WorkItemLinks.Cast<WorkItemLink>().Select(itemLink => item.Store.GetWorkItem(itemLink.TargetId)).ToList();
        }

        #endregion
    }
}
