/*
 * Shows device connection and battery status on four labels: HMD, base station and both
 * controllers. The public setters can be called off the UI thread. Each forwards to an Imp method
 * through Dispatcher.Invoke, which blocks the caller until the label update has run on the UI
 * thread. A connect update first clears every label, so at most one shows the connected flag.
 */
using OBTAVEX;
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MelbeTro.Pages
{
    /// <summary>
    /// Interaction logic for DevStatusPage.xaml
    /// </summary>
    public partial class DevStatusPage : Page
    {
        string NotLinkEnglish = "";
        public DevStatusPage()
        {
            InitializeComponent();
        }

        public void SetDevConnected(EValrevioDeviceType deviceType)
        {
            this.Dispatcher.Invoke(() => 
            {
                ImpSetDevConnected(deviceType);
            });
        }

        void ImpSetDevConnected(EValrevioDeviceType deviceType)
        {
            // Any device type not matched below leaves all four labels in the cleared state.
            this.ClearConnectStatus();

            switch (deviceType)
            {
                case EValrevioDeviceType.eHmd:
                    SetLabelConnectImg(this.LabelHmd);
                    break;
                case EValrevioDeviceType.eLeftController:
                    SetLabelConnectImg(this.LabelLeftHand);
                    break;
                case EValrevioDeviceType.eRightController:
                    SetLabelConnectImg(this.LabelRightHand);
                    break;
                case EValrevioDeviceType.eBaseStation:
                    SetLabelConnectImg(this.LabelStation);
                    break;
            }
        }

        public void ClearConnectStatus()
        {
            SetLabelConnectImg(this.LabelHmd, false);
            SetLabelConnectImg(this.LabelStation, false);
            SetLabelConnectImg(this.LabelLeftHand, false);
            SetLabelConnectImg(this.LabelRightHand, false);
        }

        public void SetDeviceBaterry(int station, int leftHand, int rightHand)
        {
            this.Dispatcher.Invoke(() =>
            {
                ImpSetDeviceBaterry(station, leftHand, rightHand);
            });
        }

        /// <summary>
        /// The HMD label gets no battery text; only the station and controller labels are updated.
        /// </summary>
        void ImpSetDeviceBaterry(int station, int leftHand, int rightHand)
        {
            SetLabelBattery(this.LabelStation, station);
            SetLabelBattery(this.LabelLeftHand, leftHand);
            SetLabelBattery(this.LabelRightHand, rightHand);
        }

        /// <summary>
        /// bSet true replaces the label text with the connect-flag image as a uniformly stretched
        /// background. False restores the NotLinkEnglish text and drops the background.
        /// </summary>
        void SetLabelConnectImg(Label theLabel, bool bSet = true)
        {
            if (bSet)
            {
                theLabel.Content = "";
                ImageBrush br = new ImageBrush(new BitmapImage(new Uri("Assets/ConnectFlag.png", UriKind.Relative)));
                br.Stretch = Stretch.Uniform;
                theLabel.Background = br;
            }
            else
            {
                theLabel.Content = NotLinkEnglish;
                theLabel.Background = null;
            }
        }

        /// <summary>
        /// Zero or negative means not linked, and values above 9 are capped at "5 h". Otherwise the
        /// reading is halved, e.g. 7 gives "3.5h" and 4 gives "2h".
        /// </summary>
        void SetLabelBattery(Label theLabel, int battry)
        {
            if (battry <= 0)
            {
                theLabel.Content = NotLinkEnglish;
                return;
            }

            if (battry > 9)
            {
                theLabel.Content = "5 h";
                return;
            }

            theLabel.Content = (battry / 2.0f).ToString() + "h";
        }
    }
}
