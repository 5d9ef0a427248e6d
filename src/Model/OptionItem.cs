/*
 * Describes one selectable option by its displayed title, a lookup key and icon path data. All
 * three are set at construction and can be replaced later without checks.
 */
namespace ObnoNix.Model
{
    public class OptionItem
    {
        private string title;
        private string optionKey;
        private string iconPathData;

        public OptionItem(string title, string optionKey, string iconPathData)
        {
            this.title = title;
            this.optionKey = optionKey;
            this.iconPathData = iconPathData;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string OptionKey
        {
            get { return optionKey; }
            set { optionKey = value; }
        }

        public string IconPathData
        {
            get { return iconPathData; }
            set { iconPathData = value; }
        }
    }
}
