namespace SpecFlowTfsLinkerAddIn {

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using SpecFlowTfsConnector;

    /// <summary>
    /// Interaction logic for UserStorySelector.xaml
    /// </summary>
    public partial class UserStorySelector : Window
    {
        /// <summary>
        /// UserStorySelector UI: containing the User Stories found in the provided Tfs Work Item project.
        /// </summary>
        /// <param name="tfsConnector">Tfs SpecFlow connector</param>
        public UserStorySelector(TfsSpecFlowConnector tfsConnector)
        {
            InitializeComponent();

            if (tfsConnector == null)
            {
                throw new ArgumentNullException("Tfs Connector cannot be null");
            }

            // The model keeps the connector, so every binding in the window reads projects and
            // stories through it.
            this.Model = new UserStorySelectorModel(tfsConnector);

            // Set last so the bindings to Projects and UserStories resolve against a fully built
            // model.
            this.DataContext = this.Model;
        }

        /// <summary>
        /// UserStorySelector Model
        /// </summary>
        public readonly UserStorySelectorModel Model;

        /// <summary>
        /// OK: a true DialogResult closes the window; callers then read Model.SelectedUserStory,
        /// which holds whatever the list had selected, possibly null.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
