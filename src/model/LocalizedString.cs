using System.Collections.Generic;
using System.Globalization;

namespace HauntedHouse.model
{
    /// <summary>
    /// A text with one version per language, keyed by the two-letter language name.
    /// </summary>
    class LocalizedString
    {
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        readonly string defaultText;

        public LocalizedString()
        {
        }

        /// <summary>
        /// The same text in every language.
        /// </summary>
        public LocalizedString(string text)
        {
            defaultText = text;
        }

        public void Add(string language, string text)
        {
            texts[language] = text;
        }

        /// <summary>
        /// Gives the text of the current UI language, else the English one.
        /// </summary>
        public override string ToString()
        {
            string text;
            if (texts.TryGetValue(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out text) || texts.TryGetValue("en", out text))
            {
                return text;
            }
            return defaultText;
        }
    }
}
