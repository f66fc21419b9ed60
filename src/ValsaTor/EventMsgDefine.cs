/*
 * Event-name constants, each equal to its own identifier, so senders and listeners share one
 * spelling for input, raycast, content and view events.
 */
namespace ValsaTor {
    public static class EventMsgDefine {
        public const string E_INPUT_UP = "E_INPUT_UP";
        public const string E_INPUT_DOWN = "E_INPUT_DOWN";
        public const string E_RAYCAST_HIT = "E_RAYCAST_HIT";
        public const string E_CONTENT_ON_SHOW = "E_CONTENT_ON_SHOW";
        public const string E_CONTENT_ON_CLOSE = "E_CONTENT_ON_CLOSE";
        public const string E_VIEW_ON_SHOW = "E_VIEW_ON_SHOW";
        public const string E_VIEW_ON_CLOSE = "E_VIEW_ON_CLOSE";
        public const string E_VIEW_TO_SHOW = "E_VIEW_TO_SHOW";
    }
}
