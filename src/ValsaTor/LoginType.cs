/*
 * Two login kinds, Guest at 0 and Wechat at 1.
 */
namespace ValsaTor {
    public enum LoginType {
        Guest = 0,
        Wechat = 1,
    }
}
