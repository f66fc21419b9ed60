/*
 * Contract for UI elements that set grey, alpha or Color, either at once or over a duration.
 */
using UnityEngine;

namespace ValsaTor {
    public interface IUIColorEffectable {
        void SetGrey(bool grey);
        void SetAlpha(float value);
        void SetAlpha(float value, float duration, bool ingroeTimeScale);
        void SetColor(Color value);
        void SetColor(Color value, float duration, bool ingroeTimeScale);
    }
}
