/*
 * Sequential-layout structs and enums that describe a window accent request (gradient, transparent
 * gradient or blur-behind). They are shaped so that an AccentPolicy can be passed through the Data
 * pointer of a WindowCompositionAttributeData, with SizeOfData holding its byte size and Attribute
 * choosing the accent policy.
 */
using System;
using System.Runtime.InteropServices;

namespace MelbeTro
{
    //
    // 基于Windows的毛玻璃效果实现相关结构
    //
    [StructLayout(LayoutKind.Sequential)] //保持结构顺序，但是没有结构内数据的平衡
    internal struct AccentPolicy
    {
        public AccentState AccentState;
        public int AccentFlags;
        public int GradientColor;
        public int AnimationId;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct WindowCompositionAttributeData
    {
        public WindowCompositionAttribute Attribute;
        /// <summary>
        /// A raw unmanaged pointer, not a managed reference, so whoever fills it must allocate the
        /// AccentPolicy memory and keep it valid while it is used.
        /// </summary>
        public IntPtr Data;
        public int SizeOfData;
    }

    internal enum WindowCompositionAttribute
    {
        WCA_ACCENT_POLICY = 0x13
    }

    internal enum AccentState
    {
        ACCENT_DISABLED = 0x00,
        ACCENT_ENABLE_GRADIENT = 0x01,
        ACCENT_ENABLE_TRANSPARENTGRADIENT = 0x02,
        ACCENT_ENABLE_BLURBEHIND = 0x03,
        ACCENT_INVALID_STATE = 0x04,
    }
}
