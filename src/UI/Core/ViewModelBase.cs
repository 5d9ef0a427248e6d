namespace UI.Core
{
    using System.ComponentModel;

    /// <summary>
    /// Base of the view models: change notification, and the commands built at construction.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase" /> class.
        /// </summary>
        protected ViewModelBase()
        {
            // This runs before the derived constructor's body, so the commands must not read
            // anything that constructor sets.
            this.InitializeICommands();
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes the ICommands; view models with commands override this.
        /// </summary>
        public virtual void InitializeICommands()
        {
        }

        /// <summary>
        /// Tells the bindings that a property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void FirePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
