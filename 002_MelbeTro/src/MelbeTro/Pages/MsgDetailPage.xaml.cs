/*
 * Shows a message link in a separate browser window built over MsgDetailGrid: NavigateTo attaches
 * it to the main window, loads the URL and shows it, and the back button or unloading the page
 * hides it again.
 */
using MelbeTro.CoreFiles;
using MelbeTro.Dialogs;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MelbeTro.Pages
{
    /// <summary>
    /// MsgDetailPage.xaml 的交互逻辑
    /// </summary>
    public partial class MsgDetailPage : Page
    {
        ValrevioBrowserWnd browserWnd;

        public MsgDetailPage()
        {
            InitializeComponent();
            browserWnd = new ValrevioBrowserWnd(MsgDetailGrid);
        }

        public void NavigateTo(string strUrl)
        {
            browserWnd.SetParentWnd(TheApp.TheMainWindow);
            // new Uri throws on a relative or malformed string, so strUrl must be absolute.
            browserWnd.theBrowser.Navigate(new Uri(strUrl));
            browserWnd.Show();
        }

        void GoBackClicked(object sender, RoutedEventArgs e)
        {
            TheApp.TheMainWindow.GoBackToMsgListPage();
            browserWnd.Hide();
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            browserWnd.theBrowser.Visibility = browserWnd.Visibility;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            browserWnd.Hide();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Sizes and places the browser window again once the page is loaded.
            browserWnd.OnSizeLocationChanged();
        }
    }
}
