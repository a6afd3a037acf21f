/*
 * Handles the first choice in the device selection dialog: two buttons move the hosting
 * DeviceSelectDlg on to a follow-up connection-type page and reveal its back button, while the
 * third records eOthers as the course type on the main page and closes the dialog.
 */
using MelbeTro.CoreFiles;
using MelbeTro.Dialogs;
using System.Windows;
using System.Windows.Controls;


namespace MelbeTro.Pages
{
    /// <summary>
    /// HmdSelectPage.xaml 的交互逻辑
    /// </summary>
    public partial class HmdSelectPage : Page
    {
        public HmdSelectPage()
        {
            InitializeComponent();
        }

        private void CarbordTypeBtnClicked(object sender, RoutedEventArgs e)
        {
            DeviceSelectDlg MainDlg = Window.GetWindow(this) as DeviceSelectDlg;
            MainDlg.navigateToConTypePage();
            MainDlg.showTurnBackBtn();
        }

        private void OnGearVRHMD(object sender, RoutedEventArgs e)
        {
            DeviceSelectDlg MainDlg = Window.GetWindow(this) as DeviceSelectDlg;
            MainDlg.navigateToGearConTypePage();
            MainDlg.showTurnBackBtn();
        }

        private void OnOtherHmd(object sender, RoutedEventArgs e)
        { 
            // SetCourseType also saves the config file, so this choice is stored before the dialog
            // closes.
            TheApp.TheMainPage.SetCourseType(ECoursType.eOthers);
            Window.GetWindow(this).Close();
        }
    }
}
