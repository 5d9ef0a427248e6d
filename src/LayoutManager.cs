/*
 * Supplies layout values that depend on the operating system version and the current UI language.
 * The constructor fixes the Windows 7 flag and the per-language margins and width once.
 * ImageOrientation and Alignment instead translate "FlowDirection" on every read, so they follow
 * later language changes.
 */
using System;
using UI.Localization;

namespace ObnoNix
{
    public class LayoutManager : ILayoutManager
    {
        private string arrowMargin;
        private string linkTextMargin;
        private int linkTextWidth;
        /// <summary>
        /// Defaults to true and is cleared only for 6.x versions above 6.1; for example 6.1 stays
        /// true and 6.2 becomes false.
        /// </summary>
        private bool isWindows7 = true;

        public LayoutManager()
        {
            if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 1)
            {
                this.isWindows7 = false;
            }

            SetLocaleSettings();

        }

        public bool IsWindows7
        {
            get { return this.isWindows7; }
        }

        public int ImageOrientation
        {
            get
            {
                string flow = TranslationManager.Instance.Translate("FlowDirection");
                // Only the exact text "RightToLeft" gives -1; any other translation, including a
                // missing one, gives 1.
                return flow == "RightToLeft" ? -1 : 1;
            }
        }

        public string Alignment
        {
            get
            {
                string flow = TranslationManager.Instance.Translate("FlowDirection");                 
                return flow == "RightToLeft" ? "Right" : "Left";
               
            }
        }

        private void SetLocaleSettings()
        {
            // Uses the parent culture's code, so "de-DE" and "de-AT" both match "de".
            switch (TranslationManager.Instance.CurrentLanguage.Parent.TwoLetterISOLanguageName)
            {
                case "de":
                    this.arrowMargin = "15,0,0,12";
                    this.linkTextMargin = "45,0,0,5";
                    this.linkTextWidth = 215;
                    break;
                case "ru":
                    this.arrowMargin = "10,0,0,12";
                    this.linkTextMargin = "40,0,0,5";
                    this.linkTextWidth = 220;
                    break;
                case "tr":
                    this.arrowMargin = "15,0,0,12";
                    this.linkTextMargin = "45,0,0,5";
                    this.linkTextWidth = 215;
                    break;
                // Any language other than German, Russian or Turkish uses the widest margins and
                // the narrowest text width.
                default:
                    this.arrowMargin = "20,0,0,12";
                    this.linkTextMargin = "60,0,0,5";
                    this.linkTextWidth = 200;
                    break;
            }            
        }

        public string ArrowMargin
        {
            get { return this.arrowMargin; }
        }

        public string LinkTextMargin
        {
            get { return this.linkTextMargin; }
        }

        public int LinkTextWidth
        {
            get { return this.linkTextWidth; }
        }
    }
}
