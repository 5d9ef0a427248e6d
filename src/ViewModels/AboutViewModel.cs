namespace ObnoNix.ViewModels
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using UI.Core;
    using UI.Localization;

    /// <summary>
    /// ViewModel for the About control.
    /// </summary>
    public class AboutViewModel : ViewModelBase
    {
        /// <summary>
        /// The command that opens a web page.
        /// </summary>
        private ICommand openLinkCommand;

        /// <summary>
        /// The error shown when a link can't be opened.
        /// </summary>
        private string linkError;

        /// <summary>
        /// Initializes the ICommands.
        /// </summary>
        public override void InitializeICommands()
        {
            this.openLinkCommand = new DelegateCommand<string>(this.OnOpenLink);
        }

        /// <summary>
        /// Gets the program's version.
        /// </summary>
        /// <value>The version.</value>
        public string Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Gets the open link command; its parameter is the resource key of the address.
        /// </summary>
        /// <value>The open link command.</value>
        public ICommand OpenLinkCommand
        {
            get
            {
                return this.openLinkCommand;
            }
        }

        /// <summary>
        /// Gets the link error.
        /// </summary>
        /// <value>The link error.</value>
        public string LinkError
        {
            get
            {
                return this.linkError;
            }
        }

        /// <summary>
        /// Opens the address stored under a key in the browser.
        /// </summary>
        /// <param name="pageKey">The resource key of the address.</param>
        private void OnOpenLink(string pageKey)
        {
            try
            {
                Process.Start(TranslationManager.Instance.Translate(pageKey));
            }
            catch (Win32Exception)
            {
                this.linkError = TranslationManager.Instance.Translate("Opening_link_error");
                this.FirePropertyChanged("LinkError");
            }
        }
    }
}
