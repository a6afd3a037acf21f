/*
 * Holds process-wide state in static fields of GlobalManagercs: the chosen language and image
 * folder, timing constants, firmware file names, the download folder and the last device version
 * data. It also declares the structs and enums used across the native boundary. The two structs
 * mirror values returned by the native library, and MsgType mirrors the codes passed to its
 * message callback. ProcessState lists the states of the update flow.
 */
using System;

namespace GALDANIA
{
    class GlobalManagercs
    {

        public static Language language;

        public static string languageName = "zh_CN";
        //默认选中简体中文

        public static string res_Image = "res_image/cn/";

        public static float T2_late_basestation = 1;
        public static float T2_late_hmd = 1.1f;
        public static float T2_late_controller = 1.1f;

        public static float T2PRO_late_basestation = 2;
        public static float T2PRO_late_hmd = 2;
        public static float T2PRO_late_controller = 2.1f;

        public static string T2_HEAD = "VALREVIO_FIRMWARE_FILE_1_1.dfu";
        public static string T2_HAND = "VALREVIO_FIRMWARE_FILE_1_2.dfu";
        public static string T2_BASE = "VALREVIO_FIRMWARE_FILE_1_3.dfu";

        public static string T2PRO_ST_HEAD = "VALREVIO_FIRMWARE_FILE_2_1.dfu";
        public static string T2PRO_ST_HAND = "VALREVIO_FIRMWARE_FILE_2_2.dfu";
        public static string T2PRO_ST_BASE = "VALREVIO_FIRMWARE_FILE_2_3.dfu";

        public static string T2PRO_GD_HEAD = "VALREVIO_FIRMWARE_FILE_3_1.bin";
        public static string T2PRO_GD_HAND = "VALREVIO_FIRMWARE_FILE_3_2.bin";
        public static string T2PRO_GD_BASE = "VALREVIO_FIRMWARE_FILE_3_3.bin";



        /// <summary>
        /// These are static copies of the native results, and every field reads zero until a value
        /// is assigned.
        /// </summary>
        public static ValrevioDeviceVID ValrevioDeviceVIDT;

        public static DeviceIDS DeviceIDST;

        public static bool needRefrushDevice = false;
        /// <summary>
        /// Built from the user's Personal (Documents) folder with backslash separators and a
        /// trailing backslash, so a firmware file name such as T2_HEAD can be appended directly.
        /// </summary>
        public static string firmwareFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\OBTAVEX\\Download\\";

    }

    /// <summary>
    /// Laid out sequentially as twelve ints to mirror the native struct; reordering or adding
    /// fields breaks the value returned by get_Valrevio_DeviceVID.
    /// </summary>
    public struct ValrevioDeviceVID

    {

        public int hmdHardwareVId;// 头盔硬件版本号
        public int hmdPrimarySoftwareVId;// 头盔软件主版本号
        public int hmdSecondarySoftwareVId;// 头盔软件次版本号


        public int leftCtrHardwareId;  // 左手柄硬件版本号
        public int leftCtrPrimarySoftwareId; //左手柄软件主版本号
        public int leftCtrSecondarySoftwareId; //左手柄软件次版本号


        public int rightCtrHardwareVId; // 右手柄硬件版本号
        public int rightCtrPrimarySoftwareVId; //右手柄软件主版本号
        public int rightCtrSecondarySoftwareVId; // 右手柄软件次版本号


        public int stationHardwareVId;// 基站硬件版本 HardwareVId

        public int stationPrimarySoftwareVId;// 基站软件主版本号
        public int stationSecondarySoftwareVId;// 基站软件次版本号

    }

    /// <summary>
    /// Four ints in declared order. get_Valrevio_DeviceTypeID returns this by value, so field order
    /// and count must match the native struct.
    /// </summary>
    public struct DeviceIDS
    {

        public int deviceTypeID; // 设备类型标识

        public int HardwareVId;
        public int PrimarySoftwareVId;
        public int SecondarySoftwareVId;

    }

    /// <summary>
    /// The explicit values from 1 to 9 must match the integer codes the native side passes to
    /// MsgTypeCallBack, since the enum is marshalled as its int value.
    /// </summary>
    public enum MsgType
    {
        ConnectHidDevice = 1,
        DisConnectHidDevice = 2,
        EnterDfuFail = 3,
        EnterDfuSuccess = 4,
        UpgradeFail = 5,
        UpgradeSuccess = 6,
        OptionBytes = 7,
        Erase = 8,
        ReadDfuFileFail = 9
    }

    /// <summary>
    /// The device types as the native library numbers them, left controller before right.
    /// </summary>
    public enum ValrevioDeviceTypeID
    {
        ID_DEVICE_HMD = 1,
        ID_DEVICE_HAND_LEFT = 2,
        ID_DEVICE_HAND_RIGHT = 3,
        ID_BASE_TYPE = 4
    }

    /// <summary>
    /// Members carry no explicit values, so they are numbered from 0 in declared order, and
    /// inserting one shifts every later value.
    /// </summary>
    public enum ProcessState
    {
        HomePage,//首页
        Init,
        WaitForDevice,
        Connecting,
        Connected,
        Checking,
        Checked,
        Finish,
        Updating,
        UpdateSuccess,
        UpdateFail,
        RecoverHomePage,
        RecoverSelect,
        BaseStation,
        Hmd,
        Controller,
        Recover,
        RecoverToUpdate
    }
}
