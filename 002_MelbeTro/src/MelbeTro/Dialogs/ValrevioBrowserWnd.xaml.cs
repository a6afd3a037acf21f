using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace MelbeTro.Dialogs
{
    /// <summary>
    /// ValrevioBrowserWnd.xaml 显示网页窗口
    /// </summary>
    public partial class ValrevioBrowserWnd : Window
    {
        private FrameworkElement _placementTarget;
        public WebBrowser theBrowser 
        { 
            get { return WebContent;  }
        }
        /// <summary>
        /// The browser stays collapsed until the first page finishes loading. This window then
        /// tracks the size of the placement target.
        /// </summary>
        public ValrevioBrowserWnd( FrameworkElement placementTarget )
        {
            InitializeComponent();
            WebContent.Visibility = Visibility.Collapsed;
            ShowInTaskbar = false;
            _placementTarget = placementTarget;
            _placementTarget.SizeChanged += new SizeChangedEventHandler((s, ev) =>
            {
                OnSizeLocationChanged();
            });
        }

        /// <summary>
        /// owner must not be null. The window is shown only while the owner is visible, and it
        /// follows the owner's moves and visibility changes: hidden with the owner, it comes back
        /// with the owner only if it was showing.
        /// </summary>
        public void SetParentWnd( Window owner )
        {
            Debug.Assert(owner != null);
            owner.LocationChanged += new EventHandler((s, ev) =>
            {
                OnSizeLocationChanged();
            });
            if( owner.IsVisible )
            {
                this.Owner = owner;
                this.Show();
            }

            bool bShowWithOwner = true;
            owner.IsVisibleChanged += ( s, dpcEvent ) =>
            {
                if( !owner.IsVisible )
                {
                    bShowWithOwner = this.IsVisible;
                    this.Hide();
                }
                else if( bShowWithOwner )
                {
                    // Owner is assigned again before each Show so the window stays above the owner
                    // after it is shown again.
                    this.Owner = owner;
                    this.Show();
                }
            };
        }
        public void OnSizeLocationChanged() 
        {
            System.Windows.Point LWnd;
            LWnd = new System.Windows.Point();

            // Until the target is attached to a window, PointToScreen cannot be used, so
            // repositioning is skipped.
            Window hostWnd = Window.GetWindow(_placementTarget);
            if( hostWnd == null )
            {
                return;
            }

            // 获取基于屏幕的偏移
            LWnd = _placementTarget.PointToScreen( new Point( 0, 0 ));
            // PointToScreen gives device pixels; Left and Top take device-independent units.
            LWnd = PresentationSource.FromVisual(hostWnd).CompositionTarget.TransformFromDevice.Transform(LWnd);
            
            // 根据 大窗口移动
            this.Left = LWnd.X;
            this.Top = LWnd.Y;

            // These are ActualWidth/ActualHeight, so the window covers exactly the target's
            // rendered area.
            this.Width = _placementTarget.ActualWidth;
            this.Height = _placementTarget.ActualHeight;
        }

        void OnLoadCompleted(object sender, NavigationEventArgs e)
        {
            WebContent.Visibility = Visibility.Visible;
        }
    }
}
