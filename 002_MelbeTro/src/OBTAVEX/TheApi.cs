/*
 * Device identity and version structs that the native driver passes to the pfnDeviceInfo callback;
 * ValrevioManager reads only TypeInfo.
 */
namespace OBTAVEX
{
    public struct ValrevioDeviceDetail
    {
        public EValrevioDeviceType TypeInfo;
        public ValrevioDeviceVersion VerInfo;
    };

    public struct ValrevioDeviceVersion
    {
        public int HardwareVId;
        public int PrimarySoftwareVId;
        public int SecondarySoftwareVId;
    };

    public struct ValrevioDeviceVersionAll
    {
        public ValrevioDeviceVersion HmdDevice;
        public ValrevioDeviceVersion LeftDevice;
        public ValrevioDeviceVersion RightDevice;
        public ValrevioDeviceVersion StationDevice;
    };
}
