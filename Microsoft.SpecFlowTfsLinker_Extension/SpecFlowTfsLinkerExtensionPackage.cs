using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using Common.ParameterLocator;
using SpecFlowTfsConnector;
using SpecFlowTfsLinker.Entities;
using System;
using System.Windows;
using SpecFlowTfsLinker.VisualStudioHelper;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using SpecFlowTfsLinkerAddIn;
using EnvDTE;

namespace Microsoft.SpecFlowTfsLinker_Extension
{
    /// <summary>
    /// This is the class that implements the package exposed by this assembly.
    ///
    /// The minimum requirement for a class to be considered a valid package for Visual Studio
    /// is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF)
    /// to do it: it derives from the Package class that provides the implementation of the
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell. These attributes tell the pkgdef creation
    /// utility what data to put into .pkgdef file.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)] // Info on this package for Help/About
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [ProvideOptionPage(typeof(VisualStudioParameter), "SpecFlow TFS Linker", "SpecFlow TFS Linker Page", 1000, 1001, false)]
    [Guid(GuidList.guidSpecFlowTfsLinker_ExtensionPkgString)]
    public class SpecFlowTfsLinkerExtensionPackage : Package
    {
        /// <summary>
        /// Reset before each dialog, so a story picked on an earlier run never leaks into a later
        /// one.
        /// </summary>
        UserStory _userStory;
        /// <summary>
        /// Menu handler: reload settings, let the user pick a story, then generate files only when
        /// a story was chosen.
        /// </summary>
        private void ExecuteExtension(object sender, EventArgs e)
        {
            try
            {
                // Settings are read on every run, so changes on the options page apply without
                // restarting.
                InitializeParameter();

                LaunchSpecFlowSelectorUi();

                // Null means the dialog was closed without a selection; nothing is generated then.
                if (_userStory == null)
                    return;

                VisualStudioSpecFlowExtensionHelper helper = new VisualStudioSpecFlowExtensionHelper(_userStory, VisualStudioService, TemplateService);
                helper.GenerateSpecFlow();
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack trace are lost
                // to callers.
                throw new Exception(ex.Message);
            }
        }

        private void InitializeParameter()
        {
            ServiceParameter.Instance.Parameter = GetVisualStudioParameters();
        }

        /// <summary>
        /// Copies the options page into a fresh parameter object, falling back to defaults for
        /// blank entries.
        /// </summary>
        IParameter GetVisualStudioParameters()
        {
            VisualStudioParameter vsParameter = ((VisualStudioParameter)(base.GetDialogPage(typeof(VisualStudioParameter))));
            VsParameter parameters = new VsParameter();

            parameters.TfsServerUrl = GetValue(vsParameter.TfsServerUrl, DefaultParameter.TfsServerUrl);
            parameters.FolderName = GetValue(vsParameter.FolderName, DefaultParameter.FolderName);
            parameters.FormatDisplayParameter = GetValue(vsParameter.FormatDisplayParameter, DefaultParameter.FormatDisplayParameter);
            parameters.FormatParameter = GetValue(vsParameter.FormatParameter, DefaultParameter.FormatParameter);
            parameters.RegexFindParameter = GetValue(vsParameter.RegexFindParameter, DefaultParameter.RegexFindParameter);
            parameters.RegexCleanStatement = GetValue(vsParameter.RegexCleanStatement, DefaultParameter.RegexCleanStatement);
            parameters.RegexFindStatement = GetValue(vsParameter.RegexFindStatement, DefaultParameter.RegexFindStatement);
            parameters.RelativePathToFeatureTemplate = GetValue(vsParameter.RelativePathToFeatureTemplate, DefaultParameter.RelativePathToFeatureTemplate);
            parameters.RelativePathToStepDefinitionTemplate = GetValue(vsParameter.RelativePathToStepDefinitionTemplate, DefaultParameter.RelativePathToStepDefinitionTemplate);
            parameters.TfsQueryUserStory = GetValue(vsParameter.TfsQueryUserStory, DefaultParameter.TfsQueryUserStory);
            parameters.TfsWorkitemType = GetValue(vsParameter.TfsWorkitemType, DefaultParameter.TfsWorkitemType);
            parameters.InconclusiveMessage = GetValue(vsParameter.InconclusiveMessage, DefaultParameter.InconclusiveMessage);

            return parameters;
        }

        /// <summary>
        /// Both null and empty count as unset, so a user cannot store an empty string; clearing a
        /// field restores its default.
        /// </summary>
        static string GetValue(string value, string defaultValue)
        {
            if (!String.IsNullOrEmpty(value))
                return value;
            return defaultValue;
        }

        private void LaunchSpecFlowSelectorUi()
        {
            _userStory = null;

            // The connector is built from the URL just loaded, so it depends on
            // InitializeParameter running first.
            UserStorySelector ui = new UserStorySelector(new TfsSpecFlowConnector(ServiceParameter.Instance.Parameter.TfsServerUrl));
            // Modal call; execution continues only once the dialog closes.
            ui.ShowDialog();

            if (UiIsClosedWithoutSelectedItem(ui))
                return;

            _userStory = ui.Model.SelectedUserStory;
        }

        /// <summary>
        /// Returns true when no story should be used. Only OK gives a true DialogResult; a window
        /// closed any other way counts as cancelled, and so does OK with no story selected.
        /// </summary>
        static bool UiIsClosedWithoutSelectedItem(UserStorySelector ui)
        {
            bool? dialogResult = ui.DialogResult;
            if (dialogResult != null)
                return !(ui.DialogResult == true) || ui.Model.SelectedUserStory == null;
            return true;
        }


        private OleMenuCommandService MenuCommandService
        {
            get
            {
                return GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            }
        }

        /// <summary>
        /// Looked up on each access instead of cached, so each call asks the shell again.
        /// </summary>
        private EnvDTE.DTE VisualStudioService
        {
            get
            {
                return GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            }
        }

        public EnvDTE.DTE Dte
        {
            get
            {
                return GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            }
        }

        /// <summary>
        /// Requested by the service type STextTemplating and cast to the interface ITextTemplating.
        /// </summary>
        private ITextTemplating TemplateService
        {
            get
            {
                return GetService(typeof(STextTemplating)) as ITextTemplating;
            }
        }

        #region Package Members

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Without the menu command service no command is registered, and the extension cannot
            // be launched from the menu.
            if (MenuCommandService != null)
            {
                // The command id must match the menu resource so the menu item routes to
                // ExecuteExtension.
                CommandID menuCommandID = new CommandID(GuidList.guidSpecFlowTfsLinker_ExtensionCmdSet, (int)PkgCmdIDList.SpecFlowTfsLinker);
                MenuCommandService.AddCommand(new MenuCommand(ExecuteExtension, menuCommandID));
            }
        }
        #endregion
    }
}
