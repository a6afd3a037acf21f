/*
 * Plain float vector, quaternion and pose structs used inside the marshaled device data, so the
 * order of their fields must match the native layout.
 */
namespace OBTAVEX
{
    public struct NVector3
    {
        public float x, y, z;
    };

    public struct NVector2
    {
        public float x, y;
    }

    public struct NQuaternion
    {
        public float x, y, z, w;
    }

    public struct NTrackPos
    {
        public NVector3 Position; // 位置
        public NQuaternion Rotation; //旋转
        public NVector3 Velocity; // 速度
        public NVector3 AngularVelocity; // 角速度
        public int Status; // TrackingResult  状态标识
    };
}
