/*
 * Shows a device setup flow inside one window's frame and starts on the headset selection page.
 * Each public navigate method loads one page into the frame. It also sets the title label in
 * Chinese or English from the saved Language. The back button starts hidden and appears only when
 * showTurnBackBtn is called. Pressing it always returns to the headset page and hides the button
 * again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Application = System.Windows.Application;
using MelbeTro.CoreFiles;
namespace MelbeTro.Dialogs
{
    /// <summary>
    /// DeviceSelectDlg.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceSelectDlg : Window
    {
        public DeviceSelectDlg( )
        {
            InitializeComponent();

            // Hidden at start because the first page shown is the headset page, which the back
            // button returns to.
            GoBackBtn.Visibility = Visibility.Collapsed;
            ShowInTaskbar = false;
            navigateToDevTypePage();
        }

        public void navigateToConTypePage() 
        {
            // Any language other than zh_CN gets the English title; the same rule applies in the
            // other navigate methods.
            if( TheApp.TheConfig.SettingData.Language == ELanguageType.zh_CN )
            {
                WindowNameLabel.Content = "连接方式";
            }
            else 
            {
                WindowNameLabel.Content = "Connect Type";
            }
            MainPageContainer.Navigate(new Uri("Pages/ConnectTypePage.xaml", UriKind.Relative));
        }
        public void navigateToGearConTypePage()
        {
            if( TheApp.TheConfig.SettingData.Language == ELanguageType.zh_CN )
            {
                WindowNameLabel.Content = "连接方式";
            }
            else
            {
                WindowNameLabel.Content = "Connect Type";
            }
            MainPageContainer.Navigate(new Uri("Pages/GearConTypePage.xaml", UriKind.Relative));
        }

        public void navigateToDevTypePage()
        {
            if( TheApp.TheConfig.SettingData.Language == ELanguageType.zh_CN )
            {
                WindowNameLabel.Content = "选择头显";
            }
            else
            {
                WindowNameLabel.Content = "Select Hmd";
            }
            MainPageContainer.Navigate(new Uri("Pages/HmdSelectPage.xaml", UriKind.Relative));
        }
        public void showTurnBackBtn()
        {
            GoBackBtn.Visibility = Visibility.Visible;
        }

        void OnCloseAction(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void OnDragMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so the check must stay in front of
            // it.
            if( e.LeftButton == MouseButtonState.Pressed )
            {
                this.DragMove();
            }
        }

        void DialogLoaded(object sender, RoutedEventArgs e)
        {
            NativeInterfaces.EnableBlur(this);
        }

        void GoBackClicked( object sender, RoutedEventArgs e )
        {
            navigateToDevTypePage();
            // Hidden again because the page just loaded is the starting one.
            GoBackBtn.Visibility = Visibility.Collapsed;
        }
    }
}
