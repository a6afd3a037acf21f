/*
 * Drives a firmware update wizard in one window: UpdateUI maps each ProcessState to a Set* method,
 * which hides all controls and then shows that screen's images, texts and positions from the
 * language object. Callbacks registered on the first click deliver connect, disconnect and result
 * messages to MsgFunc. They also deliver the name of a device in update mode to DesFunc, which
 * raises enterdfu. The update path waits for enterdfu on the SearchDFU thread, then DFUTYPE picks
 * a firmware file and starts the upgrade and a timed progress loop; the recovery path does the
 * same through SetRecover and DFUTYPE_2. Flags, counters and names are shared by the window's
 * thread, the workers and the callbacks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace GALDANIA
{
    /// <summary>
    /// Holds every screen of the wizard and all state of one update or recovery run. The fields
    /// below are plain fields: the window's thread, the worker threads and the callbacks write
    /// them, and polling loops read them.
    /// </summary>
    public class Form1 : Form
    {
        #region 变量
        /// <summary>
        /// Kept in fields so the delegates stay reachable for as long as the form lives. If
        /// registration hands them to unmanaged code, a delegate held only in a local could be
        /// collected while that code still calls it. home_btn_Click replaces both on each click.
        /// </summary>
        private DLLManager.DeviceTypeCallBack dtCallBack;
        private DLLManager.MsgTypeCallBack mtCallBack;
        /// <summary>
        /// Set once in Form1_Load to the Chinese or English configuration. Every Set* method reads
        /// its images, points, sizes and texts from it, so no screen can be shown before GetConfig
        /// has run.
        /// </summary>
        private Language language;
        private bool enter_recover = false;
        /// <summary>
        /// The device kind chosen on the recovery path, set by basestation_btn_Click,
        /// controller_btn_Click and hmd_btn_Click. DFUTYPE_2 falls back to it when the reported
        /// device name has no '_'. The success and failure screens use it when DeviceIDST holds no
        /// known device type.
        /// </summary>
        private string recover_name = "";
        private Thread searchDFU;
        /// <summary>
        /// The name DesFunc stores for the device in update mode. SearchDFU and the recovery thread
        /// pass it to DFUTYPE and DFUTYPE_2 once they see enterdfu.
        /// </summary>
        public string dfuDeviceName = "";
        /// <summary>
        /// Raised by DesFunc and lowered by ConnectVALREVIODevice, so it means an update-mode
        /// device was reported since the last connect. The waiting loops poll it, and
        /// update_finish_Click and SetUpdateFail pick their screen from it.
        /// </summary>
        private bool enterdfu = false;
        /// <summary>
        /// Set and cleared within the same guide click handler on the window's thread, so every
        /// click runs the two searches.
        /// </summary>
        private bool isclick_Guid = false;
        /// <summary>
        /// The name last used by DFUTYPE or DFUTYPE_2; the progress loops pass it back for their
        /// timed retries. DFUTYPE_2 may replace it with recover_name.
        /// </summary>
        public string dfuname;
        /// <summary>
        /// Passed by ref to the native upgrade calls. UpdateProgress logs it on every tick.
        /// </summary>
        public float progress = 0;
        /// <summary>
        /// Holds the progress loop thread started by the first DFUTYPE or DFUTYPE_2 call of a run.
        /// </summary>
        Thread updateProgress;
        /// <summary>
        /// Lowered by SetUpdating and SetRecover and raised at the end of each DFUTYPE or DFUTYPE_2
        /// call. Within a run, only the first call starts a progress loop, and the retries made
        /// from that loop start none.
        /// </summary>
        bool issecond = false;
        /// <summary>
        /// Ends the UpdateProgress and UpdateProgress_2 loops, and on form close the update-mode
        /// waits. Set by the finish messages, the timeout branch and form close; cleared when a run
        /// starts.
        /// </summary>
        bool finish = false;
        /// <summary>
        /// Milliseconds counted by UpdateProgress and UpdateProgress_2, 1500 per tick, and reset to
        /// zero by SetUpdating and SetRecover. At 600000 (ten minutes) the run fails, and each
        /// multiple of 60000 below that triggers a retry.
        /// </summary>
        int updateUseTime = 0;
        #endregion

        #region 构造函数
        public Form1()
        {
            InitializeComponent();
        }
        #endregion

        #region 设置界面
        /// <summary>
        /// Runs once when the form loads. It makes the process DPI aware, loads the background,
        /// sizes the window, picks the language from GlobalManagercs.languageName and loads its
        /// configuration, then shows the home page. Any value other than "zh_CN" selects English.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            SetProcessDPIAware();
            // UpdateUI is also called from worker threads (SearchDFU, the progress loops, the
            // one-second delay threads and native callbacks), which hand it to the window's thread.
            Control.CheckForIllegalCrossThreadCalls = false;//允许窗体跨线程访问
            // The path is built from the current working directory, so the res folder must sit
            // there. new Bitmap throws when the file cannot be opened, and that exception
            // propagates out of Load.
            BackgroundImage = new Bitmap(Environment.CurrentDirectory + "/res/cn_image/back_ground.png");
            BackgroundImageLayout = ImageLayout.Stretch;
            // This outer size replaces the designer's ClientSize of 1002 x 603; the background is
            // stretched to whatever the client area becomes.
            Size = new Size(1020, 650);
            // All controls start hidden, so nothing shows before the language data are loaded and
            // UpdateUI lays out the home page.
            HideALL();

            if (GlobalManagercs.languageName == "zh_CN")
            {
                Text = "固件升级器";
                language = new CnConfig(Environment.CurrentDirectory + "/res/cn_image/");
            }
            else
            {
                Text = "Firmware Update Tool";
                language = new EnConfig(Environment.CurrentDirectory + "/res/en_image/");
            }

            try
            {
                // Must succeed before the first UpdateUI, since every screen reads its images and
                // positions from language.
                language.GetConfig();
            }
            catch (Exception ex)
            {
                log.writelog("formload with error:" + ex.Message);
                // The error is logged and rethrown, so loading does not go on with a language
                // object whose configuration failed to load.
                throw;
            }
            UpdateUI(ProcessState.HomePage);
        }
        #endregion

        #region 事件方法

        /// <summary>
        /// Receives status messages from the registered callback. Connect and disconnect go to
        /// their handlers. UpgradeFail, ReadDfuFileFail and UpgradeSuccess end the run: each sets
        /// needRefrushDevice, shows the result, raises finish to stop the polling loops, clears
        /// enter_recover and calls SuccessOver. Every other type is only logged.
        /// </summary>
        private void MsgFunc(MsgType type)
        {
            log.writelog("update process：" + type);
            switch (type)
            {
                case MsgType.ConnectHidDevice:
                    ConnectVALREVIODevice();
                    break;
                case MsgType.DisConnectHidDevice:
                    DisConnectVALREVIODevice();
                    break;
                case MsgType.UpgradeFail:
                    // Re-enables the reset in DisConnectVALREVIODevice, which SetUpdating turned
                    // off so that disconnects during the update left the progress screen in place.
                    GlobalManagercs.needRefrushDevice = true;
                    UpdateUI(ProcessState.UpdateFail);
                    // Ends UpdateProgress, UpdateProgress_2, SearchDFU and the recovery wait,
                    // which all test finish.
                    finish = true;
                    enter_recover = false;
                    DLLManager.SuccessOver();
                    break;
                case MsgType.UpgradeSuccess:
                    GlobalManagercs.needRefrushDevice = true;
                    UpdateUI(ProcessState.UpdateSuccess);
                    finish = true;
                    enter_recover = false;
                    DLLManager.SuccessOver();
                    break;
                // A firmware file that could not be read ends the run with the same steps as
                // UpgradeFail.
                case MsgType.ReadDfuFileFail:
                    GlobalManagercs.needRefrushDevice = true;
                    UpdateUI(ProcessState.UpdateFail);
                    finish = true;
                    enter_recover = false;
                    DLLManager.SuccessOver();
                    break;
                // The messages from here down change nothing; they only get the log line written
                // above.
                case MsgType.EnterDfuFail:
                    break;
                case MsgType.EnterDfuSuccess:
                    break;
                case MsgType.OptionBytes:
                    break;
                case MsgType.Erase:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Device-type callback. It copies the ANSI string behind the pointer into a managed
        /// string. Marshal.PtrToStringAnsi returns null for a zero pointer, and a null name makes
        /// the Split at the start of DFUTYPE or DFUTYPE_2 throw.
        /// </summary>
        private void DesFunc(IntPtr sptr)
        {
            string dfu = Marshal.PtrToStringAnsi(sptr);
            dfuDeviceName = dfu;
            // The name is stored first, because the waiting loops read dfuDeviceName as soon as
            // they see this flag.
            enterdfu = true;
        }

        /// <summary>
        /// Handles a connect message. It clears enterdfu and the stored IDs, shows Connecting,
        /// reads the IDs until the hardware value is positive, logs them, and shows Connected one
        /// second later from another thread. It runs on whatever thread delivered the message and
        /// does not return while that value stays at zero or below.
        /// </summary>
        private void ConnectVALREVIODevice()
        {
            enterdfu = false;
            // Lets a later disconnect message reset the screen.
            GlobalManagercs.needRefrushDevice = true;
            GlobalManagercs.ValrevioDeviceVIDT = new ValrevioDeviceVID();
            GlobalManagercs.DeviceIDST = new DeviceIDS();
            enter_recover = false;
            UpdateUI(ProcessState.Connecting);
            // Both ID structures are re-read back to back, with no pause, until hmdHardwareVId is
            // above zero. DeviceIDST is what the later screens and ButtonShow read.
            while (GlobalManagercs.ValrevioDeviceVIDT.hmdHardwareVId <= 0)
            {
                GlobalManagercs.ValrevioDeviceVIDT = DLLManager.get_Valrevio_DeviceVID();
                GlobalManagercs.DeviceIDST = DLLManager.get_Valrevio_DeviceTypeID();
            }
            log.writelog("valrevio update conncet devices type:" + GlobalManagercs.DeviceIDST.deviceTypeID);
            log.writelog("valrevio update conncet devices hard:" + GlobalManagercs.DeviceIDST.HardwareVId);
            log.writelog("valrevio update conncet devices soft main:" + GlobalManagercs.DeviceIDST.PrimarySoftwareVId);
            log.writelog("valrevio update conncet devices soft second:" + GlobalManagercs.DeviceIDST.SecondarySoftwareVId);
            // The one-second delay keeps the Connecting screen up before Connected replaces it.
            // UpdateUI moves the change onto the window's thread.
            new Thread(delegate ()
            {
                Thread.Sleep(1000);
                UpdateUI(ProcessState.Connected);
            }).Start();
        }

        /// <summary>
        /// Handles a disconnect message on the window's thread. It does nothing while
        /// needRefrushDevice is false, which SetUpdating arranges for the whole update, so a
        /// disconnect during an update leaves the update screen up.
        /// </summary>
        private void DisConnectVALREVIODevice()
        {
            if (InvokeRequired)
            {
                // Invoke on a disposed form throws, so a message that arrives after the form is
                // disposed is dropped.
                if (!IsDisposed)
                    Invoke(new Action(DisConnectVALREVIODevice));
                return;
            }
            if (GlobalManagercs.needRefrushDevice)
            {

                HideALL();
                // Fresh ID objects mean the next screens and ButtonShow see no earlier device.
                // SetWaitForDeviceUI is called directly, so this screen change is not logged the
                // way UpdateUI logs states.
                GlobalManagercs.DeviceIDST = new DeviceIDS();
                GlobalManagercs.ValrevioDeviceVIDT = new ValrevioDeviceVID();
                SetWaitForDeviceUI();
                init_usb.BackgroundImage = language.usb_dis_bmp;
            }
        }

        private void UpdateUI(ProcessState state)
        {
            // Worker threads and native callbacks call this too. Mono's Windows Forms is not safe
            // to change from them, so the change is made on the window's own thread, while there
            // is one.
            if (InvokeRequired)
            {
                if (!IsDisposed)
                    Invoke(new Action<ProcessState>(UpdateUI), state);
                return;
            }
            log.writelog("valrevio update process:" + state);
            // Every state starts with all controls hidden, so each Set* method only has to show
            // what its screen uses; a state with no case below leaves the window blank.
            HideALL();
            switch (state)
            {
                case ProcessState.HomePage:
                    SetHomePage();
                    break;
                case ProcessState.Init:
                    SetInitUI();
                    break;
                case ProcessState.WaitForDevice:
                    SetWaitForDeviceUI();
                    break;
                case ProcessState.Connecting:
                    SetConnecting();
                    break;
                case ProcessState.Connected:
                    SetConnected();
                    break;
                case ProcessState.Checking:
                    SetChecking();
                    break;
                case ProcessState.Checked:
                    SetChecked();
                    break;
                case ProcessState.Finish:
                    SetFinish();
                    break;
                case ProcessState.Updating:
                    SetUpdating();
                    break;
                case ProcessState.UpdateSuccess:
                    SetUpdateSuccess();
                    break;
                case ProcessState.UpdateFail:
                    SetUpdateFail();
                    break;
                case ProcessState.RecoverHomePage:
                    SetRecoverHomePage();
                    break;
                case ProcessState.RecoverSelect:
                    SetRecoverSelect();
                    break;
                case ProcessState.BaseStation:
                    SetBaseStation();
                    break;
                case ProcessState.Hmd:
                    SetHmd();
                    break;
                case ProcessState.Controller:
                    SetController();
                    break;
                case ProcessState.Recover:
                    SetRecover();
                    break;
                case ProcessState.RecoverToUpdate:
                    SetRecoverToUpdate();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides every control the screens use. A control added to the form must be listed here as
        /// well, or it stays visible on whichever screen comes next.
        /// </summary>
        private void HideALL()
        {
            home_btn.Visible = false;
            title.Visible = false;
            warn.Visible = false;
            init_agree_btn.Visible = false;
            init_usb.Visible = false;
            gif.Visible = false;
            check_button.Visible = false;
            update_finish.Visible = false;
            update_start.Visible = false;
            back_btn.Visible = false;
            now_version_label.Visible = false;
            new_version_label.Visible = false;
            version_notes_label.Visible = false;
            devices_message.Visible = false;
            exit_btn.Visible = false;
            recover_btn.Visible = false;
            recover_model.Visible = false;
            recover_sure_btn.Visible = false;
            basestation_btn.Visible = false;
            controller_btn.Visible = false;
            hmd_btn.Visible = false;
            basestation_guid.Visible = false;
            hmd_guid.Visible = false;
            controller_guid.Visible = false;
            detail.Visible = false;
        }

        /// <summary>
        /// First screen: a warning picture and a start button that reuses the init button images.
        /// </summary>
        private void SetHomePage()
        {
            warn.Visible = true;
            home_btn.Visible = true;
            warn.BackgroundImage = language.soft_warn_bmp;
            warn.BackgroundImageLayout = ImageLayout.Stretch;
            warn.Location = language.soft_warn_point;
            warn.Size = language.soft_warn_size;
            home_btn.BackgroundImage = language.init_btn_bmp;
            home_btn.BackgroundImageLayout = ImageLayout.Stretch;
            home_btn.Location = language.init_btn_point;
            home_btn.Size = language.init_btn_size;
        }

        /// <summary>
        /// recover_model is made visible only on this screen, so recovery can only be entered from
        /// here.
        /// </summary>
        private void SetInitUI()
        {
            title.Visible = true;
            init_agree_btn.Visible = true;
            warn.Visible = true;
            init_usb.Visible = true;
            warn.BackgroundImage = language.init_warn_bmp;
            warn.BackgroundImageLayout = ImageLayout.Stretch;
            warn.Location = language.init_warn_point;
            warn.Size = language.init_warn_size;
            title.BackgroundImage = language.init_title_bmp;
            title.BackgroundImageLayout = ImageLayout.Stretch;
            title.Location = language.init_title_point;
            title.Size = language.init_title_size;
            warn.BackgroundImage = language.init_warn_bmp;
            warn.BackgroundImageLayout = ImageLayout.Stretch;
            warn.Location = language.init_warn_point;
            warn.Size = language.init_warn_size;
            init_agree_btn.BackgroundImage = language.init_btn_bmp;
            init_agree_btn.BackgroundImageLayout = ImageLayout.Stretch;
            init_agree_btn.Location = language.init_btn_point;
            init_agree_btn.Size = language.init_btn_size;
            init_usb.BackgroundImage = language.usb_dis_bmp;
            init_usb.BackgroundImageLayout = ImageLayout.Stretch;
            init_usb.Location = language.usb_dis_point;
            init_usb.Size = language.usb_dis_size;
           
            recover_model.Text = language.recover_model;
            recover_model.Location = language.recover_model_point;
            recover_model.Visible = true;
        }

        /// <summary>
        /// Waiting screen with the not-connected animation and the disconnected USB picture.
        /// DisConnectVALREVIODevice, back_btn and update_finish (when enterdfu is clear) lead here.
        /// </summary>
        private void SetWaitForDeviceUI()
        {
            title.Visible = true;
            gif.Visible = true;
            warn.Visible = true;
            init_usb.Visible = true;
            title.BackgroundImage = language.plese_con_titile_bmp;
            title.BackgroundImageLayout = ImageLayout.Stretch;
            title.Location = language.plese_con_title_point;
            title.Size = language.plese_con_title_size;
            warn.BackgroundImage = language.update_warn_bmp;
            warn.BackgroundImageLayout = ImageLayout.Stretch;
            warn.Location = language.update_warn_point;
            warn.Size = language.update_warn_size;
            gif.Image = language.not_connected_bmp;
            gif.BackColor = Color.Transparent;
            gif.SizeMode = PictureBoxSizeMode.StretchImage;
            gif.Location = language.not_connected_point;
            gif.Size = language.not_connected_size;
            init_usb.BackgroundImage = language.usb_dis_bmp;
            init_usb.Location = language.usb_dis_point;
            init_usb.Size = language.usb_dis_size;
        }

        /// <summary>
        /// Shown by ConnectVALREVIODevice while it reads the IDs. The title and warning are those
        /// of the waiting screen; only the animation changes.
        /// </summary>
        private void SetConnecting()
        {
            title.Visible = true;
            warn.Visible = true;
            gif.Visible = true;
            init_usb.Visible = true;
            title.BackgroundImage = language.plese_con_titile_bmp;
            title.Location = language.plese_con_title_point;
            title.Size = language.plese_con_title_size;
            warn.BackgroundImage = language.update_warn_bmp;
            warn.Location = language.update_warn_point;
            warn.Size = language.update_warn_size;
            gif.Image = language.checking_bmp;
            gif.BackColor = Color.Transparent;
            gif.SizeMode = PictureBoxSizeMode.StretchImage;
            gif.Location = language.checking_point;
            gif.Size = language.checking_size;
        }

        /// <summary>
        /// Titles the screen by DeviceIDST.deviceTypeID and offers check_button; left and right
        /// hands share the controller title.
        /// </summary>
        private void SetConnected()
        {
            title.Visible = true;
            check_button.Visible = true;
            warn.Visible = true;
            init_usb.Visible = true;
            switch (GlobalManagercs.DeviceIDST.deviceTypeID)
            {
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                    title.BackgroundImage = language.hmd_con_title_bmp;
                    title.Location = language.hmd_con_title_point;
                    title.Size = language.hmd_con_title_size;
                    break;
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                    title.BackgroundImage = language.controller_con_title_bmp;
                    title.Location = language.controller_con_title_point;
                    title.Size = language.controller_con_title_size;
                    break;
                case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                    title.BackgroundImage = language.basestation_con_title_bmp;
                    title.Location = language.basestation_con_title_point;
                    title.Size = language.basestation_con_title_size;
                    break;
                default:
                    // An unrecognised type switches to the waiting screen through a nested
                    // UpdateUI. Its HideALL turns check_button off again before the lines below
                    // run.
                    UpdateUI(ProcessState.WaitForDevice);
                    break;
            }
            check_button.Image = language.checksoon_bmp;
            check_button.BackgroundImageLayout = ImageLayout.Stretch;
            check_button.Location = language.checksoon_point;
            check_button.Size = language.checksoon_size;
            init_usb.BackgroundImage = language.usb_con_bmp;
        }

        /// <summary>
        /// Shows the checking animation, then a worker thread moves to Checked after one second.
        /// The IDs were already read on connect, so this method does nothing else.
        /// </summary>
        private void SetChecking()
        {
            title.Visible = true;
            warn.Visible = true;
            gif.Visible = true;
            init_usb.Visible = true;
            title.BackgroundImage = language.check_title_bmp;
            title.Location = language.check_title_point;
            title.Size = language.check_title_size;
            gif.Image = language.checking_bmp;
            new Thread(delegate ()
            {
                Thread.Sleep(1000);
                UpdateUI(ProcessState.Checked);

            }).Start();
        }

        /// <summary>
        /// Result of the check. It compares the firmware version with the newest one for the device
        /// through ButtonShow. It then shows either the update offer (update_start, current and new
        /// version) or the up-to-date notice (update_finish, current version). An unknown device
        /// type returns after the title, warning, USB picture and detail link are set up, with no
        /// message and no buttons.
        /// </summary>
        private void SetChecked()
        {
            title.Visible = true;
            warn.Visible = true;
            init_usb.Visible = true;
            detail.Visible = true;
            detail.Text = language.detail;
            detail.Location = language.detail_point;
            // Version as a float: the primary part plus the secondary part in tenths. For example,
            // primary 2 and secondary 1 give 2.1, and secondary 12 gives 3.2.
            float version = GlobalManagercs.DeviceIDST.PrimarySoftwareVId + GlobalManagercs.DeviceIDST.SecondarySoftwareVId / 10.0f;
            // The comparison uses this raw value; the adjustments made further down change only
            // the displayed text.
            bool showUpdate = ButtonShow(version);
            switch (GlobalManagercs.DeviceIDST.deviceTypeID)
            {
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                    title.BackgroundImage = language.hmd_check_titile_bmp;
                    title.Location = language.hmd_check_title_point;
                    title.Size = language.hmd_check_title_size;
                    if (showUpdate)
                    {
                        devices_message.Text = language.hmdupdate;
                        devices_message.Location = language.hmdupdate_point;
                    }
                    else
                    {
                        devices_message.Text = language.hmdnotupdate;
                        devices_message.Location = language.hmdnotupdate_point;
                    }
                    break;
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                    title.BackgroundImage = language.controller_check_titile_bmp;
                    title.Location = language.controller_check_title_point;
                    title.Size = language.controller_check_title_size;
                    if (showUpdate)
                    {
                        devices_message.Text = language.controllerupdate;
                        devices_message.Location = language.controllerupdate_point;
                    }
                    else
                    {
                        devices_message.Text = language.controllernotupdate;
                        devices_message.Location = language.controllernotupdate_point;
                    }
                    break;
                case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                    title.BackgroundImage = language.basestation_check_titile_bmp;
                    title.Location = language.basestation_check_title_point;
                    title.Size = language.basestation_check_title_size;
                    if (showUpdate)
                    {
                        devices_message.Text = language.basestationupdate;
                        devices_message.Location = language.basestationupdate_point;
                    }
                    else
                    {
                        devices_message.Text = language.basestationnotupdate;
                        devices_message.Location = language.basestationnotupdate_point;
                    }
                    break;
                default:
                    return;
            }
            devices_message.Visible = true;
            update_finish.BackgroundImage = language.update_finish_btn_bmp;
            update_finish.Location = language.update_finish_btn_point;
            update_finish.Size = language.update_finish_btn_size;
            // Exactly one of the two buttons is visible: finish when no update is offered, start
            // when one is.
            update_finish.Visible = !showUpdate;
            update_start.BackgroundImage = language.update_start_btn_bmp;
            update_start.Location = language.update_start_btn_point;
            update_start.Size = language.update_start_btn_size;
            update_start.Visible = showUpdate;
            if (showUpdate)
            {
                now_version_label.Text = language.nowVersionLabelText;
                now_version_label.Location = language.nowVersionLabelText_point;
                new_version_label.Text = language.newVersionLabelText;
                new_version_label.Location = language.newVersionLabelText_point;
                version_notes_label.Text = language.newversionNotesText;
                version_notes_label.Location = language.newversionNotesText_point;
                detail.Text = language.detail;
                detail.Location = language.detail_point;
                // Displayed value for HardwareVId 2. For the headset and hands, anything above 1.0
                // gets 0.9 added, so 1.1 shows as 2.0 while 1.0 stays 1.0. The base station gets 1
                // added, so 1.2 shows as 2.2.
                if (GlobalManagercs.DeviceIDST.HardwareVId == 2)
                {
                    if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HMD || GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT || GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT)
                    {
                        if (version > 1.0)
                            version = version + 0.9f;
                        now_version_label.Text += version.ToString("#0.0");
                    }
                    else
                    {
                        version = version + 1;
                        now_version_label.Text += version.ToString("#0.0");
                    }
                }
                else
                {
                    // Other hardware shows the two integers joined by a dot, so primary 2 and
                    // secondary 12 read "2.12" here although the compared value was 3.2.
                    now_version_label.Text += GlobalManagercs.DeviceIDST.PrimarySoftwareVId + "." + GlobalManagercs.DeviceIDST.SecondarySoftwareVId;
                }
                // The offered version comes from the T2PRO_late_ values for every hardware value,
                // including HardwareVId 2, for which ButtonShow compared against the T2_late_
                // values.
                switch (GlobalManagercs.DeviceIDST.deviceTypeID)
                {
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                        new_version_label.Text += GlobalManagercs.T2PRO_late_hmd.ToString("#0.0");
                        break;
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                        new_version_label.Text += GlobalManagercs.T2PRO_late_controller.ToString("#0.0");
                        break;
                    case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                        new_version_label.Text += GlobalManagercs.T2PRO_late_basestation.ToString("#0.0");
                        break;
                    default:
                        break;
                }
                now_version_label.Visible = true;
                new_version_label.Visible = true;
                version_notes_label.Visible = true;
                detail.Visible = true;
            }
            else
            {
                now_version_label.Text = language.VersionLabelText;
                now_version_label.Location = language.VersionLabelText_point;
                version_notes_label.Text = language.versionNotesText;
                version_notes_label.Location = language.versionNotesText_point;
                if (GlobalManagercs.DeviceIDST.HardwareVId == 2)
                {
                    if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HMD || GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT || GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT)
                    {
                        if (version > 1.0)
                            version = version + 0.9f;
                        now_version_label.Text += version.ToString("#0.0");
                    }
                    else
                    {
                        version = version + 1;
                        now_version_label.Text += version.ToString("#0.0");
                    }
                }
                else
                {
                    // When no update is offered on other hardware, the displayed version is capped
                    // at 2.1 for the hands and 2.0 for every other type. A headset reporting 2.3,
                    // for example, shows 2.0.
                    if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT || GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT)
                    {
                        if (version > 2.1f)
                            version = 2.1f;
                    }
                    else
                    {
                        if (version > 2.0)
                            version = 2.0f;
                    }
                    now_version_label.Text += version.ToString("#0.0");
                }
                now_version_label.Visible = true;
                version_notes_label.Visible = true;
            }
        }

        /// <summary>
        /// Reached from update_finish_Click when enterdfu is set. back_btn carries the finishing
        /// animation and leads back to the waiting screen.
        /// </summary>
        private void SetFinish()
        {
            title.Visible = true;
            back_btn.Visible = true;
            title.BackgroundImage = language.updata_suc_title_bmp;
            title.Location = language.updata_suc_title_point;
            title.Size = language.updata_suc_title_size;
            back_btn.Image = language.finishing_bmp;
            back_btn.BackColor = Color.Transparent;
            back_btn.SizeMode = PictureBoxSizeMode.StretchImage;
            back_btn.Location = language.finishing_point;
            back_btn.Size = language.finishing_size;
        }

        /// <summary>
        /// Starts an update run. It shows the updating screen, tells the device side to enter
        /// update mode and search for such devices, resets the run state and starts SearchDFU to
        /// wait for DesFunc.
        /// </summary>
        private void SetUpdating()
        {
            title.Visible = true;
            warn.Visible = true;
            gif.Visible = true;
            init_usb.Visible = true;
            title.BackgroundImage = language.update_title_bmp;
            title.Location = language.update_title_point;
            title.Size = language.update_title_size;
            gif.Image = language.updating_bmp;
            warn.BackgroundImage = language.updating_warn_bmp;
            warn.Location = language.updating_warn_point;
            warn.Size = language.updating_warn_size;
            // While this is false, disconnect messages leave this screen alone; the end-of-run
            // paths set it back to true.
            GlobalManagercs.needRefrushDevice = false;
            // The guide click handlers run the same pair of searches before the recovery wait.
            DLLManager.EnterDFU();
            DLLManager.SearchGDDFU();
            DLLManager.SearchSTDFU();
            // Each run starts its own progress loop, with its own time.
            issecond = false;
            // finish must be cleared before SearchDFU starts, since its loop exits at once while
            // finish is still set from an earlier run.
            finish = false;
            updateUseTime = 0;
            searchDFU = new Thread(SearchDFU);
            searchDFU.Start();
        }

        /// <summary>
        /// Success screen. The version shown is the newest known one for the device type, taken
        /// from T2PRO_late_, not read back from the device. When DeviceIDST has no known type,
        /// recover_name picks the texts.
        /// </summary>
        private void SetUpdateSuccess()
        {
            title.Visible = true;
            warn.Visible = true;
            update_finish.Visible = true;
            detail.Visible = true;
            detail.Text = language.detail;
            detail.Location = language.detail_point;
            warn.BackgroundImage = language.updatefinish_warn_bmp;
            warn.Location = language.updatefinish_warn_point;
            warn.Size = language.updatefinish_warn_size;
            update_finish.BackgroundImage = language.update_finish_btn_bmp;
            update_finish.Location = language.update_finish_btn_point;
            update_finish.Size = language.update_finish_btn_size;
            switch (GlobalManagercs.DeviceIDST.deviceTypeID)
            {
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                    title.BackgroundImage = language.hmd_suc_title_bmp;
                    title.Location = language.hmd_suc_title_point;
                    title.Size = language.hmd_suc_title_size;
                    devices_message.Text = language.hmdupdatesuc;
                    devices_message.Location = language.hmdupdatesuc_point;
                    now_version_label.Text = language.VersionLabelText;
                    now_version_label.Text += GlobalManagercs.T2PRO_late_hmd.ToString("#0.0");
                    now_version_label.Location = language.VersionLabelText_point;
                    version_notes_label.Text = language.versionNotesText;
                    version_notes_label.Location = language.versionNotesText_point;
                    break;
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                    title.BackgroundImage = language.controller_suc_title_bmp;
                    title.Location = language.controller_suc_title_point;
                    title.Size = language.controller_suc_title_size;
                    devices_message.Text = language.controllerupdatesuc;
                    devices_message.Location = language.controllerupdatesuc_point;
                    now_version_label.Text = language.VersionLabelText;
                    now_version_label.Text += GlobalManagercs.T2PRO_late_controller.ToString("#0.0");
                    now_version_label.Location = language.VersionLabelText_point;
                    version_notes_label.Text = language.versionNotesText;
                    version_notes_label.Location = language.versionNotesText_point;
                    break;
                case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                    title.BackgroundImage = language.basestation_suc_title_bmp;
                    title.Location = language.basestation_suc_title_point;
                    title.Size = language.basestation_suc_title_size;
                    devices_message.Text = language.basestationupdatesuc;
                    devices_message.Location = language.basestationupdatesuc_point;
                    now_version_label.Text = language.VersionLabelText;
                    now_version_label.Text += GlobalManagercs.T2PRO_late_basestation.ToString("#0.0");
                    now_version_label.Location = language.VersionLabelText_point;
                    version_notes_label.Text = language.versionNotesText;
                    version_notes_label.Location = language.versionNotesText_point;
                    break;
                default:
                    // These are the values set by the three recovery buttons: "ST_4_3.0" from the
                    // base station button, "ST_1_3.0" from the headset button and "ST_2_3.0" from
                    // the controller button.
                    if (recover_name == "ST_4_3.0")
                    {
                        title.BackgroundImage = language.basestation_suc_title_bmp;
                        title.Location = language.basestation_suc_title_point;
                        title.Size = language.basestation_suc_title_size;
                        devices_message.Text = language.basestationupdatesuc;
                        devices_message.Location = language.basestationupdatesuc_point;
                        now_version_label.Text = language.VersionLabelText;
                        now_version_label.Text += GlobalManagercs.T2PRO_late_basestation.ToString("#0.0");
                        now_version_label.Location = language.VersionLabelText_point;
                        version_notes_label.Text = language.versionNotesText;
                        version_notes_label.Location = language.versionNotesText_point;
                    }
                    else if (recover_name == "ST_1_3.0")
                    {
                        title.BackgroundImage = language.hmd_suc_title_bmp;
                        title.Location = language.hmd_suc_title_point;
                        title.Size = language.hmd_suc_title_size;
                        devices_message.Text = language.hmdupdatesuc;
                        devices_message.Location = language.hmdupdatesuc_point;
                        now_version_label.Text = language.VersionLabelText;
                        now_version_label.Text += GlobalManagercs.T2PRO_late_hmd.ToString("#0.0");
                        now_version_label.Location = language.VersionLabelText_point;
                        version_notes_label.Text = language.versionNotesText;
                        version_notes_label.Location = language.versionNotesText_point;
                    }
                    else if (recover_name == "ST_2_3.0")
                    {
                        title.BackgroundImage = language.controller_suc_title_bmp;
                        title.Location = language.controller_suc_title_point;
                        title.Size = language.controller_suc_title_size;
                        devices_message.Text = language.controllerupdatesuc;
                        devices_message.Location = language.controllerupdatesuc_point;
                        now_version_label.Text = language.VersionLabelText;
                        now_version_label.Location = language.VersionLabelText_point;
                        now_version_label.Text += GlobalManagercs.T2PRO_late_controller.ToString("#0.0");
                        version_notes_label.Text = language.versionNotesText;
                        version_notes_label.Location = language.versionNotesText_point;
                    }
                    else
                    {
                        // For any other recover_name the title stays hidden.
                        title.Visible = false;
                        devices_message.Visible = false;
                    }
                    break;
            }
            devices_message.Visible = true;
            now_version_label.Visible = true;
            version_notes_label.Visible = true;
        }

        /// <summary>
        /// Failure screen. With HardwareVId 2, or when no update-mode device was reported since the
        /// last connect, it offers exit_btn and the fail2 texts. Otherwise it offers recover_btn
        /// and the first set of failure texts. Both buttons lead back to Init.
        /// </summary>
        private void SetUpdateFail()
        {
            // For example, other hardware whose update-mode name did arrive through DesFunc takes
            // the recover branch, while the same hardware failing before that takes the exit
            // branch.
            if (GlobalManagercs.DeviceIDST.HardwareVId == 2 || ( !enterdfu))
            {
                title.Visible = true;
                warn.Visible = true;
                exit_btn.Visible = true;
                warn.BackgroundImage = language.update_warn_bmp;
                warn.Location = language.update_warn_point;
                warn.Size = language.update_warn_size;
                exit_btn.BackgroundImage = language.exit_btn_bmp;
                exit_btn.BackgroundImageLayout = ImageLayout.Stretch;
                exit_btn.Location = language.exit_btn_point;
                exit_btn.Size = language.exit_btn_size;
                switch (GlobalManagercs.DeviceIDST.deviceTypeID)
                {
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                        title.BackgroundImage = language.hmd_fail_title_bmp;
                        title.Location = language.hmd_fail_title_point;
                        title.Size = language.hmd_fail_title_size;
                        devices_message.Text = language.hmdupdatefail2;
                        devices_message.Location = language.hmdupdatefail2_point;
                        break;
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                        title.BackgroundImage = language.controller_fail_title_bmp;
                        title.Location = language.controller_fail_title_point;
                        title.Size = language.controller_fail_title_size;
                        devices_message.Text = language.controllerupdatefail2;
                        devices_message.Location = language.controllerupdatefail2_point;
                        break;
                    case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                        title.BackgroundImage = language.basestation_fail_title_bmp;
                        title.Location = language.basestation_fail_title_point;
                        title.Size = language.basestation_fail_title_size;
                        devices_message.Text = language.basestationupdatefail2;
                        devices_message.Location = language.basestationupdatefail2_point;
                        break;
                    // With no known device type, the texts come from recover_name. For "ST_4_3.0"
                    // the version labels are filled but stay hidden, since only devices_message is
                    // made visible below.
                    default:
                        if (recover_name == "ST_4_3.0")
                        {
                            title.BackgroundImage = language.basestation_fail_title_bmp;
                            title.Location = language.basestation_fail_title_point;
                            title.Size = language.basestation_fail_title_size;
                            devices_message.Text = language.basestationupdatefail2;
                            devices_message.Location = language.basestationupdatefail2_point;
                            now_version_label.Text = language.VersionLabelText;
                            now_version_label.Text += GlobalManagercs.T2PRO_late_basestation.ToString("#0.0");
                            now_version_label.Location = language.VersionLabelText_point;
                            version_notes_label.Text = language.versionNotesText;
                            version_notes_label.Location = language.versionNotesText_point;
                        }
                        else if (recover_name == "ST_1_3.0")
                        {
                            title.BackgroundImage = language.hmd_fail_title_bmp;
                            title.Location = language.hmd_fail_title_point;
                            title.Size = language.hmd_fail_title_size;
                            devices_message.Text = language.hmdupdatefail2;
                            devices_message.Location = language.hmdupdatefail2_point;
                        }
                        else if (recover_name == "ST_2_3.0")
                        {
                            title.BackgroundImage = language.controller_fail_title_bmp;
                            title.Location = language.controller_fail_title_point;
                            title.Size = language.controller_fail_title_size;
                            devices_message.Text = language.controllerupdatefail2;
                            devices_message.Location = language.controllerupdatefail2_point;
                        }
                        break;
                }
                devices_message.Visible = true;
            }
            else
            {
                title.Visible = true;
                warn.Visible = true;
                recover_btn.Visible = true;
                recover_btn.BackgroundImage = language.recover_btn_bmp;
                recover_btn.BackgroundImageLayout = ImageLayout.Stretch;
                recover_btn.Location = language.recover_btn_point;
                recover_btn.Size = language.recover_btn_size;
                warn.BackgroundImage = language.update_warn_bmp;
                warn.Location = language.update_warn_point;
                warn.Size = language.update_warn_size;
                switch (GlobalManagercs.DeviceIDST.deviceTypeID)
                {
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                        title.BackgroundImage = language.hmd_fail_title_bmp;
                        title.Location = language.hmd_fail_title_point;
                        title.Size = language.hmd_fail_title_size;
                        devices_message.Text = language.hmdupdatefail;
                        devices_message.Location = language.hmdupdatefail_point;
                        break;
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                    case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                        title.BackgroundImage = language.controller_fail_title_bmp;
                        title.Location = language.controller_fail_title_point;
                        title.Size = language.controller_fail_title_size;
                        devices_message.Text = language.controllerupdatefail;
                        devices_message.Location = language.controllerupdatefail_point;
                        break;
                    case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                        title.BackgroundImage = language.basestation_fail_title_bmp;
                        title.Location = language.basestation_fail_title_point;
                        title.Size = language.basestation_fail_title_size;
                        devices_message.Text = language.basestationupdatefail;
                        devices_message.Location = language.basestationupdatefail_point;
                        break;
                    default:
                        if (recover_name == "ST_4_3.0")
                        {
                            title.BackgroundImage = language.basestation_fail_title_bmp;
                            title.Location = language.basestation_fail_title_point;
                            title.Size = language.basestation_fail_title_size;
                            devices_message.Text = language.basestationupdatefail;
                            devices_message.Location = language.basestationupdatefail_point;
                        }
                        else if (recover_name == "ST_1_3.0")
                        {
                            title.BackgroundImage = language.hmd_fail_title_bmp;
                            title.Location = language.hmd_fail_title_point;
                            title.Size = language.hmd_fail_title_size;
                            devices_message.Text = language.hmdupdatefail;
                            devices_message.Location = language.hmdupdatefail_point;
                        }
                        else if (recover_name == "ST_2_3.0")
                        {
                            title.BackgroundImage = language.controller_fail_title_bmp;
                            title.Location = language.controller_fail_title_point;
                            title.Size = language.controller_fail_title_size;
                            devices_message.Text = language.controllerupdatefail;
                            devices_message.Location = language.controllerupdatefail_point;
                        }
                        else
                        {
                            title.Visible = false;
                            devices_message.Visible = false;
                        }

                        break;
                }
                devices_message.Visible = true;
            }

        }

        /// <summary>
        /// Recovery confirmation screen; its sure button sets enter_recover and moves to the device
        /// selection.
        /// </summary>
        private void SetRecoverHomePage()
        {
            title.Visible = true;
            warn.Visible = true;
            recover_sure_btn.Visible = true;
            title.BackgroundImage = language.recover_title_bmp;
            title.Location = language.recover_title_point;
            title.Size = language.recover_title_size;
            warn.BackgroundImage = language.recover_warn_bmp;
            warn.Location = language.recover_warn_point;
            warn.Size = language.recover_warn_size;
            recover_sure_btn.BackgroundImage = language.sure_btn_bmp;
            recover_sure_btn.BackgroundImageLayout = ImageLayout.Stretch;
            recover_sure_btn.Location = language.sure_btn_point;
            recover_sure_btn.Size = language.sure_btn_size;
        }

        /// <summary>
        /// Three device buttons; each sets recover_name and shows its guide picture.
        /// </summary>
        private void SetRecoverSelect()
        {
            title.Visible = true;
            basestation_btn.Visible = true;
            hmd_btn.Visible = true;
            controller_btn.Visible = true;
            title.BackgroundImage = language.recover_select_title_bmp;
            title.Location = language.recover_select_title_point;
            title.Size = language.recover_select_title_size;
            basestation_btn.BackgroundImage = language.basestation_btn_bmp;
            basestation_btn.BackgroundImageLayout = ImageLayout.Stretch;
            basestation_btn.Location = language.basestation_btn_point;
            basestation_btn.Size = language.basestation_btn_size;
            controller_btn.BackgroundImage = language.controller_btn_bmp;
            controller_btn.BackgroundImageLayout = ImageLayout.Stretch;
            controller_btn.Location = language.controller_btn_point;
            controller_btn.Size = language.controller_btn_size;
            hmd_btn.BackgroundImage = language.hmd_btn_bmp;
            hmd_btn.BackgroundImageLayout = ImageLayout.Stretch;
            hmd_btn.Location = language.hmd_btn_point;
            hmd_btn.Size = language.hmd_btn_size;
        }

        /// <summary>
        /// Guide picture for the base station; clicking it starts the searches and the recovery
        /// wait. SetHmd and SetController do the same for their kinds.
        /// </summary>
        private void SetBaseStation()
        {
            basestation_guid.Visible = true;
            basestation_guid.Image = language.recover_basestation_guid_bmp;
            basestation_guid.SizeMode = PictureBoxSizeMode.StretchImage;
            basestation_guid.Location = language.recover_basestation_guid_point;
            basestation_guid.Size = language.recover_basestation_guid_size;
        }

        private void SetHmd()
        {
            hmd_guid.Visible = true;
            hmd_guid.Image = language.recover_hmd_guid_bmp;
            hmd_guid.SizeMode = PictureBoxSizeMode.StretchImage;
            hmd_guid.Location = language.recover_hmd_guid_point;
            hmd_guid.Size = language.recover_hmd_guid_size;
        }

        private void SetController()
        {
            controller_guid.Visible = true;
            controller_guid.Image = language.recover_controller_guid_bmp;
            controller_guid.SizeMode = PictureBoxSizeMode.StretchImage;
            controller_guid.Location = language.recover_controller_guid_point;
            controller_guid.Size = language.recover_controller_guid_size;
        }

        /// <summary>
        /// Recovery wait. A worker thread checks enterdfu once a second for up to 5000 ms, which is
        /// five checks. When the device is seen it switches screens and flashes through DFUTYPE_2.
        /// Otherwise it shows the failure screen, unless the window was closed.
        /// </summary>
        private void SetRecover()
        {
            title.Visible = true;
            gif.Visible = true;
            title.BackgroundImage = language.recovering_title_bmp;
            title.Location = language.recovering_title_point;
            title.Size = language.recovering_title_size;
            gif.Image = language.recovering_bmp;
            gif.BackColor = Color.Transparent;
            gif.Location = language.recovering_point;
            gif.Size = language.recovering_size;
            // Same reset as in SetUpdating, so the wait below and any progress loop that DFUTYPE_2
            // starts begin a fresh run.
            issecond = false;
            finish = false;
            updateUseTime = 0;
            new Thread(delegate ()
            {
                float recover_usetime = 0;
                bool init_sucess = false;
                while (recover_usetime < 5000 && !finish)
                {
                    Thread.Sleep(1000);
                    recover_usetime += 1000;
                    // enterdfu is checked after each sleep, so the first check comes one second
                    // after the click.
                    if (enterdfu)
                    {
                        init_sucess = true;
                        // The screen changes first; DFUTYPE_2 then runs on this worker thread, not
                        // on the window's thread.
                        UpdateUI(ProcessState.RecoverToUpdate);
                        // If dfuDeviceName has no '_', DFUTYPE_2 uses recover_name instead, for
                        // example "ST_1_3.0" after the headset button.
                        DFUTYPE_2(new string[] { dfuDeviceName });
                        break;
                    }
                }
                // None of the checks saw a device in update mode, and the window is still open.
                if (!init_sucess && !finish)
                {
                    UpdateUI(ProcessState.UpdateFail);
                }
            }).Start();


        }

        /// <summary>
        /// Shown by the recovery thread once the device is found, while DFUTYPE_2 flashes.
        /// </summary>
        private void SetRecoverToUpdate()
        {
            title.Visible = true;
            gif.Visible = true;
            title.BackgroundImage = language.recovertoupdate_title_bmp;
            title.Location = language.recovertoupdate_title_point;
            title.Size = language.recovertoupdate_title_size;
            gif.Image = language.recovertoupdating_bmp;
            gif.BackColor = Color.Transparent;
            gif.Location = language.recovertoupdating_point;
            gif.Size = language.recovertoupdating_size;
        }

        #region 按钮1 回到初始化界面
        /// <summary>
        /// Start button. It shows Init first, then registers both callbacks and asks for a device
        /// search; the connect messages that follow arrive in MsgFunc.
        /// </summary>
        private void home_btn_Click(object sender, EventArgs e)
        {
            UpdateUI(ProcessState.Init);
            try
            {
                // New delegates go into the fields before registration, replacing those from any
                // earlier click.
                dtCallBack = new DLLManager.DeviceTypeCallBack(DesFunc);
                mtCallBack = new DLLManager.MsgTypeCallBack(MsgFunc);
                DLLManager.RegisterMsgFuncCallBack(mtCallBack);
                DLLManager.RegisterDeviceTypeCallBack(dtCallBack);
                DLLManager.search_Valrevio_Device();
            }
            catch (Exception ex)
            {
                // No connect messages can follow a failed registration or search, so the home
                // page comes back and Start can be tried again.
                log.writelog("regist callback fail with error:" + ex.Message);
                UpdateUI(ProcessState.HomePage);
            }


        }

        /// <summary>
        /// Each MouseDown handler here sets only the pressed image. The Set* method that next shows
        /// the button sets its normal image again.
        /// </summary>
        private void home_btn_MouseDown(object sender, MouseEventArgs e)
        {
            home_btn.BackgroundImage = language.init_btn_down_bmp;
        }
        #endregion

        #region 按钮2 进入设置包管理界面
        private void init_agree_button_Click(object sender, EventArgs e)
        {
            UpdateUI(ProcessState.WaitForDevice);
        }

        private void init_agree_btn_MouseDown(object sender, MouseEventArgs e)
        {
            init_agree_btn.BackgroundImage = language.init_btn_down_bmp;
        }
        #endregion

        #region 3 开始检查设备信息
        /// <summary>
        /// Starts the one-second check screen.
        /// </summary>
        private void check_button_Click(object sender, EventArgs e)
        {
            HideALL();
            UpdateUI(ProcessState.Checking);
        }
        #endregion

        #region 4 更新已连接设备
        private void update_finish_MouseDown(object sender, MouseEventArgs e)
        {
            update_finish.BackgroundImage = language.update_finish_btn_down_bmp;
        }

        private void update_start_MouseDown(object sender, MouseEventArgs e)
        {
            update_start.BackgroundImage = language.update_start_btn_down_bmp;
        }

        /// <summary>
        /// Used on both the up-to-date screen and the success screen, and enterdfu tells them
        /// apart. After a flash it is set, so Finish follows. After a check with no update it was
        /// cleared on connect, so the waiting screen follows.
        /// </summary>
        private void update_finish_Click(object sender, EventArgs e)//无需更新时进入完成界面
        {
            HideALL();

            if (enterdfu)
            {
                UpdateUI(ProcessState.Finish);
            }
            else
            {

                UpdateUI(ProcessState.WaitForDevice);
            }



        }

        /// <summary>
        /// Starts the update run through SetUpdating.
        /// </summary>
        private void update_start_Click(object sender, EventArgs e)//点击更新后进入更新界面
        {
            HideALL();
            UpdateUI(ProcessState.Updating);
        }
        #endregion

        #region 5 完成界面

        #region 5-1 返回
        /// <summary>
        /// Returns to the waiting screen for the next device. The stored IDs stay until the next
        /// connect or disconnect message replaces them.
        /// </summary>
        private void back_btn_Click(object sender, EventArgs e)
        {
            HideALL();
            UpdateUI(ProcessState.WaitForDevice);
        }
        #endregion

        #region 5-2 退出
        /// <summary>
        /// exit_btn and recover_btn both return to Init, the screen that also shows the recovery
        /// link.
        /// </summary>
        private void exit_btn_Click(object sender, EventArgs e)
        {
            UpdateUI(ProcessState.Init);
        }

        private void recover_btn_Click(object sender, EventArgs e)
        {
            UpdateUI(ProcessState.Init);
        }

        private void exit_btn_MouseDown(object sender, MouseEventArgs e)
        {
            exit_btn.BackgroundImage = language.exit_btn_down_bmp;
        }

        private void recover_btn_MouseDown(object sender, MouseEventArgs e)
        {
            recover_btn.BackgroundImage = language.recover_btn_down_bmp;
        }
        #endregion

        #region 6 恢复界面
        private void recover_model_Click(object sender, EventArgs e)
        {
            UpdateUI(ProcessState.RecoverHomePage);
        }

        /// <summary>
        /// enter_recover is raised here and lowered by the connect, end-of-run and timeout paths.
        /// </summary>
        private void recover_sure_btn_Click(object sender, EventArgs e)
        {
            enter_recover = true;
            UpdateUI(ProcessState.RecoverSelect);
        }

        private void recover_sure_btn_MouseDown(object sender, MouseEventArgs e)
        {
            recover_sure_btn.BackgroundImage = language.sure_btn_down_bmp;
        }
        #endregion

        #region 7 基站更新
        /// <summary>
        /// DFUTYPE_2 splits this name on '_' into "ST", "4" and "3.0". The first part selects the
        /// ST upgrade call and "4" selects the T2PRO_ST_BASE file.
        /// </summary>
        private void basestation_btn_Click(object sender, EventArgs e)
        {
            recover_name = "ST_4_3.0";
            UpdateUI(ProcessState.BaseStation);
        }

        /// <summary>
        /// Splits into "ST" and "2", which selects T2PRO_ST_HAND.
        /// </summary>
        private void controller_btn_Click(object sender, EventArgs e)
        {
            recover_name = "ST_2_3.0";
            UpdateUI(ProcessState.Controller);
        }

        /// <summary>
        /// Splits into "ST" and "1", which selects T2PRO_ST_HEAD.
        /// </summary>
        private void hmd_btn_Click(object sender, EventArgs e)
        {
            recover_name = "ST_1_3.0";
            UpdateUI(ProcessState.Hmd);
        }

        /// <summary>
        /// Starts both device searches, then SetRecover's wait. The three guide handlers differ
        /// only in which picture was clicked; the selection button has already set recover_name.
        /// </summary>
        private void basestation_guid_Click(object sender, EventArgs e)
        {
            if (!isclick_Guid)
            {
                isclick_Guid = true;
                DLLManager.SearchGDDFU();
                DLLManager.SearchSTDFU();
            }
            UpdateUI(ProcessState.Recover);
            isclick_Guid = false;
        }

        private void controller_guid_Click(object sender, EventArgs e)
        {
            if (!isclick_Guid)
            {
                isclick_Guid = true;
                DLLManager.SearchGDDFU();
                DLLManager.SearchSTDFU();
            }
            UpdateUI(ProcessState.Recover);
            isclick_Guid = false;
        }

        private void hmd_guid_Click(object sender, EventArgs e)
        {
            if (!isclick_Guid)
            {
                isclick_Guid = true;
                DLLManager.SearchGDDFU();
                DLLManager.SearchSTDFU();
            }
            UpdateUI(ProcessState.Recover);
            isclick_Guid = false;
        }
        #endregion
        #region 7 检测界面
        /// <summary>
        /// Opens the address through Process.Start, which hands it to the system's default handler.
        /// </summary>
        private void detail_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://forum.example/discussion/551/firmware-sdk-update");
        }
        #endregion
        #endregion

        /// <summary>
        /// Tells the native side to finish, and sets finish, which the waiting and progress loops
        /// check so they stop without flashing.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            DLLManager.SuccessOver();
            finish = true;
        }
        #endregion

        #region 功能方法 
        /// <summary>
        /// Win32 call that declares the process DPI aware, so Windows does not bitmap-stretch the
        /// window on high-DPI screens. Form1_Load calls it first.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool SetProcessDPIAware();

        /// <summary>
        /// Decides whether to offer an update. It returns true when version is strictly below the
        /// newest value for the device type: the T2_late_ value for HardwareVId 2, the T2PRO_late_
        /// value otherwise. Left and right hands share the controller value. An unknown type, or a
        /// version equal to or above the newest, gives false. For example, 1.5 against a newest of
        /// 1.6 gives true, and 1.6 against 1.6 gives false.
        /// </summary>
        public bool ButtonShow(float version)
        {
            if (GlobalManagercs.DeviceIDST.HardwareVId == 2)
            {
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_BASE_TYPE)
                {
                    if (version < GlobalManagercs.T2_late_basestation)
                    {
                        return true;
                    }
                }
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HMD)
                {
                    if (version < GlobalManagercs.T2_late_hmd)
                    {
                        return true;
                    }
                }
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT)
                {
                    if (version < GlobalManagercs.T2_late_controller)
                    {
                        return true;
                    }
                }
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT)
                {
                    if (version < GlobalManagercs.T2_late_controller)
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_BASE_TYPE)
                {
                    if (version < GlobalManagercs.T2PRO_late_basestation)
                    {
                        return true;
                    }
                }
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HMD)
                {
                    if (version < GlobalManagercs.T2PRO_late_hmd)
                    {
                        return true;
                    }
                }
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT)
                {
                    if (version < GlobalManagercs.T2PRO_late_controller)
                    {
                        return true;
                    }
                }
                if (GlobalManagercs.DeviceIDST.deviceTypeID == (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT)
                {
                    if (version < GlobalManagercs.T2PRO_late_controller)
                    {
                        return true;
                    }
                }
            }

            return false;

        }


        /// <summary>
        /// Flashes from the normal update path, on the SearchDFU thread or, for retries, the
        /// progress loop thread. With no '_' in the name, the file is chosen from DeviceIDST (T2_
        /// files for HardwareVId 2, T2PRO_ST_ otherwise) and the ST call is used. With '_', a first
        /// part of "GD" selects the GD call and T2PRO_GD_ files, anything else the ST call and
        /// T2PRO_ST_ files, and the second part picks the file. The first call of a run starts
        /// UpdateProgress.
        /// </summary>
        public void DFUTYPE(params object[] args)//使用hid模式
        {
            // A new builder per call holds the full firmware path for the upgrade call; it gets at
            // most one Append, since the cases are mutually exclusive.
            StringBuilder file = new StringBuilder();
            // args[0] must be a string; a null name makes the Split below throw outside any try.
            string dfuname1 = (string)args[0];
            log.writelog("find hid->dfu device:" + dfuname1);
            string[] type;
            type = dfuname1.Split('_');
            // Saved before any branch, so UpdateProgress retries with the same name.
            dfuname = dfuname1;
            if (type.Length <= 1)
            {
                // With no name part and no known type there is no file to choose, so the method
                // returns without flashing or starting a progress loop.
                if (GlobalManagercs.DeviceIDST.deviceTypeID == 0)
                {
                    log.writelog("hid->dfu impossible!");
                    issecond = true;
                    return;
                }
                // Left and right hands use the same T2_HAND file, and each case builds the path as
                // firmwareFilePath followed by the file name.
                if (GlobalManagercs.DeviceIDST.HardwareVId == 2)
                {
                    switch (GlobalManagercs.DeviceIDST.deviceTypeID)
                    {
                        case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2_HEAD);
                            log.writelog("ST T2 hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            // issecond is false only on the first call, so the timed retries from
                            // UpdateProgress never start a second loop.
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2_HAND);
                            log.writelog("ST T2 hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2_HAND);
                            log.writelog("ST T2 hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2_BASE);
                            log.writelog("ST T2 hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (GlobalManagercs.DeviceIDST.deviceTypeID)
                    {
                        case (int)ValrevioDeviceTypeID.ID_DEVICE_HMD:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HEAD);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_LEFT:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        case (int)ValrevioDeviceTypeID.ID_DEVICE_HAND_RIGHT:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        case (int)ValrevioDeviceTypeID.ID_BASE_TYPE:
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_BASE);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                            break;
                        default:
                            break;
                    }
                }


            }
            else
            {
                // Exceptions from the upgrade calls or thread starts in this branch are logged,
                // and the method still raises issecond at the end.
                try
                {
                    if (type[0] == "GD")
                    {
                        System.Console.WriteLine(type[0]);
                        // Second part: "1" selects the headset file, "2" and "3" the hand file,
                        // "4" the base file. For example, "GD_3" gives the GD call with
                        // T2PRO_GD_HAND. Any other value flashes nothing and starts no progress
                        // loop.
                        if (type[1] == "1")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_HEAD);
                            log.writelog("GD T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                      
                        }
                        if (type[1] == "2")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_HAND);
                            log.writelog("GD T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                        }
                        if (type[1] == "3")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_HAND);
                            log.writelog("GD T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                           
                        }
                        if (type[1] == "4")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_BASE);
                            log.writelog("GD T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                          
                        }
                    }
                    else
                    {
                        System.Console.WriteLine(type[0]);
                        if (type[1] == "1")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HEAD);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                        }
                        if (type[1] == "2")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                        }
                        if (type[1] == "3")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                        }
                        if (type[1] == "4")
                        {
                            file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_BASE);
                            log.writelog("ST T2PRO hid->dfu update file:" + file);
                            DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                            if (!issecond)
                            {
                                updateProgress = new Thread(new ThreadStart(UpdateProgress));
                                updateProgress.Start();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.writelog("验证设备出现问题！请重新尝试:" + ex.Message);
                }

            }

            // Raised on every path that reaches here, including those that flashed nothing.
            issecond = true;
        }

        /// <summary>
        /// Watches the flash started by DFUTYPE: every 1500 ms it logs progress and adds 1500 to
        /// updateUseTime. 60000 is 40 ticks, so retries fall exactly on 60000, 120000 and so on up
        /// to 540000, nine calls to DFUTYPE with the saved dfuname. At 600000 the run fails with
        /// the same steps MsgFunc takes for UpgradeFail.
        /// </summary>
        private void UpdateProgress()
        {
            // finish is tested only before each sleep, so a run ended during a sleep still
            // completes that tick.
            while (!finish)
            {
                Thread.Sleep(1500);
                log.writelog("hid->dfu process:" + progress);
                updateUseTime += 1500;
                if (updateUseTime < 600000)
                {
                    if (updateUseTime % 60000 == 0)
                    {
                        log.writelog("hid->dfu forced update" + updateUseTime / 60000);
                        // The retry runs on this thread and issecond is already set, so it starts
                        // no second loop; this loop does not tick again until the call returns.
                        DFUTYPE(dfuname);
                    }
                }
                else
                {
                    GlobalManagercs.needRefrushDevice = true;
                    finish = true;
                    enter_recover = false;
                    DLLManager.SuccessOver();
                    UpdateUI(ProcessState.UpdateFail);
                    log.writelog("hid->dfu forced update fail");
                    return;
                }
            }

        }

        /// <summary>
        /// Flashes from the recovery path. Unlike DFUTYPE, it replaces a name without '_' by
        /// recover_name, always takes its files from the T2PRO_ set, and starts UpdateProgress_2 on
        /// the first call. For example, "GD_4" selects the GD call with T2PRO_GD_BASE, and
        /// "ST_2_3.0" the ST call with T2PRO_ST_HAND.
        /// </summary>
        public void DFUTYPE_2(params object[] args)//使用dfu模式
        {
            StringBuilder file = new StringBuilder();
            string dfuname1 = (string)args[0];
            string[] type;
            dfuname = dfuname1;
            type = dfuname1.Split('_');
            log.writelog("find dfu device:" + dfuname1);
            if (type.Length <= 1)
            {
                // dfuname is replaced as well, so the retries of UpdateProgress_2 also use
                // recover_name. If recover_name has no '_' either, reading type[1] below throws
                // IndexOutOfRangeException inside the try, which is logged.
                dfuname = recover_name;
                type = dfuname.Split('_');
            } 
            try
            {
                if (type[0] == "GD")
                {
                    if (type[1] == "1")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_HEAD);
                        log.writelog("GD T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                    if (type[1] == "2")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_HAND);
                        log.writelog("GD T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                    if (type[1] == "3")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_HAND);
                        log.writelog("GD T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                    if (type[1] == "4")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_GD_BASE);
                        log.writelog("GD T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioGDHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                }
                else
                {
                    System.Console.WriteLine(type[0]);
                    System.Console.WriteLine(dfuname1);
                    if (type[1] == "1")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HEAD);
                        log.writelog("ST T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                    if (type[1] == "2")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND);
                        log.writelog("ST T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                    if (type[1] == "3")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_HAND);
                        log.writelog("ST T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                    if (type[1] == "4")
                    {
                        file.Append(GlobalManagercs.firmwareFilePath + GlobalManagercs.T2PRO_ST_BASE);
                        log.writelog("ST T2PRO dfu update file:" + file);
                        DLLManager.UpgradeValrevioSTHardware(file, ref progress);
                        if (!issecond)
                        {
                            updateProgress = new Thread(new ThreadStart(UpdateProgress_2));
                            updateProgress.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.writelog("验证设备出现问题！请重新尝试:" + ex.Message);
            }
            // Raised even when nothing matched, so no later call in the run starts a loop.
            issecond = true;
        }

        /// <summary>
        /// Same timing as UpdateProgress: a tick every 1500 ms, a retry through DFUTYPE_2 every
        /// minute, and failure at ten minutes. It shares updateUseTime with UpdateProgress.
        /// </summary>
        private void UpdateProgress_2()
        {
            while (!finish)
            {
                Thread.Sleep(1500);
                // Unlike UpdateProgress, this loop does not log progress.
                updateUseTime += 1500;
                if (updateUseTime < 600000)
                {
                    if (updateUseTime % 60000 == 0)
                    {
                        log.writelog("dfu forced update" + updateUseTime / 60000);
                        // dfuname may already be recover_name here, so a retry splits that name
                        // again and picks the same file.
                        DFUTYPE_2(dfuname);
                    }
                }
                else
                {
                    GlobalManagercs.needRefrushDevice = true;
                    finish = true;
                    enter_recover = false;
                    DLLManager.SuccessOver();
                    UpdateUI(ProcessState.UpdateFail);
                    log.writelog("dfu forced update fail");
                    return;
                }
            }
        }

        /// <summary>
        /// Waits for the update-mode callback after EnterDFU, checking every 500 ms. It gives up
        /// after 50000 ms, which is 100 checks, shows the failure screen and tells the native side
        /// to finish. It stops with nothing done when the window closes.
        /// </summary>
        private void SearchDFU()
        {
            // Milliseconds waited; at 500 ms per check, 50000 is 100 checks.
            int searchDFU_usetime = 0;
            // If enterdfu is already true when the thread starts, the body never runs and DFUTYPE
            // is not called.
            while (!enterdfu && !finish)
            {
                Thread.Sleep(500);
                searchDFU_usetime += 500;
                if (searchDFU_usetime >= 50000)
                {
                    // The failure screen is shown before SuccessOver. finish is not raised here,
                    // and no progress loop is running yet, since only DFUTYPE starts one.
                    UpdateUI(ProcessState.UpdateFail);
                    DLLManager.SuccessOver();
                    break;
                }
                // This check after the sleep is what starts the flash; if only the while condition
                // saw the flag, the loop would end without calling DFUTYPE.
                if (enterdfu)
                {
                    DFUTYPE(dfuDeviceName);
                    break;
                }
            }
        }


        #endregion

        #region 界面布局
        /// <summary>
        /// InitializeComponent never assigns components, so Dispose skips it and the child controls
        /// are disposed through the base class.
        /// </summary>
        private IContainer components = null;
        private PictureBox warn;
        private PictureBox init_agree_btn;
        private PictureBox title;
        private PictureBox init_usb;
        private PictureBox gif;
        private PictureBox check_button;
        private PictureBox update_finish;
        private PictureBox update_start;
        private PictureBox back_btn;
        private Label now_version_label;
        private Label version_notes_label;
        private Label new_version_label;
        private Label devices_message;
        private PictureBox exit_btn;
        private PictureBox recover_btn;
        private PictureBox home_btn;
        private Label recover_model;
        private PictureBox recover_sure_btn;
        private PictureBox basestation_btn;
        private PictureBox controller_btn;
        private PictureBox hmd_btn;
        private PictureBox basestation_guid;
        private PictureBox controller_guid;
        private PictureBox hmd_guid;
        private Label detail;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and sets its initial position, size and text. It wires the click
        /// and mouse-down handlers and the form's Load and FormClosed events, and adds the controls
        /// to the form. The Set* methods assign Location, Size and images again each time a screen
        /// is shown. BeginInit/EndInit and SuspendLayout/ResumeLayout hold off layout until all
        /// properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            warn = new PictureBox();
            init_agree_btn = new PictureBox();
            title = new PictureBox();
            init_usb = new PictureBox();
            gif = new PictureBox();
            check_button = new PictureBox();
            update_finish = new PictureBox();
            update_start = new PictureBox();
            back_btn = new PictureBox();
            now_version_label = new Label();
            version_notes_label = new Label();
            new_version_label = new Label();
            devices_message = new Label();
            exit_btn = new PictureBox();
            recover_btn = new PictureBox();
            home_btn = new PictureBox();
            recover_model = new Label();
            recover_sure_btn = new PictureBox();
            basestation_btn = new PictureBox();
            controller_btn = new PictureBox();
            hmd_btn = new PictureBox();
            basestation_guid = new PictureBox();
            controller_guid = new PictureBox();
            hmd_guid = new PictureBox();
            detail = new Label();
            ((ISupportInitialize)(warn)).BeginInit();
            ((ISupportInitialize)(init_agree_btn)).BeginInit();
            ((ISupportInitialize)(title)).BeginInit();
            ((ISupportInitialize)(init_usb)).BeginInit();
            ((ISupportInitialize)(gif)).BeginInit();
            ((ISupportInitialize)(check_button)).BeginInit();
            ((ISupportInitialize)(update_finish)).BeginInit();
            ((ISupportInitialize)(update_start)).BeginInit();
            ((ISupportInitialize)(back_btn)).BeginInit();
            ((ISupportInitialize)(exit_btn)).BeginInit();
            ((ISupportInitialize)(recover_btn)).BeginInit();
            ((ISupportInitialize)(home_btn)).BeginInit();
            ((ISupportInitialize)(recover_sure_btn)).BeginInit();
            ((ISupportInitialize)(basestation_btn)).BeginInit();
            ((ISupportInitialize)(controller_btn)).BeginInit();
            ((ISupportInitialize)(hmd_btn)).BeginInit();
            ((ISupportInitialize)(basestation_guid)).BeginInit();
            ((ISupportInitialize)(controller_guid)).BeginInit();
            ((ISupportInitialize)(hmd_guid)).BeginInit();
            SuspendLayout();
            // warn
            warn.BackColor = Color.Transparent;
            warn.BackgroundImageLayout = ImageLayout.Stretch;
            warn.Location = new Point(106, 15);
            warn.Name = "warn";
            warn.Size = new Size(45, 40);
            warn.TabIndex = 1;
            warn.TabStop = false;
            // init_agree_btn
            init_agree_btn.BackgroundImageLayout = ImageLayout.Stretch;
            init_agree_btn.Cursor = Cursors.Hand;
            init_agree_btn.Location = new Point(183, 15);
            init_agree_btn.Name = "init_agree_btn";
            init_agree_btn.Size = new Size(52, 40);
            init_agree_btn.SizeMode = PictureBoxSizeMode.StretchImage;
            init_agree_btn.TabIndex = 4;
            init_agree_btn.TabStop = false;
            init_agree_btn.Click += new EventHandler(init_agree_button_Click);
            init_agree_btn.MouseDown += new MouseEventHandler(init_agree_btn_MouseDown);
            // title
            title.BackColor = Color.Transparent;
            title.BackgroundImageLayout = ImageLayout.Stretch;
            title.Location = new Point(12, 21);
            title.Name = "title";
            title.Size = new Size(68, 34);
            title.TabIndex = 5;
            title.TabStop = false;
            // init_usb
            init_usb.Location = new Point(268, 15);
            init_usb.Name = "init_usb";
            init_usb.Size = new Size(44, 44);
            init_usb.TabIndex = 7;
            init_usb.TabStop = false;
            // gif
            gif.Location = new Point(12, 94);
            gif.Name = "gif";
            gif.Size = new Size(100, 50);
            gif.TabIndex = 8;
            gif.TabStop = false;
            // check_button
            check_button.Cursor = Cursors.Hand;
            check_button.Location = new Point(135, 94);
            check_button.Name = "check_button";
            check_button.Size = new Size(100, 50);
            check_button.TabIndex = 9;
            check_button.TabStop = false;
            check_button.Click += new EventHandler(check_button_Click);
            // update_finish
            update_finish.Cursor = Cursors.Hand;
            update_finish.Location = new Point(12, 192);
            update_finish.Name = "update_finish";
            update_finish.Size = new Size(100, 50);
            update_finish.TabIndex = 10;
            update_finish.TabStop = false;
            update_finish.Click += new EventHandler(update_finish_Click);
            update_finish.MouseDown += new MouseEventHandler(update_finish_MouseDown);
            // update_start
            update_start.Cursor = Cursors.Hand;
            update_start.Location = new Point(12, 264);
            update_start.Name = "update_start";
            update_start.Size = new Size(100, 50);
            update_start.TabIndex = 11;
            update_start.TabStop = false;
            update_start.Click += new EventHandler(update_start_Click);
            update_start.MouseDown += new MouseEventHandler(update_start_MouseDown);
            // back_btn
            back_btn.Cursor = Cursors.Hand;
            back_btn.Location = new Point(135, 192);
            back_btn.Name = "back_btn";
            back_btn.Size = new Size(100, 50);
            back_btn.TabIndex = 12;
            back_btn.TabStop = false;
            back_btn.Click += new EventHandler(back_btn_Click);
            // now_version_label
            now_version_label.AutoSize = true;
            now_version_label.BackColor = Color.Transparent;
            now_version_label.Font = new Font("Microsoft YaHei", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            now_version_label.Location = new Point(13, 362);
            now_version_label.Name = "now_version_label";
            now_version_label.Size = new Size(144, 31);
            now_version_label.TabIndex = 13;
            now_version_label.Text = "版本号：2.0";
            // version_notes_label
            version_notes_label.AutoSize = true;
            version_notes_label.BackColor = Color.Transparent;
            version_notes_label.Font = new Font("Microsoft YaHei", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            version_notes_label.Location = new Point(13, 531);
            version_notes_label.Name = "version_notes_label";
            version_notes_label.Size = new Size(144, 31);
            version_notes_label.TabIndex = 14;
            version_notes_label.Text = "版本号：2.0";
            // new_version_label
            new_version_label.AutoSize = true;
            new_version_label.BackColor = Color.Transparent;
            new_version_label.Font = new Font("Microsoft YaHei", 13.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            new_version_label.Location = new Point(247, 362);
            new_version_label.Name = "new_version_label";
            new_version_label.Size = new Size(144, 31);
            new_version_label.TabIndex = 15;
            new_version_label.Text = "版本号：2.0";
            // devices_message
            devices_message.AutoSize = true;
            devices_message.BackColor = Color.Transparent;
            devices_message.Font = new Font("Microsoft YaHei", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            devices_message.ForeColor = Color.DeepSkyBlue;
            devices_message.Location = new Point(21, 446);
            devices_message.Name = "devices_message";
            devices_message.Size = new Size(108, 40);
            devices_message.TabIndex = 17;
            devices_message.Text = "label1";
            // exit_btn
            exit_btn.Cursor = Cursors.Hand;
            exit_btn.Location = new Point(135, 264);
            exit_btn.Name = "exit_btn";
            exit_btn.Size = new Size(100, 50);
            exit_btn.TabIndex = 18;
            exit_btn.TabStop = false;
            exit_btn.Click += new EventHandler(exit_btn_Click);
            exit_btn.MouseDown += new MouseEventHandler(exit_btn_MouseDown);
            // recover_btn
            recover_btn.Cursor = Cursors.Hand;
            recover_btn.Location = new Point(268, 264);
            recover_btn.Name = "recover_btn";
            recover_btn.Size = new Size(100, 50);
            recover_btn.TabIndex = 19;
            recover_btn.TabStop = false;
            recover_btn.Click += new EventHandler(recover_btn_Click);
            recover_btn.MouseDown += new MouseEventHandler(recover_btn_MouseDown);
            // home_btn
            home_btn.BackgroundImageLayout = ImageLayout.Stretch;
            home_btn.Cursor = Cursors.Hand;
            home_btn.Location = new Point(339, 15);
            home_btn.Name = "home_btn";
            home_btn.Size = new Size(52, 40);
            home_btn.SizeMode = PictureBoxSizeMode.StretchImage;
            home_btn.TabIndex = 20;
            home_btn.TabStop = false;
            home_btn.Click += new EventHandler(home_btn_Click);
            home_btn.MouseDown += new MouseEventHandler(home_btn_MouseDown);
            // recover_model
            recover_model.AutoSize = true;
            recover_model.BackColor = Color.Transparent;
            recover_model.Cursor = Cursors.Hand;
            recover_model.Font = new Font("SimHei", 13.8F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
            recover_model.ForeColor = Color.DeepSkyBlue;
            recover_model.Location = new Point(302, 492);
            recover_model.Name = "recover_model";
            recover_model.Size = new Size(88, 24);
            recover_model.TabIndex = 21;
            recover_model.Text = "label1";
            recover_model.Click += new EventHandler(recover_model_Click);
            // recover_sure_btn
            recover_sure_btn.BackgroundImageLayout = ImageLayout.Stretch;
            recover_sure_btn.Cursor = Cursors.Hand;
            recover_sure_btn.Location = new Point(421, 15);
            recover_sure_btn.Name = "recover_sure_btn";
            recover_sure_btn.Size = new Size(52, 40);
            recover_sure_btn.SizeMode = PictureBoxSizeMode.StretchImage;
            recover_sure_btn.TabIndex = 22;
            recover_sure_btn.TabStop = false;
            recover_sure_btn.Click += new EventHandler(recover_sure_btn_Click);
            recover_sure_btn.MouseDown += new MouseEventHandler(recover_sure_btn_MouseDown);
            // basestation_btn
            basestation_btn.Cursor = Cursors.Hand;
            basestation_btn.Location = new Point(437, 264);
            basestation_btn.Name = "basestation_btn";
            basestation_btn.Size = new Size(100, 50);
            basestation_btn.TabIndex = 23;
            basestation_btn.TabStop = false;
            basestation_btn.Click += new EventHandler(basestation_btn_Click);
            // controller_btn
            controller_btn.Cursor = Cursors.Hand;
            controller_btn.Location = new Point(559, 264);
            controller_btn.Name = "controller_btn";
            controller_btn.Size = new Size(100, 50);
            controller_btn.TabIndex = 24;
            controller_btn.TabStop = false;
            controller_btn.Click += new EventHandler(controller_btn_Click);
            // hmd_btn
            hmd_btn.Cursor = Cursors.Hand;
            hmd_btn.Location = new Point(703, 264);
            hmd_btn.Name = "hmd_btn";
            hmd_btn.Size = new Size(100, 50);
            hmd_btn.TabIndex = 25;
            hmd_btn.TabStop = false;
            hmd_btn.Click += new EventHandler(hmd_btn_Click);
            // basestation_guid
            basestation_guid.Cursor = Cursors.Hand;
            basestation_guid.Location = new Point(437, 343);
            basestation_guid.Name = "basestation_guid";
            basestation_guid.Size = new Size(100, 50);
            basestation_guid.TabIndex = 26;
            basestation_guid.TabStop = false;
            basestation_guid.Click += new EventHandler(basestation_guid_Click);
            // controller_guid
            controller_guid.Cursor = Cursors.Hand;
            controller_guid.Location = new Point(559, 343);
            controller_guid.Name = "controller_guid";
            controller_guid.Size = new Size(100, 50);
            controller_guid.TabIndex = 27;
            controller_guid.TabStop = false;
            controller_guid.Click += new EventHandler(controller_guid_Click);
            // hmd_guid
            hmd_guid.Cursor = Cursors.Hand;
            hmd_guid.Location = new Point(703, 343);
            hmd_guid.Name = "hmd_guid";
            hmd_guid.Size = new Size(100, 50);
            hmd_guid.TabIndex = 28;
            hmd_guid.TabStop = false;
            hmd_guid.Click += new EventHandler(hmd_guid_Click);
            // detail
            detail.AutoSize = true;
            detail.BackColor = Color.Transparent;
            detail.Cursor = Cursors.Hand;
            detail.Font = new Font("SimHei", 13.8F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
            detail.ForeColor = Color.DeepSkyBlue;
            detail.Location = new Point(433, 492);
            detail.Name = "detail";
            detail.Size = new Size(88, 24);
            detail.TabIndex = 29;
            detail.Text = "label1";
            detail.Click += new EventHandler(detail_Click);
            // Form1
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLightLight;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(1002, 603);
            Controls.Add(detail);
            Controls.Add(hmd_guid);
            Controls.Add(controller_guid);
            Controls.Add(basestation_guid);
            Controls.Add(hmd_btn);
            Controls.Add(controller_btn);
            Controls.Add(basestation_btn);
            Controls.Add(recover_sure_btn);
            Controls.Add(recover_model);
            Controls.Add(home_btn);
            Controls.Add(recover_btn);
            Controls.Add(exit_btn);
            Controls.Add(devices_message);
            Controls.Add(new_version_label);
            Controls.Add(version_notes_label);
            Controls.Add(now_version_label);
            Controls.Add(back_btn);
            Controls.Add(update_start);
            Controls.Add(update_finish);
            Controls.Add(check_button);
            Controls.Add(gif);
            Controls.Add(init_usb);
            Controls.Add(title);
            Controls.Add(init_agree_btn);
            Controls.Add(warn);
            Cursor = Cursors.Default;
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Form1";
            FormClosed += new FormClosedEventHandler(Form1_FormClosed);
            Load += new EventHandler(Form1_Load);
            ((ISupportInitialize)(warn)).EndInit();
            ((ISupportInitialize)(init_agree_btn)).EndInit();
            ((ISupportInitialize)(title)).EndInit();
            ((ISupportInitialize)(init_usb)).EndInit();
            ((ISupportInitialize)(gif)).EndInit();
            ((ISupportInitialize)(check_button)).EndInit();
            ((ISupportInitialize)(update_finish)).EndInit();
            ((ISupportInitialize)(update_start)).EndInit();
            ((ISupportInitialize)(back_btn)).EndInit();
            ((ISupportInitialize)(exit_btn)).EndInit();
            ((ISupportInitialize)(recover_btn)).EndInit();
            ((ISupportInitialize)(home_btn)).EndInit();
            ((ISupportInitialize)(recover_sure_btn)).EndInit();
            ((ISupportInitialize)(basestation_btn)).EndInit();
            ((ISupportInitialize)(controller_btn)).EndInit();
            ((ISupportInitialize)(hmd_btn)).EndInit();
            ((ISupportInitialize)(basestation_guid)).EndInit();
            ((ISupportInitialize)(controller_guid)).EndInit();
            ((ISupportInitialize)(hmd_guid)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }
}
