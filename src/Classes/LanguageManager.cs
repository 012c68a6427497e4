/*
 * Keeps the list of selectable UI languages and swaps the application's merged language resource
 * dictionary at run time. SwitchLanguage looks up the requested culture code in Languages and
 * falls back to en-US when the lookup throws. It then replaces the merged dictionary whose source
 * path contains "Languages" and saves the chosen list index to user settings.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace windows_podutility.Classes
{
    public class LanguageManager
    {
        /// <summary>
        /// Display names are read from application resources when the class is first used, so they
        /// come from whichever language dictionary is merged at that moment; a missing key gives
        /// "". The order of this list defines the LanguageSelectIndex values.
        /// </summary>
        public static readonly List<Language> Languages = new List<Language> { new Language((string)Application.Current.Resources["PodUtilityLanguageItemComboBoxControlItemText_English(en-US)"] ?? "", "en-US", new Uri("/Resources/Languages/en-US.xaml", UriKind.Relative)),
                                                                               new Language((string)Application.Current.Resources["PodUtilityLanguageItemComboBoxControlItemText_Chinese(zh-TW)"] ?? "", "zh-TW", new Uri("/Resources/Languages/zh-TW.xaml", UriKind.Relative)),
                                                                               new Language((string)Application.Current.Resources["PodUtilityLanguageItemComboBoxControlItemText_Chinese(zh-CN)"] ?? "", "zh-CN", new Uri("/Resources/Languages/zh-CN.xaml", UriKind.Relative))
                                                                             }; //新增語系時請修正

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public class Language
        {
            public Language(string languageName, string languageValue, Uri languageSoure)
            {
                LanguageName = languageName;
                LanguageValue = languageValue;
                LanguageSoure = languageSoure;
            }
            public string LanguageName { get; set; }
            public string LanguageValue { get; set; }
            public Uri LanguageSoure { get; set; }
        }

        /// <summary>
        /// Recomputed on every access: the first merged dictionary whose source path contains
        /// "Languages", or null if there is none.
        /// </summary>
        private static ResourceDictionary LanguageDictionary => Application.Current.Resources.MergedDictionaries.Where(x => x.Source.OriginalString.Contains("Languages")).FirstOrDefault();

        public static void SwitchLanguage(string languageValue)
        {
            logger.Info($"Start switch language: {languageValue}");
            var newLanguageDict = new ResourceDictionary();

            try
            {
                // For an unknown code such as "fr-FR", Find returns null, so reading LanguageSoure
                // throws and control moves to the fallback below.
                newLanguageDict.Source = Languages.Find(x => x.LanguageValue == languageValue).LanguageSoure;
                Properties.Settings.Default.LanguageSelectIndex = Languages.FindIndex(x => x.LanguageValue == languageValue);
                logger.Info($"Succeeded to switch language: {languageValue}");
            }
            catch
            {
                newLanguageDict.Source = new Uri("/Resources/Languages/en-US.xaml", UriKind.Relative);
                // Uri equality matches the en-US entry here, so the saved index becomes 0.
                Properties.Settings.Default.LanguageSelectIndex = Languages.FindIndex(x => x.LanguageSoure == newLanguageDict.Source);
                logger.Error($"Failed to switch language: {languageValue}");
            }

            // Logged before the removal, because LanguageDictionary is looked up live and would no
            // longer find the old dictionary afterwards.
            logger.Info($"Old language: {Languages.Find(x => x.LanguageSoure == LanguageDictionary.Source).LanguageValue}");
            Application.Current.Resources.MergedDictionaries.Remove(LanguageDictionary);
            logger.Info($"New language: {Languages.Find(x => x.LanguageSoure == newLanguageDict.Source).LanguageValue}");
            Application.Current.Resources.MergedDictionaries.Add(newLanguageDict);

            Properties.Settings.Default.Save();
            logger.Info("End switch language");
        }
    }
}
