/*
 * Declares a single parameterless OnReset callback for implementers to provide.
 */
namespace ValsaTor {
    public interface IReset {
        void OnReset();
    }
}
