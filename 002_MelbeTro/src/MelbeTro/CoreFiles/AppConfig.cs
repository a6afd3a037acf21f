/*
 * Keeps the user's settings in one AppSettings object that is loaded from and saved to a binary
 * file under AppData, relative to the current working directory. The constructor starts from
 * defaults and creates the directory. If the file exists, the constructor replaces the defaults
 * with its deserialized contents, and AppSettingsBinder limits which types that may resolve.
 * Callers change SettingData fields and then call SaveConfigFile, which does nothing while writing
 * is switched off through SetPermitWriteFile(false). UpdateCurrentLanguage swaps the application's
 * language resources to match the Language field.
 */
using System;
using System.IO;
using System.Windows;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MelbeTro.CoreFiles
{
    // 普通配置文件
    [Serializable]
    class AppSettings
    {
        public bool IsAppFirstRun;
        public ECoursType CoursType;
        public ELanguageType Language;
        public bool bCellingMode;
        public ETurnButton TurnButton;
        public bool bAllowMsgPopup;
        public string strRiftcatpath;
        /// <summary>
        /// These defaults hold only when no settings file exists, because LoadConfigFile replaces
        /// the whole object.
        /// </summary>
        public AppSettings()
        {
            IsAppFirstRun = true;
            CoursType = ECoursType.eCourseUnknown;
            Language = ELanguageType.zh_CN ;
            bCellingMode = false;
            TurnButton = ETurnButton.eBtnMenu;
            bAllowMsgPopup = true;   // 默认开启弹出消息
            strRiftcatpath = "C:\\";
        }
    }

    // 只允许反序列化配置类型
    sealed class AppSettingsBinder : SerializationBinder
    {
        /// <summary>
        /// Looks the name up in this assembly only and ignores assemblyName. AppSettings and any
        /// enum type pass; an unknown name or any other type throws, which aborts LoadConfigFile
        /// and with it the AppConfig constructor.
        /// </summary>
        public override Type BindToType( string assemblyName, string typeName )
        {
            Type type = typeof(AppSettings).Assembly.GetType(typeName);
            if( type != null && ( type == typeof(AppSettings) || type.IsEnum ) )
            {
                return type;
            }
            throw new SerializationException("Unexpected type in settings file: " + typeName);
        }
    }

    class AppConfig
    {
        /// <summary>
        /// False until the constructor ends, so nothing is written while the file is being read.
        /// </summary>
        private bool bPermitWriteFile;
        public string AppVersion()
        {
            return "v1.0.2";
        }
        public AppSettings SettingData = null;
        /// <summary>
        /// Relative, so it resolves against the current working directory.
        /// </summary>
        private string strConfigPath = "AppData/AppSettings.dat";

        public AppConfig()
        {
            SettingData = new AppSettings();
            CreateAppDirectory();

            // A missing file leaves the defaults; a file that fails to deserialize throws out of
            // the constructor.
            if( File.Exists(strConfigPath) )
            {
                LoadConfigFile();
            }

            bPermitWriteFile = true;
        }

        public void UpdateCurrentLanguage()
        {
            const string xamlEnglish = "Language/English.xaml";
            const string xamlChinese = "Language/Chinese.xaml";

            // Any Language value other than zh_CN falls back to English.
            string strLanguage = xamlEnglish;
            ELanguageType type = SettingData.Language;
            if( type == ELanguageType.zh_CN ) 
            {
                strLanguage = xamlChinese;
            }
            ResourceDictionary rd = null;
            rd = (ResourceDictionary)Application.LoadComponent(new Uri(strLanguage, UriKind.Relative));
            if( rd != null )
            {
                var resources = Application.Current.Resources.MergedDictionaries;
                // Replaces by index, so the application's merged dictionaries must already hold at
                // least two entries, with the language dictionary at index 1.
                resources[1] = rd;
            }
        }

        /// <summary>
        /// Nothing happens if the file is missing or the path lacks ".exe".
        /// </summary>
        public void SetRiftCatPath( string strPath )
        {
            if( File.Exists( strPath) )
            {
                // A substring test, so a path with ".exe" anywhere in it passes, not only at the
                // end.
                if( strPath.Contains(".exe") )
                {
                    SettingData.strRiftcatpath = strPath;
                    SaveConfigFile();
                    // The settings page label is updated only once that page has been created and
                    // registered.
                    if( TheApp.TheSettingPage != null ) 
                    {
                        TheApp.TheSettingPage.SetRiftCatPath(strPath);
                    }
                }
            }
        }

        public void SetPermitWriteFile( bool bPermit )
        {
            bPermitWriteFile = bPermit;
        }

        /// <summary>
        /// FileMode.Create truncates, so every call rewrites the whole file from SettingData.
        /// </summary>
        public void SaveConfigFile()
        {
            if( !bPermitWriteFile ) 
            {
                return;
            }

            IFormatter formatter = new BinaryFormatter();
            FileStream stream = new FileStream(strConfigPath, FileMode.Create, FileAccess.Write);
            formatter.Serialize(stream, SettingData );
            stream.Close();
        }

        private void CreateAppDirectory()
        {
            Directory.CreateDirectory("AppData");
        }

        private void LoadConfigFile()
        {
            using( FileStream stream = new FileStream(strConfigPath, FileMode.Open, FileAccess.Read) )
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new AppSettingsBinder();

                // If the root object is an enum the binder allows, the as cast leaves SettingData
                // null.
                SettingData = formatter.Deserialize(stream) as AppSettings;
            }
        }
    }
}
