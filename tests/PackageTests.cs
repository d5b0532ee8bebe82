using System;
using System.ComponentModel.Design;
using System.IO;
using Common.ParameterLocator;
using Microsoft.SpecFlowTfsLinker_Extension;
using Microsoft.VisualStudio.Shell;
using Xunit;

namespace SpecFlowTfsLinker.Tests
{
    /// <summary>
    /// The package sited by its host, its menu command and its options page.
    /// </summary>
    public class PackageTests
    {
        private static readonly CommandID MenuCommand = new CommandID(new Guid("ae0e2241-947a-4b8c-8ca7-8dd2366acca6"), 0x100);
        private readonly OleMenuCommandService _menu = new OleMenuCommandService();
        private readonly SpecFlowTfsLinkerExtensionPackage _package = new SpecFlowTfsLinkerExtensionPackage();

        public PackageTests()
        {
            var services = new ServiceContainer();
            services.AddService(typeof(IMenuCommandService), _menu);
            _package.SetSite(services);
        }

        [Fact]
        public void SetSite_RegistersTheMenuCommand()
        {
            Assert.NotNull(_menu.FindCommand(MenuCommand));
        }

        [Fact]
        public void MenuCommand_ReloadsTheOptionsWithDefaultsForBlanks_AndRaises()
        {
            var url = new Uri(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")).AbsoluteUri;
            var options = (VisualStudioParameter)_package.GetDialogPage(typeof(VisualStudioParameter));
            options.TfsServerUrl = url;
            options.FolderName = "";
            ServiceParameter.Instance.Parameter = null;

            // Here the selector window can't load (no WPF on this machine); where it can, the
            // connection to the missing collection fails before it opens.
            Assert.ThrowsAny<Exception>(() => _menu.GlobalInvoke(MenuCommand));

            Assert.Equal(url, ServiceParameter.Instance.Parameter.TfsServerUrl);
            Assert.Equal(DefaultParameter.FolderName, ServiceParameter.Instance.Parameter.FolderName);
            Assert.Equal(DefaultParameter.RegexFindStatement, ServiceParameter.Instance.Parameter.RegexFindStatement);
        }
    }
}
