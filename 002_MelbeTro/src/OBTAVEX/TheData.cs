/*
 * The per-frame tracking snapshot that the native driver passes by value to pfnDataCallBack: HMD
 * pose plus two controllers and a base station. ValrevioManager reads only the three Battery
 * fields. The field order matters because C# structs use sequential layout when marshaled.
 */
using System;

namespace OBTAVEX
{
    public struct ValrevioData
    {
        //Hmd
        public NHmd HmdData;

        //Controler 0--left
        public NControler LeftHand;
        
        //Controler 1--right
        public NControler RightHand;

        //BaseStation
        public NBaseStation BaseStation;
    }

    public struct NHmd
    {
        public NTrackPos TrackPos;
        public NVector3 InitPostion;
        public NVector3 Acceleration;
        public NVector3 AngularAcceleration;
    };

    public struct NControler
    {
        public NTrackPos TrackPos; //位置、速度、加速度等

        public int Battery; //手柄当前的电量
        public UInt32 Buttons; //手柄按键状态
        public int Touched; //触摸板亮起点
        public NVector2 TouchAxis; //触摸板Position

        public NVector3 Acceleration; //加速度
        public NVector3 AngularAcceleration; //角度加速度
    };

    public struct NBaseStation
    {
        public NVector3 Position; //位置姿态信息、不会变化
        public int Battery; //充电中还是电量数值
    };

}
