/*
 * Changes the application's theme by swapping one merged resource dictionary for another and
 * stores the chosen index in the user settings. Themes is a fixed list; each entry pairs display
 * text taken from the application resources with a lookup value and the URI of a XAML dictionary.
 * SwitchTheme finds the chosen entry by its value, and ThemeDictionary finds the active theme
 * dictionary by its path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NLog;
using windows_podutility.Properties;

namespace windows_podutility.Classes
{
    public class ThemeManager
    {
        #region Variable

        /// <summary>
        /// The static initializer reads Application.Current.Resources, so the class must first be
        /// used after the application and its resources exist. A missing resource key gives an
        /// empty display name. The list position is the index saved in settings: 0 is Light and 1
        /// is Dark.
        /// </summary>
        public static readonly List<Theme> Themes = new List<Theme>()
        {
            new Theme((string)Application.Current.Resources["PodUtilityThemeItemComboBoxControlItemText_Light"] ?? "", "Light", new Uri(@"/Resources/Themes/Light.xaml", UriKind.Relative)),
            new Theme((string)Application.Current.Resources["PodUtilityThemeItemComboBoxControlItemText_Dark"] ?? "", "Dark", new Uri(@"/Resources/Themes/Dark.xaml", UriKind.Relative))
        };

        /// <summary>
        /// The logger
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion Variable

        #region Property

        /// <summary>
        /// The first merged dictionary whose source path contains "Themes", or null if there is
        /// none.
        /// </summary>
        private static ResourceDictionary ThemeDictionary => Application.Current.Resources.MergedDictionaries.Where(x => x.Source.OriginalString.Contains("Themes")).FirstOrDefault();

        #endregion Property

        #region Function

        public static void SwitchTheme(string themeValue)
        {
            logger.Info("Start switch theme: " + themeValue);
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            try
            {
                // An unknown themeValue makes Find return null, and reading ThemeSoure then
                // throws. That exception, like a XAML load failure, lands in the catch, which
                // falls back to Light.
                resourceDictionary.Source = Themes.Find(x => x.ThemeValue == themeValue).ThemeSoure;
                Settings.Default.ThemeSelectIndex = Themes.FindIndex(x => x.ThemeValue == themeValue);
                logger.Info("Succeeded to switch theme: " + themeValue);
            }
            catch
            {
                resourceDictionary.Source = new Uri(@"/Resources/Themes/Light.xaml", UriKind.Relative);
                // Uri equality compares values, so this finds the Light entry at index 0.
                Settings.Default.ThemeSelectIndex = Themes.FindIndex(x => x.ThemeSoure == resourceDictionary.Source);
                logger.Error("Failed to switch theme: " + themeValue);
            }
            // The old theme must be read before Remove. The new dictionary is added only
            // afterwards, so the lookup by path still finds the old one.
            logger.Info("Old theme: " + Themes.Find(x => x.ThemeSoure == ThemeDictionary.Source).ThemeValue);
            Application.Current.Resources.MergedDictionaries.Remove(ThemeDictionary);
            logger.Info("New theme: " + Themes.Find(x => x.ThemeSoure == resourceDictionary.Source).ThemeValue);
            Application.Current.Resources.MergedDictionaries.Add(resourceDictionary);
            // Saving the index lets a later start-up restore the same theme.
            Settings.Default.Save();
            logger.Info("End switch theme");
        }

        #endregion Function

        #region Class

        public class Theme
        {
            public Theme(string themeName, string themeValue, Uri themeSoure)
            {
                ThemeName = themeName;
                ThemeValue = themeValue;
                ThemeSoure = themeSoure;
            }

            public string ThemeName { get; set; }
            public string ThemeValue { get; set; }
            public Uri ThemeSoure { get; set; }
        }

        #endregion Class
    }
}
