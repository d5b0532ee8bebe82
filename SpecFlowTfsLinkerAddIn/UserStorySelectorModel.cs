namespace SpecFlowTfsLinkerAddIn {
    using System.Collections.Generic;
    using System.ComponentModel;

    using Microsoft.TeamFoundation.WorkItemTracking.Client;
    using SpecFlowTfsConnector;
    using SpecFlowTfsLinker.Entities;

    /// <summary>
    ///   UserStory Selector model.
    /// </summary>
    public class UserStorySelectorModel : INotifyPropertyChanged
    {
        string _SelectedProject;
        ICollectionView _filteredView;

        /// <summary>
        /// Gets the TFS SpecFlow connector.
        /// </summary>
        /// <value>
        ///  The TFS SpecFlow connector.
        /// </value>
        public TfsSpecFlowConnector Connector { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserStorySelectorModel"/> class.
        /// </summary>
        /// <param name="specFlowConnector">The TFS SpecFlow connector.</param>
        public UserStorySelectorModel(TfsSpecFlowConnector specFlowConnector)
        {
            this.Connector = specFlowConnector;
        }

        /// <summary>
        /// Retrieves the available projects.
        /// </summary>
        public IEnumerable<string> Projects
        {
            get
            {
                // Yields lazily, so the server is queried each time the binding enumerates this
                // property.
                foreach (Project project in this.Connector.Connector.GetProjects())
                {
                    yield return project.Name;
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected project.
        /// </summary>
        public string SelectedProject
        {
            get
            {
                return _SelectedProject;
            }

            set
            {
                _SelectedProject = value;
                // Raising UserStories rather than SelectedProject makes the list reload for the
                // new project; the combo box already knows its own value.
                this.NotifyPropertyChanged("UserStories");
            }
        }

        /// <summary>
        /// Retrieves the User Stories of the selected project.
        /// </summary>
        public List<UserStory> UserStories
        {
            get
            {
                // With no project chosen, an empty list is returned instead of querying the server
                // with a null or empty name.
                if (!string.IsNullOrEmpty(this.SelectedProject))
                {
                    // A new list is fetched on every read, so the story list is rebuilt from the
                    // server each time the binding refreshes.
                    return this.Connector.GetUserStories(this.SelectedProject);
                }
                else
                {
                    return new List<UserStory>();
                }
            }
        }

        /// <summary>
        /// Retrieve the selected user story.
        /// </summary>
        public UserStory SelectedUserStory { get; set; }

        public ICollectionView Filteredview
        {
            get
            {
                return _filteredView;
            }
            set
            {
                // Skips the notification when the same view is assigned again.
                if (value != _filteredView)
                {
                    _filteredView = value;
                    this.NotifyPropertyChanged("Filteredview");
                }
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            // No handler is attached until a binding subscribes, so the event may still be null.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }


}
