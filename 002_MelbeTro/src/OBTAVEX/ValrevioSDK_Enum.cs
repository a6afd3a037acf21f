/*
 * Enumerations and StdCall delegate types shared with the native driver. The callback kinds index
 * RegisterCallBack, and the delegate signatures fix how the native code calls back into managed
 * code.
 */
namespace OBTAVEX
{
    public enum EControlerButtonType
    {
        /// <summary>
        /// Each button value is a distinct single bit, so the values can be combined and tested as
        /// flags.
        /// </summary>
        ePadBtn = 0x01,
        eTriggerBtn = 0x02,
        eMenuBtn = 0x04,
        eSystemBtn = 0x08,
        eGripBtn = 0x10,
        ePadTouch = 0x20
    }

    public enum ETouchButtonType
    {
        eTouchUnknown = 0x00,
        /// <summary>
        /// The touch-pad directions use bits 0x100 to 0x800, which do not overlap the button bits
        /// 0x01 to 0x20.
        /// </summary>
        eTouchPadUp = 0x100,
        eTouchPadDown = 0x200,
        eTouchPadLeft = 0x400,
        eTouchPadRight = 0x800,
    }

    public enum EValrevioDeviceType
    {
        /// <summary>
        /// Unknown is -1, so the real devices number 0 to 3 in declaration order, with eHmd at 0.
        /// </summary>
        eUnknownDevice = -1
        , eHmd
        , eLeftController
        , eRightController
        , eBaseStation
    };
    /// <summary>
    /// 设备电量类型
    /// </summary>
    public enum EDeviceBattery
    {
        eShutDown = 0,
        eLow,
        eMiddle,
        eHigh
    };

    /// <summary>
    /// 播放的模式类型
    /// </summary>
    public enum EValrevioPlayModel
    {
        eHorizontalMode, //水平模式
        eCeilingMode, //顶置模式
    };


    /// <summary>
    /// 回调函数类型
    /// </summary>
    public enum ECallBackTypes
    {
        /// <summary>
        /// eCallBackCount equals 9, the number of callback kinds declared before it.
        /// </summary>
        eOnButtonPressed = 0
        , eOnButtonRelease
        , eOnButtonDoubleClicked
        , eOnValrevioDriverStarted
        , eOnValrevioDriverFinished
        , eOnNewData
        , eOnDeviceInfo
        , eOnNewDataZmQ
        , eOnButtonDoubleClickedZmQ
        , eCallBackCount
    }

    //回调函数类型集合
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate void pfnDataCallBack(ValrevioData valrevioData);
    /// <summary>
    /// Delegates marked StdCall must be called by the native side with the stdcall convention; a
    /// mismatch would corrupt the stack on return.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate void pfnKeyEvent(EValrevioDeviceType device, EControlerButtonType type);

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate void pfnVoidCallBack();

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
    public delegate void pfnDeviceInfo(ValrevioDeviceDetail connectDevice, ValrevioDeviceVersionAll versions);


}
