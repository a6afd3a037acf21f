/*
 * Declares the native entry points of the Valrevio_Device library: callbacks, device open and
 * close, data, battery and haptic queries, and play settings. It also declares start and stop for
 * the separate Valrevio_ZmqLib library. Every method is a static P/Invoke stub using the default
 * calling convention and marshalling.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace OBTAVEX
{
    public class ValrevioDevice
    {
        /// <summary>
        /// pCallBackFun is a raw function pointer. If it comes from a delegate, that delegate must
        /// stay referenced until UnRegisterCallBacks, or the garbage collector can free it.
        /// </summary>
        [DllImport("Valrevio_Device")]
        public static extern void RegisterCallBack(ECallBackTypes callBackType, IntPtr pCallBackFun);

        [DllImport("Valrevio_Device")]
        public static extern void UnRegisterCallBacks();

        [DllImport("Valrevio_Device")]
        public static extern void OpenValrevioDevice();

        [DllImport("Valrevio_Device")]
        public static extern void CloseValrevioDevice();

        [DllImport("Valrevio_Device")]
        public static extern void QueryDeviceInfo();

        [DllImport("Valrevio_Device")]
        public static extern int GetBatteryNumber(EValrevioDeviceType type);

        /// <summary>
        /// Returned by value, so ValrevioData's managed layout must match the native struct.
        /// </summary>
        [DllImport("Valrevio_Device")]
        public static extern ValrevioData GetData();

        [DllImport("Valrevio_Device")]
        public static extern bool triggerHapticPulse(EValrevioDeviceType deviceType, int intensity);

        [DllImport("Valrevio_Device")]
        public static extern void setPlayMode(EValrevioPlayModel mode);

        [DllImport("Valrevio_Device")]
        public static extern void setTurnAroundKey(EControlerButtonType keyType);

        /// <summary>
        /// With default DllImport settings, the string is marshalled as an ANSI char pointer.
        /// </summary>
        [DllImport("Valrevio_Device")]
        public static extern void setHmdTrackingCenter(NVector3 vec, string strHmdTypeName);
        
        [DllImport("Valrevio_Device")]
        public static extern void setPermitHttp(bool bPermit);

        [DllImport("Valrevio_ZmqLib")]
        public static extern void StartValrevioZmq();
        [DllImport("Valrevio_ZmqLib")]
        public static extern void StopValrevioZmq();
    }
}
