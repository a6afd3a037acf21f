/*
 * Exposes functions of the native GD_VALREVIO library as static extern methods, all using the
 * stdcall convention, and declares the two delegate types that library calls back through. The two
 * struct-returning calls get values returned by value, so their managed layouts must match the
 * native ones.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GALDANIA
{
    class DLLManager
    {

        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void search_Valrevio_Device();

        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern ValrevioDeviceVID get_Valrevio_DeviceVID();


        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern DeviceIDS get_Valrevio_DeviceTypeID();


        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void SearchGDDFU();

        /// <summary>
        /// The StringBuilder is marshalled as a writable character buffer, and pro is passed by
        /// reference, so native writes land in the caller's float.
        /// </summary>
        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void UpgradeValrevioGDHardware(StringBuilder path,ref float pro);

        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void SearchSTDFU();

        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void UpgradeValrevioSTHardware(StringBuilder path,ref float pro);

        /// <summary>
        /// The runtime does not keep the delegate alive for the native side, so the caller must
        /// hold a reference for as long as callbacks can arrive, or the garbage collector may free
        /// it.
        /// </summary>
        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void RegisterMsgFuncCallBack(MsgTypeCallBack msgType);

        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void RegisterDeviceTypeCallBack(DeviceTypeCallBack msgType);

        [DllImport("GD_VALREVIO.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern void EnterDFU();
		
		[DllImport("GD_VALREVIO", CallingConvention = CallingConvention.StdCall)]
		
		public static extern void SuccessOver();
		
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]

        public delegate void MsgTypeCallBack(MsgType type);


        [UnmanagedFunctionPointer(CallingConvention.StdCall)]

        public delegate void DeviceTypeCallBack(IntPtr ptr);
    }
}
