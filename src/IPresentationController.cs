namespace ObnoNix
{
    using System;
    using System.Windows;

    /// <summary>
    /// Tells the views about the shell's size and layout, and navigates between them.
    /// </summary>
    public interface IPresentationController
    {
        event SizeChangedEventHandler WidthChanged;

        event SizeChangedEventHandler HeightChanged;

        event EventHandler<SnapViewChangedEventArgs> SnapViewChanged;

        bool IsInSnapView { get; }

        /// <summary>
        /// Gets or sets the key of the page shown, "Settings" or "About".
        /// </summary>
        string CurrentView { get; set; }

        void RequestNavigate(string regionName, string viewName);

        /// <summary>
        /// Takes a change of the shell's size.
        /// </summary>
        void OnSizeChanged(object sender, SizeChangedEventArgs e);
    }
}
