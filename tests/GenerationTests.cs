/*
 * Tests generation into a project or folder on disk. Each test instance creates its own temporary
 * project folder and deletes it on Dispose. The tests build a DTE with one selected item and run
 * the helper on Stories.OrderABook with a working T4 engine. They then check the files on disk and
 * the items recorded in the project.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using Common.ParameterLocator;
using EnvDTE;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using SpecFlowTfsLinker.Printer;
using SpecFlowTfsLinker.VisualStudioHelper;
using Xunit;

namespace SpecFlowTfsLinker.Tests
{
    /// <summary>
    /// Generation into the project or folder selected in Solution Explorer.
    /// </summary>
    public class GenerationTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID name gives every test a separate
        /// folder.
        /// </summary>
        private readonly string _projectFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(_projectFolder, true);
        }

        private static void Generate(DTE dte)
        {
            new VisualStudioSpecFlowExtensionHelper(Stories.OrderABook(), dte, new TextTemplatingService()).GenerateSpecFlow();
        }

        private static DTE Selecting(SelectedItem item)
        {
            var dte = new DTE();
            dte.SelectedItems.Add(item);
            return dte;
        }

        [Fact]
        public void GenerateSpecFlow_AddsTheFolderWithBothRenderedFilesToTheSelectedProject()
        {
            var project = new Project(_projectFolder);
            var us = Stories.OrderABook();

            Generate(Selecting(new SelectedItem { Project = project }));

            var folder = project.ProjectItems.Single();
            Assert.Equal("SpecFlow_42", folder.Name);
            // The order matches GenerateSpecFlow, which adds the feature file before the step
            // definition file.
            Assert.Equal(new[] { "SpecFlow_42.feature", "SpecFlow_42.cs" }, folder.ProjectItems.Select(item => item.Name));
            // The rendered templates must match the printers' output exactly.
            Assert.Equal(new FeaturePrinter(us).Display(), File.ReadAllText(Path.Combine(_projectFolder, "SpecFlow_42", "SpecFlow_42.feature")));
            Assert.Equal(new StepDefinitionPrinter(us).Print(), File.ReadAllText(Path.Combine(_projectFolder, "SpecFlow_42", "SpecFlow_42.cs")));
        }

        [Fact]
        public void GenerateSpecFlow_AcceptsOnlyAProjectOrAFolder()
        {
            var project = new Project(_projectFolder);
            var folder = project.ProjectItems.AddFolder("Features");
            // App.config is never written. AddFromFile only records it, which is enough to select
            // an item that is a physical file.
            var file = project.ProjectItems.AddFromFile(Path.Combine(_projectFolder, "App.config"));

            var nothing = Assert.Throws<Exception>(() => Generate(new DTE()));
            var aFile = Assert.Throws<Exception>(() => Generate(Selecting(new SelectedItem { ProjectItem = file })));
            // With the folder selected, the output lands under Features instead of the project
            // root.
            Generate(Selecting(new SelectedItem { ProjectItem = folder }));

            Assert.Equal(Resource.VS_NO_SELECTED_ITEM, nothing.Message);
            Assert.Equal(Resource.VS_CAN_ONLY_ADD_ITEM_PROJECT_FOLDER, aFile.Message);
            Assert.True(File.Exists(Path.Combine(_projectFolder, "Features", "SpecFlow_42", "SpecFlow_42.cs")));
            Assert.Equal("SpecFlow_42", folder.ProjectItems.Single().Name);
        }

        [Fact]
        public void GenerateSpecFlow_WithABrokenTemplate_RaisesTheTemplateError()
        {
            var us = Stories.OrderABook();
            var template = Path.Combine(_projectFolder, "Broken.t4");
            File.WriteAllText(template, "<#= NoSuchValue #>");
            // The parameter is shared process-wide state. The absolute template path survives
            // Path.Combine in Transform, so the broken template in the temporary folder is
            // rendered.
            ServiceParameter.Instance.Parameter = new VsParameter { FolderName = DefaultParameter.FolderName, RelativePathToFeatureTemplate = template };
            var dte = Selecting(new SelectedItem { Project = new Project(_projectFolder) });

            var ex = Assert.Throws<Exception>(() => new VisualStudioSpecFlowExtensionHelper(us, dte, new TextTemplatingService()).GenerateSpecFlow());

            // Formatting with an empty error list gives the message's leading part, so this checks
            // that the template path is reported.
            Assert.StartsWith(string.Format(Resource.T4_ERROR_IN_TEMPLATE, template, ""), ex.Message);
            Assert.Contains("NoSuchValue", ex.Message);
        }
    }
}
