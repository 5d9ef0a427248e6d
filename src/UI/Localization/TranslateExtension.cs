namespace UI.Localization
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Markup;

    /// <summary>
    /// Gives the translation of a key in XAML, for example {loc:Translate Settings}.
    /// </summary>
    public class TranslateExtension : MarkupExtension
    {
        /// <summary>
        /// The resource key.
        /// </summary>
        private string key;

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslateExtension" /> class.
        /// </summary>
        /// <param name="key">The resource key.</param>
        public TranslateExtension(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Returns the translation, converted to the type of the target property.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <returns>The translated value.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string text = TranslationManager.Instance.Translate(this.key);
            IProvideValueTarget target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            DependencyProperty property = target == null ? null : target.TargetProperty as DependencyProperty;

            // Values such as FlowDirection and FontFamily are stored as text.
            if (property != null && !property.PropertyType.IsAssignableFrom(typeof(string)))
            {
                return TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text);
            }

            return text;
        }
    }
}
