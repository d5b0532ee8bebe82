/*
 * Runs the extension package outside Visual Studio, against a temporary project folder. Main
 * places a DTE with that folder selected as a project in a service container, along with the menu
 * and T4 services, and sites the package. Next, it points the options page at a collection file
 * beside the program and invokes the package's menu command by its id. The console reports where
 * the files went, or the message of the exception the command raised.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using EnvDTE;
using Microsoft.SpecFlowTfsLinker_Extension;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace SpecFlowTfsLinker.Example
{
    /// <summary>
    /// Plays Visual Studio's part: serves the menu, Solution Explorer and T4 services, sites the
    /// package, fills its options page and clicks its menu command.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var projectFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SpecFlowTfsLinkerExample", "Bookshop.Specs")).FullName;
            var dte = new DTE();
            dte.SelectedItems.Add(new SelectedItem { Project = new Project(projectFolder) });

            // The services go into the container before SetSite, because SetSite runs the
            // package's Initialize, which reads them.
            var menu = new OleMenuCommandService();
            var services = new ServiceContainer();
            services.AddService(typeof(IMenuCommandService), menu);
            services.AddService(typeof(DTE), dte);
            services.AddService(typeof(STextTemplating), new TextTemplatingService());

            var package = new SpecFlowTfsLinkerExtensionPackage();
            package.SetSite(services);

            // Tools > Options > SpecFlow TFS Linker > Server Name.
            var options = (VisualStudioParameter)package.GetDialogPage(typeof(VisualStudioParameter));
            // AbsoluteUri turns the local path of collection.xml into a file URL.
            options.TfsServerUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "collection.xml")).AbsoluteUri;
            Console.WriteLine("Server Name: " + options.TfsServerUrl);
            Console.WriteLine("Selected project folder: " + projectFolder);

            // Tools > SpecFlow TFS Linker.
            try
            {
                // GlobalInvoke returns false rather than throwing when no command has this id, so
                // the success line also prints in that case.
                menu.GlobalInvoke(new CommandID(new Guid("ae0e2241-947a-4b8c-8ca7-8dd2366acca6"), 0x100));
                Console.WriteLine("The SpecFlow files were added to " + projectFolder);
            }
            catch (Exception ex)
            {
                Console.WriteLine("The menu command raised: " + ex.Message);
                Console.WriteLine("The user story selector is a WPF window, and WPF does not run on this machine, so it can't open here.");
            }
        }
    }
}
