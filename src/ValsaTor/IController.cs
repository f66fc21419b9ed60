/*
 * Contract with four parameterless methods: Init, Play, Stop and Reset.
 */
namespace ValsaTor {
    public interface IController {
        void Init();
        void Play();
        void Stop();
        void Reset();
    }
}
