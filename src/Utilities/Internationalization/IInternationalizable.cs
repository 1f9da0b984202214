using System.Collections.Generic;

namespace Alvotor.Utilities.Internationalization {
    /// <summary>
    /// A window or object that reports the keys of the texts it translates.
    /// </summary>
    public interface IInternationalizable {
        /// <summary>
        /// The keys, without the "L:" prefix.
        /// </summary>
        IEnumerable<string> InternationalizationKeys();
    }
}
