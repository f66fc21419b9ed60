/*
 * Holds one shared float constant, CameraSlope, fixed at 20.
 */
namespace ValsaTor {
    public static class GlobalDefine {
        public const float CameraSlope = 20f;
    }
}
