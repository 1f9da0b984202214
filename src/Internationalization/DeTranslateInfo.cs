using System.Collections.Generic;
using System.Windows;

namespace Alvotor.WPF.Internationalization {
    /// <summary>
    /// The marked original texts of a window, recorded by TranslateWindow for UntranslateWindow.
    /// </summary>
    public class DeTranslateInfo {
        /// <summary>
        /// The window's marked title, or null when it was not marked.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// The marked original text of each translated object.
        /// </summary>
        public Dictionary<DependencyObject, string> Objects { get; } = new Dictionary<DependencyObject, string>();
        /// <summary>
        /// Records obj's original text; an object met again keeps its first entry.
        /// </summary>
        public void Add(DependencyObject obj, string text) {
            if (!Objects.ContainsKey(obj)) {
                Objects.Add(obj, text);
            }
        }
    }
}
