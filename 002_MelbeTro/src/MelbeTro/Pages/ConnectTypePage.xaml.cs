/*
 * Lets the user pick a Cardboard connection mode. Each button handler passes its course type to
 * the main page through TheApp, then closes the window hosting this page, so the page works as a
 * one-shot choice dialog.
 */
using MelbeTro.CoreFiles;
using System.Windows;
using System.Windows.Controls;


namespace MelbeTro.Pages
{
    /// <summary>
    /// Interaction logic for ConnectTypePage.xaml
    /// </summary>
    public partial class ConnectTypePage : Page
    {
        public ConnectTypePage()
        {
            InitializeComponent();
        }


        private void OnCardboardAdWireless(object sender, RoutedEventArgs e)
        {
            // The course type is set before closing, so the main page has it by the time the
            // dialog is gone.
            TheApp.TheMainPage.SetCourseType(ECoursType.eCarboardAndroidWireless);
            Window w = Window.GetWindow(this);
            w.Close();
        }

        private void OnCardboardAdUsb(object sender, RoutedEventArgs e)
        {
            TheApp.TheMainPage.SetCourseType(ECoursType.eCarboardAndroidUsb);
            Window w = Window.GetWindow(this);
            w.Close();
        }

        private void OnCardboardIOSUsb(object sender, RoutedEventArgs e)
        {
            TheApp.TheMainPage.SetCourseType(ECoursType.eCarboardIphoneUsb);
            Window w = Window.GetWindow(this);
            w.Close();
        }
    }
}
