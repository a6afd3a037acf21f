/*
 * Enumerations for course type, UI language and the controller button used as the turnaround key;
 * ValrevioManager.UpdateTurnButton maps each ETurnButton to an EControlerButtonType.
 */
using OBTAVEX;

namespace MelbeTro.CoreFiles
{
    public enum ECoursType
    {
        eCourseUnknown = 0
        , eCarboardAndroidWireless
        , eCarboardAndroidUsb
        , eCarboardIphoneUsb
        , eGearVRWireless
        , eGearVRUSB
        , eOthers
    }

    //多语言类型
    public enum ELanguageType
    {
        en_US
        , zh_CN
        , ja_JP
    }

    //Turn Key type map OBTAVEX.EControlerButtonType
    public enum ETurnButton
    {
        eBtnMenu
        , eBtnGrip
        , eBtnTotch
    }
}
