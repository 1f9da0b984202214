namespace Alvotor.Utilities.Internationalization {
    /// <summary>
    /// Names the language of a LanguageDictionary.
    /// </summary>
    public class LanguageInformation {
        /// <summary>
        /// The name of the language.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The Windows locale identifier of the language; 0 when none is set.
        /// </summary>
        public int LCID { get; set; }
    }
}
