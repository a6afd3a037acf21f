/*
 * Static holder for the app-wide window, dialog, page and service instances. InitTheApp clears the
 * first-run flag and saves the config, applies the current language, and then starts the MAC-based
 * user registration over HTTP.
 */
namespace MelbeTro.CoreFiles
{
    class TheApp
    {
        public static void InitTheApp()
        {
            if (TheConfig.SettingData.IsAppFirstRun)
            {
                TheConfig.SettingData.IsAppFirstRun = false;
                TheConfig.SaveConfigFile();
            }
            TheConfig.UpdateCurrentLanguage();
            TheHttpClient.RegistorMacUser();
        }

        /// <summary>
        /// These window and page references are null until assigned, so users that can run early,
        /// such as HTTP continuations, check them first.
        /// </summary>
        public static MainWindow TheMainWindow = null;
        public static Dialogs.MiniStatusDlg TheMiniDialog = null;

        public static Pages.MainPage TheMainPage = null;
        public static Pages.MessagePage TheMsgPage = null;
        public static Pages.SettingPage TheSettingPage = null;

        /// <summary>
        /// Built by the static initializer, so the first access to TheApp runs the ValrevioManager
        /// constructor, which registers the native callbacks.
        /// </summary>
        public static ValrevioManager TheValrevioManager = new ValrevioManager();
        public static AppConfig TheConfig = new AppConfig();
        public static ValrevioHttpClient TheHttpClient = new ValrevioHttpClient();
    }
}
