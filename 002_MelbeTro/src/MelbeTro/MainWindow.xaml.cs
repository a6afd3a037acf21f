/*
 * Runs the main shell window, which lives in the system tray rather than the taskbar and swaps
 * pages inside MainFrame. The constructor registers the window with TheApp and builds the tray
 * icon. On Loaded, the window gets a blur-behind backdrop, starts the device manager and shows the
 * main page. Message and setting pages are created on first use and reused. Switching to them
 * collapses the course browser through ExpandCourse, which resizes the window between full height
 * and title-plus-frame height.
 */
using MelbeTro.CoreFiles;
using MelbeTro.Dialogs;
using MelbeTro.Pages;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;


namespace MelbeTro
{
    class NativeInterfaces
    {
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern int SetWindowCompositionAttribute(IntPtr hwnd, ref WindowCompositionAttributeData data);
        
        /// <summary>
        /// Asks Windows for a blur-behind accent. It copies an AccentPolicy into unmanaged memory,
        /// points WindowCompositionAttributeData at it and frees it once the call returns. The
        /// window handle must already exist, which is why it is called from the Loaded handler.
        /// </summary>
        internal static void EnableBlur(Window w)
        {
            var windowHelper = new WindowInteropHelper(w);

            var accent = new AccentPolicy();
            accent.AccentState = AccentState.ACCENT_ENABLE_BLURBEHIND;
            accent.GradientColor = 255;

            accent.AccentFlags = 0;

            var accentStructSize = Marshal.SizeOf(accent);

            IntPtr accentPtr = Marshal.AllocHGlobal(accentStructSize);
            Marshal.StructureToPtr(accent, accentPtr, false);

            var data = new WindowCompositionAttributeData();
            data.Attribute = WindowCompositionAttribute.WCA_ACCENT_POLICY;
            data.SizeOfData = accentStructSize;
            data.Data = accentPtr;

            SetWindowCompositionAttribute(windowHelper.Handle, ref data);

            Marshal.FreeHGlobal(accentPtr);
        }
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        MiniStatusDlg miniWnd = new MiniStatusDlg();
        public MainPage theMainPage = new MainPage();
        MsgDetailPage theMsgDetailPage = null;

        public MainWindow()
        {
            TheApp.TheMainWindow = this;

            InitializeComponent();
            // With ShowInTaskbar false, the tray icon built next is the way to bring the window
            // back after it is hidden.
            this.ShowInTaskbar = false;

            InitialTray();
            theMsgDetailPage = new MsgDetailPage();
        }

        NotifyIcon mNotifyIcon = null;

        private void InitialTray()
        {
            mNotifyIcon = new NotifyIcon();
            mNotifyIcon.Visible = true;
            mNotifyIcon.Text = "Valrevio 助手";
            // The icon is loaded from an Assets folder under the executable's startup path.
            mNotifyIcon.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + "//Assets/appSys.ico");
            mNotifyIcon.MouseDoubleClick += notifyIcon_MouseDBClick;

            //exit
            System.Windows.Forms.MenuItem exit = new System.Windows.Forms.MenuItem("exit");
            exit.Click += new EventHandler(exit_Click);

            System.Windows.Forms.MenuItem[] childen = new System.Windows.Forms.MenuItem[] { exit };

            mNotifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(childen);
        }

        void exit_Click(object sender, EventArgs e)
        {
            // Disposing the NotifyIcon before Shutdown removes the tray icon at once instead of
            // leaving it behind until the tray refreshes.
            mNotifyIcon.Dispose();
            System.Windows.Application.Current.Shutdown();
        }

        void notifyIcon_MouseDBClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a left double-click restores the window, and it also hides the mini status
            // window so only one of the two is visible.
            if (e.Button == MouseButtons.Left)
            {
                this.Show();
                this.Activate();
                theMainPage.GainDeviceFocus();
                miniWnd.Hide();
            }
        }

        private void MainWindowLoaded(object sender, RoutedEventArgs e)
        {
            NativeInterfaces.EnableBlur(this);

            TheApp.TheValrevioManager.StartValrevioDevice();
            MainFrame.Content = theMainPage;
            theMainPage.GainDeviceFocus();
        }

        private void OnCloseBtnClicked(object sender, RoutedEventArgs e)
        {
            mNotifyIcon.Dispose();
            System.Windows.Application.Current.Shutdown();
        }

        private void OnMouseMoveWindow(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void OnHomeClicked(object sender, RoutedEventArgs e)
        {
            MainFrame.Content = theMainPage;
        }

        MessagePage theMessagePage = null;
        private void OnMessageClicked(object sender, RoutedEventArgs e)
        {
            // Created on the first click and kept, so later visits show the same page instance.
            if(theMessagePage == null)
            {
                theMessagePage = new MessagePage();
            }
            MainFrame.Content = theMessagePage;
            // Leaving the main page collapses the course browser and resets the main page's expand
            // toggle to match.
            this.ExpandCourse(false);
            theMainPage.SetExpandUnChecked();
        }

        public void NavitgateToMsgDetailPage(string url)
        {
            MainFrame.Content = theMsgDetailPage;
            this.theMsgDetailPage.NavigateTo(url);
        }

        public void GoBackToMsgListPage()
        {
            MainFrame.Content = theMessagePage;
        }

        SettingPage theSettingPage = null;
        private void OnSettingClicked(object sender, RoutedEventArgs e)
        {
            if (theSettingPage == null)
            {
                theSettingPage = new SettingPage();
            }
            MainFrame.Content = theSettingPage;
            ExpandCourse(false);
            theMainPage.SetExpandUnChecked();
        }

        private void OnMinSizeClicked(object sender, RoutedEventArgs e)
        {
            // Hides without minimising; with no taskbar entry, a tray double-click is what shows
            // it again.
            this.Hide();
        }

        private void OnMiniModeClicked(object sender, RoutedEventArgs e)
        {
            this.Hide();
            miniWnd.GainDeviceFocus();
            miniWnd.Show();
        }

        private void OnTestBtnClicked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Starts false, so ExpandCourse(false) before any expand returns early and never touches
        /// the browser window, which is created only on the first expand.
        /// </summary>
        private bool _bCurrentExpand = false;
        public void ExpandCourse(bool bExpand)
        {
            if (_bCurrentExpand == bExpand)
                return;

            _bCurrentExpand = bExpand;
            // Expanded height is the work-area height less refreshData, e.g. a 1040-pixel work
            // area gives 1038. Collapsed height is title bar plus frame border plus the same 2.
            double dHeight = System.Windows.SystemParameters.WorkArea.Height;
            int refreshData = 2;
            if (bExpand)
            {
                if (this.browserWnd == null)
                {
                    // The browser panel is built once inside CourseGrid and starts collapsed, then
                    // is shown only after navigation is requested.
                    browserWnd = new ValrevioBrowserWnd(this.CourseGrid);
                    browserWnd.SetParentWnd(this);
                    browserWnd.Visibility = Visibility.Collapsed;
                }
                this.Height = dHeight - refreshData;
                this.Top = 0;
                var br = this.browserWnd.theBrowser;
                br.Navigate(new System.Uri("http://www.baidu.com"));
                browserWnd.Visibility = Visibility.Visible;
            }
            else
            {
                this.Height = this.TitalBar.Height + this.MainFrameBorder.Height + refreshData;
                browserWnd.Visibility = Visibility.Collapsed;
            }
        }

        ValrevioBrowserWnd browserWnd = null;
    }
}
