/*
 * Applies the saved language and theme from their settings indexes, initializes PodManager, then
 * opens the input window seeded with the first pod's serial number.
 */
using System.Linq;
using System.Windows;
using windows_podutility.Classes;
using windows_podutility.Properties;
using windows_podutility.Views.Pages;

namespace windows_podutility
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            LanguageManager.SwitchLanguage(LanguageManager.Languages[Settings.Default.LanguageSelectIndex].LanguageValue);
            ThemeManager.SwitchTheme(ThemeManager.Themes[Settings.Default.ThemeSelectIndex].ThemeValue);
            PodManager.Initialize();
            // With no pod in PodManager.Pods the window is given an empty string, not null.
            new InputBoxWindow(PodManager.Pods.FirstOrDefault()?.SerialNumber ?? "").Show();
        }
    }
}
