/*
 * Offers the Gear VR wireless or USB choice. Each handler hands its course type to the main page
 * via TheApp, then closes the hosting window, so the page serves as a single-use picker.
 */
using MelbeTro.CoreFiles;
using System.Windows;
using System.Windows.Controls;


namespace MelbeTro.Pages
{
    /// <summary>
    /// Interaction logic for GearConTypePage.xaml
    /// </summary>
    public partial class GearConTypePage : Page
    {
        public GearConTypePage()
        {
            InitializeComponent();
        }

        private void OnConnectWireless(object sender, RoutedEventArgs e)
        {
            TheApp.TheMainPage.SetCourseType(ECoursType.eGearVRWireless);
            Window w = Window.GetWindow(this);
            w.Close();
        }

        private void OnConnectUsb(object sender, RoutedEventArgs e)
        {
            TheApp.TheMainPage.SetCourseType(ECoursType.eGearVRUSB);
            Window w = Window.GetWindow(this);
            w.Close();
        }
    }
}
