using System;
using System.Collections.Generic;

namespace Alvotor.Utilities.Internationalization {
    /// <summary>
    /// Translated texts by key, for one language.
    /// </summary>
    public class LanguageDictionary : Dictionary<string, string> {
        /// <summary>
        /// The language the texts are in.
        /// </summary>
        public LanguageInformation Information { get; }
        /// <summary>
        /// Adds each key once, with "" or, when modificationFormat is not null, the key put through
        /// it (e.g. "[{0}]"), so untranslated texts show.
        /// </summary>
        public LanguageDictionary(LanguageInformation information, List<string> keys, string modificationFormat) {
            Information = information;
            foreach (var key in keys) {
                this[key] = modificationFormat == null ? "" : String.Format(modificationFormat, key);
            }
        }
    }
}
