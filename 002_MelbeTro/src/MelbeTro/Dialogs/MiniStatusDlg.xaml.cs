/*
 * Shows a compact status window holding one DevStatusPage at half size, placed in the bottom-right
 * corner of the work area when loaded. The constructor registers the window as
 * TheApp.TheMiniDialog. GainDeviceFocus makes this window's page the one TheValrevioManager
 * reports to. Both buttons hand that role back to the main page before hiding, so the window is
 * hidden, never closed, and can be shown again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MelbeTro.CoreFiles;
using MelbeTro.Pages;
namespace MelbeTro.Dialogs
{
    /// <summary>
    /// MiniStatusDlg.xaml 小状态窗口
    /// </summary>
    public partial class MiniStatusDlg : Window
    {
        /// <summary>
        /// One instance lives as long as the window, so the page registered with the manager is the
        /// one displayed.
        /// </summary>
        DevStatusPage _StatusPage = new DevStatusPage();
        public MiniStatusDlg()
        {
            TheApp.TheMiniDialog = this;
            InitializeComponent();
            ShowInTaskbar = false;
        }
        public void GainDeviceFocus()
        {
            TheApp.TheValrevioManager.SetWatcherPage( _StatusPage);
        }
        void OnLoaded( object sender , RoutedEventArgs e )
        {
            NativeInterfaces.EnableBlur(this);

            // A render transform does not change layout, so the frame still lays the page out at
            // full size and only draws it at half.
            System.Windows.Media.ScaleTransform scaleTransform = new ScaleTransform();
            scaleTransform.ScaleX = 0.5;
            scaleTransform.ScaleY = 0.5;

            _StatusPage.RenderTransform = scaleTransform;

            MainFrame.Content = _StatusPage;
            MoveWindowToBottomRight();
        }

        // Drag
        private void DragMoveThisWnds(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        void MoveWindowToBottomRight()
        {
            // Uses Width and Height, so both must be explicit; with automatic sizing they are NaN
            // and the position would be too.
            Left = System.Windows.SystemParameters.WorkArea.Right - this.Width;
            Top = System.Windows.SystemParameters.WorkArea.Bottom - this.Height;
        }

        private void CloseBtnClicked(object sender, RoutedEventArgs e)
        {
            // Focus goes back to the main page first, so device updates keep flowing while this
            // window is hidden.
            TheApp.TheMainPage.GainDeviceFocus();
            Hide();
        }
        void OnShowBigWindow( object sender , RoutedEventArgs e )
        {
            TheApp.TheMainPage.GainDeviceFocus();
            Hide();
            TheApp.TheMainWindow.Show();
        }
    }
}
