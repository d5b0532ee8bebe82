// STAND-IN for the Team Foundation Server work item client (Microsoft.TeamFoundation.WorkItemTracking
// .Client), which no registry serves. The store reads a collection file such as:
//   <collection>
//     <project name="Bookshop">
//       <workItem id="1" type="User Story" title="Order a book">
//         <description>As a reader I order a book</description>
//         <link target="2" />
//       </workItem>
//     </project>
//   </collection>
// and runs a work item query's [Field] = 'value' conditions, joined by "and", over its items.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public class WorkItemStore
    {
        private static readonly Regex WhereClause =
            new Regex(@"\bWhere\s+(?:\[(?<field>[^\]]+)\]\s*=\s*'(?<value>(?:[^']|'')*)'\s*(?:and\s+|$))+$",
                      RegexOptions.IgnoreCase);

        private readonly List<WorkItem> _workItems;

        /// <summary>
        /// The real store is built from a team project collection; this one reads a collection file
        /// path.
        /// </summary>
        public WorkItemStore(string collectionFile)
        {
            var projects = XDocument.Load(collectionFile).Root.Elements("project").ToList();
            Projects = new ProjectCollection(projects.Select(p => new Project((string)p.Attribute("name"), this)).ToList());
            _workItems = projects.SelectMany(p => p.Elements("workItem")
                                                   .Select(w => new WorkItem(w, (string)p.Attribute("name"), this)))
                                 .ToList();
        }

        public ProjectCollection Projects { get; private set; }

        /// <summary>
        /// The items whose fields equal every value of the query's conditions, ignoring case as the
        /// server does.
        /// </summary>
        public WorkItemCollection Query(string wiql)
        {
            // The real store runs full WIQL. Here, any query whose Where clause is not made only
            // of such conditions raises ArgumentException.
            var where = WhereClause.Match(wiql);
            if (!where.Success)
            {
                throw new ArgumentException("Only [Field] = 'value' conditions joined by and are understood: " + wiql);
            }

            var fields = where.Groups["field"].Captures;
            var values = where.Groups["value"].Captures;
            return new WorkItemCollection(_workItems.Where(item => Enumerable.Range(0, fields.Count).All(
                i => string.Equals(item.Fields[fields[i].Value], values[i].Value.Replace("''", "'"),
                                   StringComparison.OrdinalIgnoreCase))).ToList());
        }

        public WorkItem GetWorkItem(int id)
        {
            // An unknown id throws InvalidOperationException from First here, where the real
            // client raises its own not-found exception.
            return _workItems.First(item => item.Id == id);
        }
    }

    public class Project
    {
        public Project(string name, WorkItemStore store)
        {
            Name = name;
            Store = store;
        }

        public string Name { get; private set; }
        public WorkItemStore Store { get; private set; }
    }

    public class ProjectCollection : ReadOnlyCollection<Project>
    {
        public ProjectCollection(IList<Project> projects) : base(projects)
        {
        }

        public Project this[string projectName]
        {
            get { return this.First(project => project.Name == projectName); }
        }

        public bool Contains(string projectName)
        {
            return this.Any(project => project.Name == projectName);
        }
    }

    public class WorkItemCollection : ReadOnlyCollection<WorkItem>
    {
        public WorkItemCollection(IList<WorkItem> workItems) : base(workItems)
        {
        }
    }

    public class WorkItem
    {
        internal readonly Dictionary<string, string> Fields;

        internal WorkItem(XElement workItem, string projectName, WorkItemStore store)
        {
            Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"System.Id", (string)workItem.Attribute("id")},
                {"System.WorkItemType", (string)workItem.Attribute("type")},
                {"System.Title", (string)workItem.Attribute("title")},
                {"System.Description", (string)workItem.Element("description")},
                {"System.TeamProject", projectName}
            };
            WorkItemLinks = new WorkItemLinkCollection(workItem.Elements("link")
                                                               .Select(link => new WorkItemLink((int)link.Attribute("target")))
                                                               .ToList());
            Store = store;
        }

        public int Id
        {
            get { return int.Parse(Fields["System.Id"]); }
        }

        public string Title
        {
            get { return Fields["System.Title"]; }
        }

        public string Description
        {
            get { return Fields["System.Description"]; }
        }

        public WorkItemLinkCollection WorkItemLinks { get; private set; }
        public WorkItemStore Store { get; private set; }
    }

    public class WorkItemLinkCollection : ReadOnlyCollection<WorkItemLink>
    {
        public WorkItemLinkCollection(IList<WorkItemLink> links) : base(links)
        {
        }
    }

    public class WorkItemLink
    {
        public WorkItemLink(int targetId)
        {
            TargetId = targetId;
        }

        public int TargetId { get; private set; }
    }
}
