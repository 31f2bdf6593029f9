using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace MELRELIX
{
    /// <summary>
    /// UI texts by key: LanguageManager.resx holds English, LanguageManager.zh-CN.resx Chinese.
    /// </summary>
    static class LanguageManager
    {
        private static readonly ResourceManager resources = new ResourceManager(typeof(LanguageManager));
        private static CultureInfo culture = CultureInfo.CurrentUICulture;

        public static void SetLanguage(string cultureName)
        {
            culture = new CultureInfo(cultureName);
        }

        /// <summary>
        /// Null when the key has no text.
        /// </summary>
        public static string GetString(string key)
        {
            return resources.GetString(key, culture);
        }

        /// <summary>
        /// Sets each nested control's text from the key "parent name_control name_Text", e.g.
        /// PanelButton_ButtonCon_Text. A control without a key keeps its text.
        /// </summary>
        public static void ApplyLanguageToForm(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                string text = GetString(parent.Name + "_" + control.Name + "_Text");
                if (text != null)
                {
                    control.Text = text;
                }
                ApplyLanguageToForm(control);
            }
        }
    }
}
