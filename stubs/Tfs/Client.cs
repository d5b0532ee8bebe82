// STAND-IN for the Team Foundation Server client library (Microsoft.TeamFoundation.Client) and
// its server, which no registry serves and which can't be had here. The collection URL is a file:
// URL that names an XML file on this machine holding the projects and their work items (see
// WorkItemStore). Only the members that this project calls are written.
using System;
using System.IO;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Microsoft.TeamFoundation.Client
{
    public static class TfsTeamProjectCollectionFactory
    {
        public static TfsTeamProjectCollection GetTeamProjectCollection(Uri uri)
        {
            return new TfsTeamProjectCollection(uri);
        }
    }

    public class TfsTeamProjectCollection
    {
        private readonly Uri _uri;
        private WorkItemStore _store;

        public TfsTeamProjectCollection(Uri uri)
        {
            _uri = uri;
        }

        /// <summary>
        /// Fails unless the URL names a collection file that exists.
        /// </summary>
        public void EnsureAuthenticated()
        {
            if (!_uri.IsFile || !File.Exists(_uri.LocalPath))
            {
                throw new InvalidOperationException(string.Format("No team project collection can be reached at {0}.", _uri));
            }
        }

        /// <summary>
        /// Serves the work item store, read from the collection file on first use.
        /// </summary>
        public T GetService<T>()
        {
            return (T)(object)(_store ?? (_store = new WorkItemStore(_uri.LocalPath)));
        }
    }
}
