// STAND-IN for Visual Studio's shell (Microsoft.VisualStudio.Shell), which runs only inside Visual
// Studio: the package base class that the host sites, the options page base class, the menu
// command service and the registration attributes. Only the members that this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace Microsoft.VisualStudio.Shell
{
    public abstract class Package
    {
        private readonly Dictionary<Type, DialogPage> _dialogPages = new Dictionary<Type, DialogPage>();
        private IServiceProvider _site;

        /// <summary>
        /// Called by the host with its services; the package then initializes itself.
        /// </summary>
        public void SetSite(IServiceProvider site)
        {
            _site = site;
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        protected object GetService(Type serviceType)
        {
            return _site == null ? null : _site.GetService(serviceType);
        }

        /// <summary>
        /// The options page of that type, created once; public so that the host can fill it as a
        /// user fills Tools > Options.
        /// </summary>
        public DialogPage GetDialogPage(Type dialogPageType)
        {
            DialogPage page;
            if (!_dialogPages.TryGetValue(dialogPageType, out page))
            {
                page = (DialogPage)Activator.CreateInstance(dialogPageType);
                _dialogPages.Add(dialogPageType, page);
            }
            return page;
        }
    }

    public class DialogPage
    {
    }

    /// <summary>
    /// Holds the package's menu commands; the host routes a click by the command's id.
    /// </summary>
    public class OleMenuCommandService : IMenuCommandService
    {
        private readonly List<MenuCommand> _commands = new List<MenuCommand>();

        public void AddCommand(MenuCommand command)
        {
            _commands.Add(command);
        }

        public MenuCommand FindCommand(CommandID commandID)
        {
            return _commands.Find(command => command.CommandID.Equals(commandID));
        }

        public bool GlobalInvoke(CommandID commandID)
        {
            var command = FindCommand(commandID);
            if (command == null)
            {
                return false;
            }
            command.Invoke();
            return true;
        }

        public void RemoveCommand(MenuCommand command)
        {
            _commands.Remove(command);
        }

        public DesignerVerbCollection Verbs
        {
            get { throw new NotSupportedException(); }
        }

        public void AddVerb(DesignerVerb verb)
        {
            throw new NotSupportedException();
        }

        public void RemoveVerb(DesignerVerb verb)
        {
            throw new NotSupportedException();
        }

        public void ShowContextMenu(CommandID menuID, int x, int y)
        {
            throw new NotSupportedException();
        }
    }

    #region registration attributes, read only by Visual Studio's registration tools

    [AttributeUsage(AttributeTargets.Class)]
    public class PackageRegistrationAttribute : Attribute
    {
        public bool UseManagedResourcesOnly { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class InstalledProductRegistrationAttribute : Attribute
    {
        public InstalledProductRegistrationAttribute(string productName, string productDetails, string productId)
        {
        }

        public int IconResourceID { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ProvideMenuResourceAttribute : Attribute
    {
        public ProvideMenuResourceAttribute(string resourceID, int version)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ProvideOptionPageAttribute : Attribute
    {
        public ProvideOptionPageAttribute(Type pageType, string categoryName, string pageName, short categoryResourceID,
                                          short pageNameResourceID, bool supportsAutomation)
        {
        }
    }

    #endregion
}
