/*
 * Two message kinds, LUA and CSHARP, with explicit values starting at 1.
 */
namespace ValsaTor {
    public enum EventMsgType {
        LUA = 1,
        CSHARP = 2,
    }
}
