/*
 * Runs the main page: it hosts the device status page in its frame, labels the saved course type,
 * opens the device selection dialog and launches the configured executable. The constructor
 * registers the page as TheApp.TheMainPage, which is how code elsewhere reaches SetCourseType.
 * Launching goes through FindRiftCatPath, which prefers the saved path and otherwise probes fixed
 * install folders and saves any hit. RunTheRiftCat then rereads the path from the config, so the
 * path must already be stored there.
 */
using MelbeTro.CoreFiles;
using MelbeTro.Dialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MelbeTro.Pages
{
    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Created once with the page; GainDeviceFocus hands this same instance to the device
        /// manager as its watcher page.
        /// </summary>
        public DevStatusPage _StatusPage = new DevStatusPage();

        private string StrExeName = ".exe";
        private string RiftCatExeName = "RiftCat.exe";
        public MainPage()
        {
            // Registered before the rest of construction so code elsewhere can reach this page
            // through TheApp.TheMainPage.
            TheApp.TheMainPage = this;
            InitializeComponent();
            MainFrame.Content = _StatusPage;
            LoadCourseType();
        }

        public void SetExpandUnChecked()
        {
            CourseCheckBox.IsChecked = false;
        }

        void LoadCourseType()
        {
            // SetCourseType calls SaveConfigFile on every call, so loading the saved type is
            // wrapped in SetPermitWriteFile(false) and (true); the flag must be set back
            // afterwards for later course choices.
            TheApp.TheConfig.SetPermitWriteFile(false);
            SetCourseType(TheApp.TheConfig.SettingData.CoursType);
            TheApp.TheConfig.SetPermitWriteFile(true);
        }

        public void GainDeviceFocus()
        {
            TheApp.TheValrevioManager.SetWatcherPage(_StatusPage);
        }

        public void SetCourseType(ECoursType type)
        {
            TheApp.TheConfig.SettingData.CoursType = type;
            TheApp.TheConfig.SaveConfigFile();

            // A value with no case here is still stored and saved, but leaves the label text
            // unchanged.
            switch (type)
            {
                case ECoursType.eCourseUnknown:
                    CourseDetailLabel.Content = "Not Selected!";
                    break;
                case ECoursType.eCarboardAndroidWireless:
                    CourseDetailLabel.Content = "Cardboard + Android + RiftCat Wireless";
                    break;
                case ECoursType.eCarboardAndroidUsb:
                    CourseDetailLabel.Content ="Cardboard + Android + RiftCat USB";
                    break;
                case ECoursType.eCarboardIphoneUsb:
                    CourseDetailLabel.Content = "Cardboard + IOS + Ivry USB";
                    break;
                case ECoursType.eGearVRWireless:
                    CourseDetailLabel.Content = "GearVR + Android + RiftCat Wireless";
                    break;
                case ECoursType.eGearVRUSB:
                    CourseDetailLabel.Content = "GearVR + Android + RiftCat USB";
                    break;
                case ECoursType.eOthers:
                    CourseDetailLabel.Content = "Others";
                    break;

            }
        }

        void OnChangeDevice(object sender, RoutedEventArgs e)
        {
            DeviceSelectDlg dlg = new DeviceSelectDlg();
            dlg.ShowDialog();
        }

        void OnCheckClicke(object sender, RoutedEventArgs e)
        {
            // A null IsChecked counts as false through GetValueOrDefault.
            TheApp.TheMainWindow.ExpandCourse(CourseCheckBox.IsChecked.GetValueOrDefault());
        }

        void OnStartBtnClicked(object sender, RoutedEventArgs e)
        {
            StartGameAction();
        }

        public void StartGameAction()
        {
            // The search result only decides between launching and showing OpenRiftCatDlg; a
            // successful probe has already written the path to the config that RunTheRiftCat
            // reads.
            string strFilePath = FindRiftCatPath();
            if (strFilePath.Contains(StrExeName))
            {
                RunTheRiftCat();
            }
            else
            {
                OpenRiftCatDlg dlg = new OpenRiftCatDlg();
                dlg.ShowDialog();
            }
        }

        public void RunTheRiftCat()
        {
            string strFilePath = TheApp.TheConfig.SettingData.strRiftcatpath;
            if (strFilePath.Contains(StrExeName))
            {
                ProcessStartInfo info = new ProcessStartInfo();
                // Starting in the executable's own folder, e.g. C:\Program Files\Riftcat 2 for a
                // file in it, makes relative paths used by the process resolve there.
                info.WorkingDirectory = Path.GetDirectoryName(strFilePath);
                info.FileName = strFilePath;
                Process.Start(info);
            }
        }

        string FindRiftCatPath()
        {
            string strFilePath = TheApp.TheConfig.SettingData.strRiftcatpath;
            // A saved path is reused only if the file exists and contains .exe; otherwise the
            // folders are probed in list order, C: then D: then E:, with the x86 folder checked
            // first on each drive.
            if (File.Exists(strFilePath) && strFilePath.Contains(StrExeName))
                return strFilePath;

            string path = "";
            bool found = false;
            List<string> TryPaths = new List<string>() { "C:\\Program Files (x86)\\Riftcat 2\\",
                "C:\\Program Files\\Riftcat 2\\",
                "D:\\Program Files (x86)\\Riftcat 2\\" ,
                "D:\\Program Files\\Riftcat 2\\",
                "E:\\Program Files (x86)\\Riftcat 2\\",
                "E:\\Program Files\\Riftcat 2\\" };

            foreach (string str in TryPaths)
            {
                if (File.Exists(str + RiftCatExeName))
                {
                    path = str + RiftCatExeName;
                    found = true;
                    break;
                }
            }
            // Only a hit is written to the config; on a miss the returned path holds no .exe, so
            // StartGameAction opens OpenRiftCatDlg.
            if (found)
            {
                TheApp.TheConfig.SetRiftCatPath(path);
            }
            return path;
        }
    }
}
