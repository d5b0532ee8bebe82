/*
 * Generates the SpecFlow files for one user story inside Visual Studio. GenerateSpecFlow takes the
 * items of the first selected Solution Explorer entry and creates the folder named by
 * SpecFlowVsHelper there. It then handles the feature file, then the step definition file. For
 * each, it renders the file's T4 template, writes the output to disk inside that folder and
 * registers the written file with the folder. Template errors or empty output stop the run with an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using EnvDTE;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using SpecFlowTfsLinker.Entities;
using SpecFlowTfsLinker.SpecFlowFile;
using SpecFlowTfsLinker.Tools;

namespace SpecFlowTfsLinker.VisualStudioHelper
{
    /// <summary>
    /// Adds a folder holding the feature and step definition files of a user story to the project
    /// or folder selected in Solution Explorer, each file rendered by its T4 template.
    /// </summary>
    public class VisualStudioSpecFlowExtensionHelper
    {
        #region properties

        private readonly UserStory _us;
        private readonly DTE _visualStudio;
        private readonly ITextTemplating _textTemplating;

        #endregion properties

        #region ctors

        public VisualStudioSpecFlowExtensionHelper(UserStory us, DTE visualStudio, ITextTemplating textTemplating)
        {
            _us = us;
            _visualStudio = visualStudio;
            _textTemplating = textTemplating;
        }

        #endregion ctors

        #region methods

        public void GenerateSpecFlow()
        {
            var vsHelper = new SpecFlowVsHelper(_us);
            // The folder is created before anything is rendered. If the step definition template
            // fails, the folder and the feature file stay in place.
            var folder = GetSelectedProjectItems().AddFolder(vsHelper.FolderName);
            AddFile(folder, vsHelper.FeatureFile);
            AddFile(folder, vsHelper.StepDefinitionFile);
        }

        #endregion methods

        #region helper methods

        /// <summary>
        /// The items of the selected project, or of the selected folder.
        /// </summary>
        private ProjectItems GetSelectedProjectItems()
        {
            // With nothing selected, generation stops before any folder is made.
            if (_visualStudio.SelectedItems.Count == 0)
            {
                throw new Exception(Resource.VS_NO_SELECTED_ITEM);
            }

            // The collection is one-based, so 1 is the first selected entry; any further
            // selections are ignored.
            var selectedItem = _visualStudio.SelectedItems.Item(1);
            if (selectedItem.Project != null)
            {
                return selectedItem.Project.ProjectItems;
            }
            // A selected file, or any item other than a physical folder, falls through to the
            // exception.
            if (selectedItem.ProjectItem != null && selectedItem.ProjectItem.Kind == Constants.vsProjectItemKindPhysicalFolder)
            {
                return selectedItem.ProjectItem.ProjectItems;
            }
            throw new Exception(Resource.VS_CAN_ONLY_ADD_ITEM_PROJECT_FOLDER);
        }

        private void AddFile(ProjectItem folder, ISpecFlowFile file)
        {
            // Index 1 gives the folder's full path on disk. The text is written there first,
            // because AddFromFile only adds a file that already exists.
            var path = Path.Combine(folder.get_FileNames(1), file.FileName);
            File.WriteAllText(path, Transform(file));
            folder.ProjectItems.AddFromFile(path);
        }

        /// <summary>
        /// Renders the file's template, found beside this assembly, with the file's arguments in
        /// the T4 session.
        /// </summary>
        private string Transform(ISpecFlowFile file)
        {
            // Backslashes in the template name become the platform separator. Path.Combine returns
            // the second path unchanged when it is absolute, so a template given by full path is
            // used as is.
            var templatePath = Path.Combine(Path.GetDirectoryName(typeof(VisualStudioSpecFlowExtensionHelper).Assembly.Location),
                                            file.TemplateName.Replace('\\', Path.DirectorySeparatorChar));
            var sessionHost = (ITextTemplatingSessionHost)_textTemplating;
            // A new session for each file keeps the feature template's arguments from reaching the
            // step definition template.
            sessionHost.Session = sessionHost.CreateSession();
            foreach (var argument in file.TemplateArguments)
            {
                sessionHost.Session[argument.Key] = argument.Value;
            }

            var callback = new TemplateErrorCallback();
            var output = _textTemplating.ProcessTemplate(templatePath, File.ReadAllText(templatePath), callback);
            // Reported errors are checked first. Empty output is then treated as a failed
            // compilation, even when no error was reported.
            if (callback.Errors.Count > 0)
            {
                throw new Exception(string.Format(Resource.T4_ERROR_IN_TEMPLATE, templatePath,
                                                  string.Join(Environment.NewLine, callback.Errors)));
            }
            if (string.IsNullOrEmpty(output))
            {
                throw new Exception(string.Format(Resource.T4_COMPILATION_FAILED, templatePath));
            }
            return output;
        }

        #endregion

        /// <summary>
        /// Keeps the errors that the T4 engine reports; warnings are left out.
        /// </summary>
        private class TemplateErrorCallback : ITextTemplatingCallback
        {
            public readonly List<string> Errors = new List<string>();

            public void ErrorCallback(bool warning, string message, int line, int column)
            {
                if (!warning)
                {
                    Errors.Add(string.Format("({0},{1}) {2}", line, column, message));
                }
            }
        }
    }
}
