namespace Alvotor.Utilities.Internationalization {
    /// <summary>
    /// Looks up translated texts in a LanguageDictionary.
    /// </summary>
    public class LanguageManager {
        private readonly LanguageDictionary _dictionary;
        /// <summary>
        /// While false, Lookup gives null, so marked keys stay on screen.
        /// </summary>
        public bool PerformTranslation { get; set; } = true;
        /// <summary>
        /// Translates from the given dictionary.
        /// </summary>
        public LanguageManager(LanguageDictionary dictionary) {
            _dictionary = dictionary;
        }
        /// <summary>
        /// The translated text for key, or null when the key is missing or translation is off.
        /// </summary>
        public string Lookup(string key) {
            string text;
            if (PerformTranslation && _dictionary.TryGetValue(key, out text)) {
                return text;
            }
            return null;
        }
    }
}
