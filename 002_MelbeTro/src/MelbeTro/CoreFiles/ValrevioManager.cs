/*
 * Bridges the OBTAVEX device driver to the UI. The constructor registers managed callbacks with
 * the native side. StartValrevioDevice opens the device, starts the ZMQ link and pushes the
 * ceiling-mode and turnaround-button settings. Driver events update shared state, namely the
 * current device type and a battery-check flag, and forward it to the optional DevStatusPage
 * watcher. Driver start triggers a device-info query; a reported HMD turns on battery polling,
 * which samples every 60th data frame; driver finish turns polling off and shows the device as
 * unknown.
 */
using OBTAVEX;
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace MelbeTro.CoreFiles
{
    class ValrevioManager
    {
        /// <summary>
        /// Updated only by OnDeviceInfo, and pushed to a watcher page as soon as one is attached.
        /// </summary>
        public EValrevioDeviceType _CurrentDevice = EValrevioDeviceType.eUnknownDevice;

        private Pages.DevStatusPage WatcherPage = null; //设备监视子页

        /// <summary>
        /// Set true only when OnDeviceInfo reports an HMD, and cleared when the driver finishes.
        /// </summary>
        private bool bCheckBaterry = false; //是否在检查电量的时候
        /// <summary>
        /// Counts every data frame, even while battery checks are off, so sampling resumes on
        /// whatever frame number is current.
        /// </summary>
        private int iFrameCount = 0; //用来分频读取电量的帧计数器

        public ValrevioManager()
        {
            InitCallBacks();
        }

        public void SetWatcherPage(Pages.DevStatusPage page)
        {
            WatcherPage = page;
            // The page is dereferenced right away, so passing null throws, and the page
            // immediately shows the last known device.
            WatcherPage.SetDevConnected(_CurrentDevice);
        }

        public Pages.DevStatusPage GetWatcherPage()
        {
            return WatcherPage;
        }

        public void StartValrevioDevice()
        {
            ValrevioDevice.OpenValrevioDevice();
             // The device is opened and ZMQ started before the settings are sent, so LoadConfig
             // talks to a running driver.
             ValrevioDevice.StartValrevioZmq();

            //下发配置数据
            LoadConfig();
        }

        public void StopValrevioDevice()
        {
        }

        /// <summary>
        /// 查询设备连接情况
        /// </summary>
        public void QuerryConnectedDevice()
        {
            ValrevioDevice.QueryDeviceInfo();
        }

        public void UpdateCellingMode()
        {
            bool bIsCellingMode = TheApp.TheConfig.SettingData.bCellingMode;
            if (bIsCellingMode)
            {
                ValrevioDevice.setPlayMode(EValrevioPlayModel.eCeilingMode);
            }
            else
            {
                ValrevioDevice.setPlayMode(EValrevioPlayModel.eHorizontalMode);
            }
        }

        public void UpdateTurnButton()
        {
            var eTurn = TheApp.TheConfig.SettingData.TurnButton;
            // Starts as the menu button, so any ETurnButton value not matched below falls back to
            // eMenuBtn; eBtnTotch maps to the pad button.
            EControlerButtonType BtnType = EControlerButtonType.eMenuBtn;
            if(eTurn == ETurnButton.eBtnMenu)
            {
                BtnType = EControlerButtonType.eMenuBtn;
            }
            else if (eTurn == ETurnButton.eBtnGrip)
            {
                BtnType = EControlerButtonType.eGripBtn;
            }
            else if (eTurn == ETurnButton.eBtnTotch)
            {
                BtnType = EControlerButtonType.ePadBtn;
            }

            ValrevioDevice.setTurnAroundKey(BtnType);
        }

        private void LoadConfig()
        {
            UpdateCellingMode();
            UpdateTurnButton();
        }

/////////////////////////////////////////////////////////////////
//CallBack methods

        OBTAVEX.pfnVoidCallBack _OnValrevioDriverStarted;
        /// <summary>
        /// The delegates are kept in fields because the native side holds only raw function
        /// pointers; without a managed reference the garbage collector could collect them and later
        /// native calls would hit freed thunks.
        /// </summary>
        OBTAVEX.pfnVoidCallBack _OnValrevioDriverFinished;
        OBTAVEX.pfnDataCallBack _OnValrevioNewData;
        OBTAVEX.pfnKeyEvent _OnButtonDoubleClicked;
        OBTAVEX.pfnDeviceInfo _OnDeviceInfo;

        private void InitCallBacks()
        {
            _OnValrevioDriverStarted = new pfnVoidCallBack(OnValrevioDriverStarted);
            ValrevioDevice.RegisterCallBack(ECallBackTypes.eOnValrevioDriverStarted, Marshal.GetFunctionPointerForDelegate(_OnValrevioDriverStarted));

            _OnValrevioDriverFinished = new pfnVoidCallBack(OnValrevioDriverFinished);
            ValrevioDevice.RegisterCallBack(ECallBackTypes.eOnValrevioDriverFinished, Marshal.GetFunctionPointerForDelegate(_OnValrevioDriverFinished));

            _OnValrevioNewData = new pfnDataCallBack(OnValrevioNewData);
            ValrevioDevice.RegisterCallBack(ECallBackTypes.eOnNewData, Marshal.GetFunctionPointerForDelegate(_OnValrevioNewData));

            _OnButtonDoubleClicked = new pfnKeyEvent(OnButtonDoubleClicked);
            ValrevioDevice.RegisterCallBack(ECallBackTypes.eOnButtonDoubleClicked, Marshal.GetFunctionPointerForDelegate(_OnButtonDoubleClicked));

            _OnDeviceInfo = new pfnDeviceInfo(OnDeviceInfo);
            ValrevioDevice.RegisterCallBack(ECallBackTypes.eOnDeviceInfo, Marshal.GetFunctionPointerForDelegate(_OnDeviceInfo));
        }

        private void OnValrevioDriverStarted()
        {
            // This only requests the information; the answer arrives later through the
            // OnDeviceInfo callback.
            QuerryConnectedDevice();
        }

        private void OnValrevioDriverFinished()
        {
            bCheckBaterry = false;
            if (WatcherPage != null)
                WatcherPage.SetDevConnected(EValrevioDeviceType.eUnknownDevice);
        }

        private void OnValrevioNewData(ValrevioData valrevioData)
        {
            // The battery is read only on frames 0, 60, 120 and so on, and only while checks are
            // enabled; for example, frame 59 is skipped and frame 60 is sampled.
            if (iFrameCount % 60 == 0 && bCheckBaterry)
            {
                int baseBaterry = valrevioData.BaseStation.Battery;
                int leftBaterry = valrevioData.LeftHand.Battery;
                int rightBaterry = valrevioData.RightHand.Battery;

                if(WatcherPage != null)
                    WatcherPage.SetDeviceBaterry(baseBaterry, leftBaterry, rightBaterry);
            }

            iFrameCount++;
        }

        private void OnButtonDoubleClicked(EValrevioDeviceType device, EControlerButtonType type)
        {
            Console.WriteLine("{0} Btn {1} is DBClicked", device, type);
        }

        private void OnDeviceInfo(ValrevioDeviceDetail connectDevice, ValrevioDeviceVersionAll versions)
        {
            _CurrentDevice = connectDevice.TypeInfo;

            if(WatcherPage != null)
                WatcherPage.SetDevConnected(connectDevice.TypeInfo);

            // Only an HMD connection enables battery sampling; other device types leave the flag
            // as it was.
            if (connectDevice.TypeInfo == EValrevioDeviceType.eHmd)
            {
                bCheckBaterry = true;
            }
        }
    }
}
