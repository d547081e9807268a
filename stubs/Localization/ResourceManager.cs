// Stand-in for CompactFramework.Utilities.Localization.ResourceManager, an outside library.
// It reads the program's string tables (the resources "<assembly>.Strings" of the calling
// assembly and its satellites) for the chosen culture. The culture is used for the look-up
// only: the thread's culture, and so number formatting, stays as it is.
using System.Globalization;
using System.Reflection;

namespace CompactFramework.Utilities.Localization
{
    public sealed class ResourceManager
    {
        private static readonly ResourceManager instance = new ResourceManager();

        private System.Resources.ResourceManager strings;
        private CultureInfo culture = CultureInfo.CurrentUICulture;

        private ResourceManager() { }

        public static ResourceManager Instance
        {
            get { return instance; }
        }

        public Assembly CallingAssembly
        {
            set { strings = new System.Resources.ResourceManager(value.GetName().Name + ".Strings", value); }
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        /// <summary>
        /// The text of the key in the current culture, or null when no table holds it.
        /// </summary>
        public string GetString(string name)
        {
            if (strings == null || name == null)
                return null;
            return strings.GetString(name, culture);
        }
    }
}
