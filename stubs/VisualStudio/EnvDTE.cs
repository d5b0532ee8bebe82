// STAND-IN for Visual Studio's automation model (EnvDTE), which runs only inside Visual Studio: the
// items selected in Solution Explorer, and projects whose items are real folders and files on disk.
// Only the members that this project calls.
using System.Collections.Generic;
using System.IO;

namespace EnvDTE
{
    public static class Constants
    {
        public const string vsProjectItemKindPhysicalFolder = "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}";
        public const string vsProjectItemKindPhysicalFile = "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}";
    }

    public class DTE
    {
        public DTE()
        {
            SelectedItems = new SelectedItems();
        }

        /// <summary>
        /// What Solution Explorer has selected; the host adds to it.
        /// </summary>
        public SelectedItems SelectedItems { get; private set; }
    }

    public class SelectedItems : List<SelectedItem>
    {
        /// <summary>
        /// One-based, as in Visual Studio.
        /// </summary>
        public SelectedItem Item(int index)
        {
            return this[index - 1];
        }
    }

    /// <summary>
    /// A selected project, or a selected item of a project.
    /// </summary>
    public class SelectedItem
    {
        public Project Project { get; set; }
        public ProjectItem ProjectItem { get; set; }
    }

    /// <summary>
    /// A project whose items live in a folder on disk.
    /// </summary>
    public class Project
    {
        public Project(string folder)
        {
            ProjectItems = new ProjectItems(folder);
        }

        public ProjectItems ProjectItems { get; private set; }
    }

    public class ProjectItems : List<ProjectItem>
    {
        private readonly string _folder;

        public ProjectItems(string folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// Creates the folder on disk and adds it to the project.
        /// </summary>
        public ProjectItem AddFolder(string name)
        {
            var path = Path.Combine(_folder, name);
            Directory.CreateDirectory(path);
            return Added(new ProjectItem(path, Constants.vsProjectItemKindPhysicalFolder));
        }

        /// <summary>
        /// Adds a file that is already on disk to the project.
        /// </summary>
        public ProjectItem AddFromFile(string fileName)
        {
            return Added(new ProjectItem(fileName, Constants.vsProjectItemKindPhysicalFile));
        }

        private ProjectItem Added(ProjectItem item)
        {
            Add(item);
            return item;
        }
    }

    public class ProjectItem
    {
        private readonly string _path;

        public ProjectItem(string path, string kind)
        {
            _path = path;
            Kind = kind;
            ProjectItems = new ProjectItems(path);
        }

        public string Name
        {
            get { return Path.GetFileName(_path); }
        }

        public string Kind { get; private set; }

        /// <summary>
        /// The items under a folder.
        /// </summary>
        public ProjectItems ProjectItems { get; private set; }

        /// <summary>
        /// The full path of the item on disk.
        /// </summary>
        public string get_FileNames(short index)
        {
            return _path;
        }
    }
}
