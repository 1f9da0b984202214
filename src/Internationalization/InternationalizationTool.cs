/*
 * Translates the text of a WPF window's controls, where any text beginning with "L:" holds a
 * lookup key. The window is walked through its logical tree, the context menus of its elements and
 * the GridView columns of its list views. ExtractText reads and InjectText writes the visible
 * string of each supported control type. TranslateWindow records the original "L:" strings in a
 * DeTranslateInfo before it replaces them, and UntranslateWindow uses that record to put them
 * back. WhatToTranslateInThisWindow and CreateDictionary only gather keys and change no text.
 * CreateDictionary does this by briefly showing hidden instances of the given window types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvotor.Utilities.Extensions;
using Alvotor.Utilities.Internationalization;

namespace Alvotor.WPF.Internationalization {
    public static class InternationalizationTool {
        /// <summary>
        /// Returns the string shown by a supported control, or null when the type is not handled or
        /// its Content or Header is not a string. The checks run in order, and the first string
        /// found is returned.
        /// </summary>
        public static string ExtractText(DependencyObject depObj) {
            if (depObj is Button) {
                var item = depObj as Button;
                if (item.Content is String) {
                    return item.Content.ToString();
                }
            }
            if (depObj is CheckBox) {
                var item = depObj as CheckBox;
                if (item.Content is String) {
                    return item.Content.ToString();
                }
            }
            if (depObj is ComboBoxItem) {
                var item = depObj as ComboBoxItem;
                if (item.Content is String) {
                    return item.Content.ToString();
                }
            }
            if (depObj is Label) {
                var item = depObj as Label;
                if (item.Content is String) {
                    return item.Content.ToString();
                }
            }
            if (depObj is RadioButton) {
                var item = depObj as RadioButton;
                if (item.Content is String) {
                    return item.Content.ToString();
                }
            }
            if (depObj is GridViewColumnHeader) {
                var item = depObj as GridViewColumnHeader;
                if (item.Content is String) {
                    return item.Content.ToString();
                }
            }
            if (depObj is MenuItem) {
                var item = depObj as MenuItem;
                if (item.Header is String) {
                    return item.Header.ToString();
                }
            }
            if (depObj is TabItem) {
                var item = depObj as TabItem;
                if (item.Header is String) {
                    return item.Header.ToString();
                }
            }
            // A column header may be a plain string or a GridViewColumnHeader object whose Content
            // holds the string, so both forms are checked.
            if (depObj is GridViewColumn) {
                var item = depObj as GridViewColumn;
                if (item.Header is String) {
                    return item.Header.ToString();
                }
                if (item.Header is GridViewColumnHeader) {
                    var header = item.Header as GridViewColumnHeader;
                    if (header.Content is String) {
                        return header.Content.ToString();
                    }
                }
            }
            // TextBlock and TextBox return their Text directly without a type check, so an empty
            // string comes back as is rather than as null.
            if (depObj is TextBlock) {
                return (depObj as TextBlock).Text;
            }
            if (depObj is TextBox) {
                return (depObj as TextBox).Text;
            }
            return null;
        }
        /// <summary>
        /// Each branch below is a separate if rather than else-if, so an object matching more than
        /// one type gets the text written by every matching branch. A null text changes nothing.
        /// </summary>
        public static void InjectText(DependencyObject depObj, string text) {
            if (text == null) return;
            if (depObj is Button) {
                (depObj as Button).Content = text;
            }
            if (depObj is CheckBox) {
                (depObj as CheckBox).Content = text;
            }
            if (depObj is ComboBoxItem) {
                (depObj as ComboBoxItem).Content = text;
            }
            if (depObj is Label) {
                (depObj as Label).Content = text;
            }
            if (depObj is RadioButton) {
                (depObj as RadioButton).Content = text;
            }
            if (depObj is GridViewColumnHeader) {
                (depObj as GridViewColumnHeader).Content = text;
            }
            if (depObj is MenuItem) {
                (depObj as MenuItem).Header = text;
            }
            if (depObj is TabItem) {
                (depObj as TabItem).Header = text;
            }
            // Keeps an existing GridViewColumnHeader object and updates only its Content, and
            // otherwise replaces the Header with the plain string.
            if (depObj is GridViewColumn) {
                var item = depObj as GridViewColumn;
                if (item.Header is GridViewColumnHeader) {
                    (item.Header as GridViewColumnHeader).Content = text;
                }
                else {
                    (depObj as GridViewColumn).Header = text;
                }
            }
            if (depObj is TextBlock) {
                (depObj as TextBlock).Text = text;
            }
            if (depObj is TextBox) {
                (depObj as TextBox).Text = text;
            }
        }
        /// <summary>
        /// Yields descendants depth-first, each parent before its own subtree. The root itself is
        /// not yielded, and logical children that are not DependencyObjects are skipped. The walk
        /// is lazy, so the tree is read only as the caller enumerates.
        /// </summary>
        private static IEnumerable<DependencyObject> FindLogicalChildren(DependencyObject depObj) {
            if (depObj != null) {
                foreach (var child in System.Windows.LogicalTreeHelper.GetChildren(depObj)) {
                    if (child is DependencyObject) {
                        var depChild = child as DependencyObject;
                        if (depChild != null) {
                            yield return depChild;
                            foreach (var item in FindLogicalChildren(depChild)) {
                                yield return item;
                            }
                        }
                        // Context menus are not logical children, so they are walked explicitly to
                        // reach their menu items.
                        if (depChild is FrameworkElement) {
                            var element = depChild as FrameworkElement;
                            if (element.ContextMenu != null) {
                                foreach (var item in FindLogicalChildren(element.ContextMenu)) {
                                    yield return item;
                                }
                            }
                        }
                        if (depChild is FrameworkContentElement) {
                            var element = depChild as FrameworkContentElement;
                            if (element.ContextMenu != null) {
                                foreach (var item in FindLogicalChildren(element.ContextMenu)) {
                                    yield return item;
                                }
                            }
                        }
                        // Columns are yielded so their headers can be translated. Their own
                        // children are not walked.
                        if (depChild is ListView) {
                            var lv = depChild as ListView;
                            if (lv.View != null && lv.View is GridView) {
                                foreach (var col in (lv.View as GridView).Columns) {
                                    yield return col;
                                }
                            }
                        }
                    }
                }
            }
            yield break;
        }
        /// <summary>
        /// Returns a record of every original "L:" string it found, even when no translation
        /// replaces it. With a null LanguageManager the record is still filled and nothing is
        /// changed.
        /// </summary>
        public static DeTranslateInfo TranslateWindow(Window window, LanguageManager lm) {
            DeTranslateInfo info = new DeTranslateInfo();
            if (window == null) {
                return info;
            }
            // For a Title of "L:MainTitle", "MainTitle" is looked up, and the title changes only
            // if the lookup returns a non-empty result as judged by IsNullOrReallyEmpty.
            if (window.Title.StartsWith("L:")) {
                info.Title = window.Title;
                string label = window.Title.Substring(2);
                string translation = null;
                if (lm != null) {
                    translation = lm.Lookup(label);
                }
                if (!translation.IsNullOrReallyEmpty()) {
                    window.Title = translation;
                }
            }
            foreach (var child in FindLogicalChildren(window)) {
                string value = ExtractText(child);
                if (value != null && value.StartsWith("L:")) {
                    // The text is recorded before injection, so info keeps the original key string
                    // and not the translation.
                    info.Add(child, value);
                    string label = value.SafeSubstring("L:".Length);
                    string translation = null;
                    if (lm != null) {
                        translation = lm.Lookup(label);
                    }
                    if (!translation.IsNullOrReallyEmpty()) {
                        InjectText(child, translation);
                    }
                }
            }
            return info;
        }
        /// <summary>
        /// Restores only objects that are reached again by the same walk and that appear as keys in
        /// info.Objects. Elements added or removed since translation are not touched.
        /// </summary>
        public static void UntranslateWindow(Window window, DeTranslateInfo info) {
            if (window == null) {
                return;
            }
            if (info == null) {
                return;
            }
            if (!info.Title.IsNullOrReallyEmpty()) {
                window.Title = info.Title;
            }
            foreach (var child in FindLogicalChildren(window)) {
                if (info.Objects.ContainsKey(child)) {
                    InjectText(child, info.Objects[child]);
                }
            }
        }
        /// <summary>
        /// Returns keys without the "L:" prefix and in walk order, keeping duplicates, and returns
        /// null only for a null window.
        /// </summary>
        public static List<string> WhatToTranslateInThisWindow(Window window) {
            //
            // Does not depand on an instantiated LanguageManager
            //
            if (window == null) {
                return null;
            }
            List<String> keys = new List<string>();
            if (window.Title.StartsWith("L:")) {
                keys.Add(window.Title.Substring(2));
            }
            foreach (var child in FindLogicalChildren(window)) {
                string value = ExtractText(child);
                if (value != null && value.StartsWith("L:")) {
                    keys.Add(value.SafeSubstring("L:".Length));
                }
            }
            return keys;
        }
        /// <summary>
        /// Collects keys from the given window types and IInternationalizable objects into a new
        /// dictionary named "NewLanguage" with LCID 0. The optional modificationFormat is passed to
        /// the dictionary unchanged.
        /// </summary>
        public static LanguageDictionary CreateDictionary(LanguageManager lm, List<Type> types, List<IInternationalizable> internationalizable, string modificationFormat = null) {
            List<String> allKeys = new List<string>();
            // Translation is turned off while the windows are built and keys gathered, then turned
            // back on below.
            if (lm != null) {
                lm.PerformTranslation = false;
            }
            if (types != null) {
                foreach (var type in types) {
                    // Each type must be a Window. The true argument lets Activator use a
                    // non-public parameterless constructor.
                    Window w = (Window)Activator.CreateInstance(type, true);
                    // Zero size, no border, no taskbar entry and no activation keep the briefly
                    // shown window out of the user's way.
                    w.Width = 0;
                    w.Height = 0;
                    w.WindowStyle = WindowStyle.None;
                    w.ShowInTaskbar = false;
                    w.ShowActivated = false;
                    // Keys are read once the window has loaded, and only from windows that
                    // implement IInternationalizable. The window then closes itself.
                    w.Loaded += delegate(object sender2, RoutedEventArgs e2) {
                        if (w is IInternationalizable) {
                            allKeys.AddRange((w as IInternationalizable).InternationalizationKeys());
                        }
                        (sender2 as Window).Close();
                    };
                    w.Show();
                }
            }
            if (internationalizable != null) {
                foreach (var i in internationalizable) {
                    allKeys.AddRange(i.InternationalizationKeys());
                }
            }
            if (lm != null) {
                lm.PerformTranslation = true;
            }
            return new LanguageDictionary(new LanguageInformation() { Name = "NewLanguage", LCID = 0 }, allKeys, modificationFormat);
        }
    }
}
