// Stand-in for Prism 4's DelegateCommand (Microsoft.Practices.Prism.Commands): only the members that ObnoNix calls.
namespace Microsoft.Practices.Prism.Commands
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that runs its action with the command parameter; it can always run.
    /// </summary>
    /// <typeparam name="T">The type of the parameter.</typeparam>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;

        public DelegateCommand(Action<T> executeMethod)
        {
            this.executeMethod = executeMethod;
        }

        /// <summary>
        /// Never raised, since the command can always run.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this.executeMethod((T)parameter);
        }
    }
}
