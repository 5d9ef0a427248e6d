namespace UI.Localization
{
    using System.Globalization;
    using ObnoNix.Cultures;

    /// <summary>
    /// Gives the program's texts in the current language.
    /// </summary>
    public class TranslationManager
    {
        /// <summary>
        /// The one shared instance.
        /// </summary>
        private static readonly TranslationManager instance = new TranslationManager();

        /// <summary>
        /// Gets the shared instance.
        /// </summary>
        public static TranslationManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets the language in use, which is the current UI culture.
        /// </summary>
        public CultureInfo CurrentLanguage
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        /// <summary>
        /// Gives the text stored under a key for the current language.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <returns>The text, or null for an unknown key.</returns>
        public string Translate(string key)
        {
            return Resource.ResourceManager.GetString(key, this.CurrentLanguage);
        }
    }
}
