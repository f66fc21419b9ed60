/*
 * Holds one string constant, MODEL_NAME, whose value is "model".
 */
namespace ValsaTor {
    public static class StringDeine {
        public const string MODEL_NAME = "model";
    }
}
