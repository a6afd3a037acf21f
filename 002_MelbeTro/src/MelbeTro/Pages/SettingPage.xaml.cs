/*
 * Shows the saved settings as groups of check controls and writes each change back. The
 * constructor registers the page as TheApp.TheSettingPage so that AppConfig.SetRiftCatPath can
 * update the path label. It then fills the controls with file writes suspended, because setting
 * IsChecked can raise the Checked handlers. Each Checked handler reads which control in its group
 * is checked and stores that in SettingData. It then notifies the part that uses the value and
 * saves the file. The remaining buttons start external programs or open web pages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.IO;
using MelbeTro.CoreFiles;
using MelbeTro.Dialogs;
using MelbeTro.Pages;
using System.Windows.Forms;
using Application = System.Windows.Application;


namespace MelbeTro.Pages
{
    public partial class SettingPage : Page
    {
        public SettingPage()
        {
            InitializeComponent();
            // Registered before loading, so path updates from AppConfig can reach this page's
            // label.
            TheApp.TheSettingPage = this;
            LoadSettingData();
        }

        public void SetRiftCatPath( string strPath ) 
        {
            SorftPathLabel.Text = strPath;
        }

        void LoadSettingData() 
        {
            // Only the file write is suspended here; other calls made by the Checked handlers,
            // such as the language reload, still run.
            TheApp.TheConfig.SetPermitWriteFile(false);

            ELanguageType langType = TheApp.TheConfig.SettingData.Language;
            if( langType == ELanguageType.zh_CN )
            {
                CheckChinese.IsChecked = true;
            }
            else
            {
                CheckEnglish.IsChecked = true;
            }

            bool bCellingMode = TheApp.TheConfig.SettingData.bCellingMode;
            if( bCellingMode )
            {
                CheckCellingOn.IsChecked = true;
            }
            else
            {
                CheckCellingOff.IsChecked = true;
            }

            // A TurnButton value outside these three leaves all three controls unchecked.
            ETurnButton btnType = TheApp.TheConfig.SettingData.TurnButton ;
            if( btnType == ETurnButton.eBtnMenu )
            {
                CheckTurnMenu.IsChecked = true;
            }
            else if( btnType == ETurnButton.eBtnGrip )
            {
                CheckTurnGrip.IsChecked = true;
            }
            else if( btnType == ETurnButton.eBtnTotch )
            {
                CheckTurnTotch.IsChecked = true;
            }

            bool bAllowSyMsg = TheApp.TheConfig.SettingData.bAllowMsgPopup;
            if( bAllowSyMsg )
            {
                CheckMsgOn.IsChecked = true;
            }
            else
            {
                CheckMsgOff.IsChecked = true;
            }

            string szPath = TheApp.TheConfig.SettingData.strRiftcatpath;
            SorftPathLabel.Text = szPath;
            
            TheApp.TheConfig.SetPermitWriteFile(true);
        }

        void OnUpdateDevice( object sender,RoutedEventArgs e ) 
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();

            // Both paths depend on the current working directory, the same base the settings file
            // uses.
            startInfo.WorkingDirectory = Directory.GetCurrentDirectory() + "/DevUpdate";
            startInfo.FileName = Directory.GetCurrentDirectory() + "/DevUpdate/GALDANIA.exe";
            // Passes the enum name as the only argument, for example "zh_CN" or "en_US".
            startInfo.Arguments = TheApp.TheConfig.SettingData.Language.ToString();
            
            Process.Start(startInfo);
        }

        void OnObserverClicked(object sender, RoutedEventArgs e)
        {
            string strDemoPath = Directory.GetCurrentDirectory() + "/Demoscene/VALREVIO_PC_Self-test_tool";
            Process.Start(strDemoPath);
        }

        void OnLoaded( object sender, RoutedEventArgs e )
        {
        }
        void OnHelpClicked( object sender , RoutedEventArgs e ) 
        {
            Process.Start("https://www.vr-assistant.example/support");
        }
        void OnAboutusClicked( object sender , RoutedEventArgs e ) 
        {
            Process.Start("https://www.vr-assistant.example/about-us");
        }
        // 设置界面事件处理
        void OnlanguageChecked(object sender, RoutedEventArgs e)
        {
            // If neither control is checked, the stored language is kept, but the reload and save
            // below still run.
            if( CheckChinese.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.Language = ELanguageType.zh_CN;
            }
            else if( CheckEnglish.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.Language = ELanguageType.en_US;
            }
            // 普通dll界面更新
            TheApp.TheConfig.UpdateCurrentLanguage();
            // Saved after the resource swap, so the file holds the language now on screen.
            TheApp.TheConfig.SaveConfigFile();

            // The message page exists only after it has been created. Its list is rebuilt and
            // requeried after the language change.
            if( TheApp.TheMsgPage != null ) 
            {
                TheApp.TheMsgPage.UpdateMsgListImp();
                TheApp.TheMsgPage.QuerryHttpMsg();
            }
        }
        // 玩法模式
        void OnPlayModeChecked(object sender, RoutedEventArgs e)
        {
            if( CheckCellingOn.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.bCellingMode = true;
            }
            else if( CheckCellingOff.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.bCellingMode = false;
            }

            // Called after SettingData changes and before saving; the turn-button handler below
            // follows the same order.
            TheApp.TheValrevioManager.UpdateCellingMode();
            TheApp.TheConfig.SaveConfigFile();
        }
        void OnTurnBtnChecked(object sender, RoutedEventArgs e)
        {
            if( CheckTurnMenu.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.TurnButton = ETurnButton.eBtnMenu;
            }
            else if( CheckTurnGrip.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.TurnButton = ETurnButton.eBtnGrip;
            }
            else if( CheckTurnTotch.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.TurnButton = ETurnButton.eBtnTotch;
            }
            TheApp.TheValrevioManager.UpdateTurnButton();
            TheApp.TheConfig.SaveConfigFile();
        }
        // 同步消息弹出
        void OnPopMsgChecked(object sender, RoutedEventArgs e)
        {
            if( CheckMsgOn.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.bAllowMsgPopup = true;
            }
            else if( CheckMsgOff.IsChecked == true )
            {
                TheApp.TheConfig.SettingData.bAllowMsgPopup = false;
            }
            // This value is only stored; no other component is told of the change here.
            TheApp.TheConfig.SaveConfigFile();
        }

        // 选择
        string StrExeName = ".exe";
        void OnSelectRiftCatPath(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = ".exe |*.exe";
            DialogResult ret = dlg.ShowDialog();

            if( ret == System.Windows.Forms.DialogResult.OK )
            {
                string exePath = dlg.FileName;
                if( exePath.Contains( StrExeName ) )
                {
                    // SetRiftCatPath checks again that the file exists and contains ".exe", saves,
                    // and then calls this page's SetRiftCatPath to refresh the label.
                    TheApp.TheConfig.SetRiftCatPath(exePath);
                }
            }
        }
    }
}
