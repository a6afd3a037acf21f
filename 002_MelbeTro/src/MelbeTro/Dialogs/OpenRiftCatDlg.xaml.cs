/*
 * Offers two ways to proceed: opening a download page in the default browser, or picking an
 * executable with a file dialog. A picked path containing ".exe" is stored through
 * TheConfig.SetRiftCatPath. The main page's RunTheRiftCat is then called and the dialog closes.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Application = System.Windows.Application;
using MelbeTro.CoreFiles;

namespace MelbeTro.Dialogs
{
    /// <summary>
    /// OpenRiftCatDlg.xaml 打开riftcat
    /// </summary>
    public partial class OpenRiftCatDlg : Window
    {
        public OpenRiftCatDlg()
        {
            InitializeComponent();
        }

        void OnCloseAction(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void OnDragMoveWnd(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        void OnLoaded( object sender, RoutedEventArgs e )
        {
            NativeInterfaces.EnableBlur(this);
        }
        // btn 下载riftcat软件
        void OnDownloadRiftCat(object sender, RoutedEventArgs e) 
        {
            Process.Start("https://riftcat.com/vridge");
        }
        // btn打开软件
        string StrExeName = ".exe";

        void OnOpenSoftwareClicked(object sender, RoutedEventArgs e) 
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = ".exe |*.exe";
            DialogResult ret = dlg.ShowDialog();

            // Cancelling the file dialog leaves this window open with nothing changed.
            if( ret == System.Windows.Forms.DialogResult.OK )
            {
                string exePath = dlg.FileName;
                if( exePath.Contains( StrExeName ) )
                {
                    // The path is stored and saved before RunTheRiftCat is called. If
                    // SetRiftCatPath rejects the path, the run call and Close still happen.
                    TheApp.TheConfig.SetRiftCatPath(exePath);
                    TheApp.TheMainPage.RunTheRiftCat();
                    Close();
                }
            }
        }
    }
}
