/*
 * UI group item whose whole GameObject can be greyed, faded or recoloured through UIEffectTools.
 * The overloads without a duration apply the change at once (duration 0, time scale not ignored);
 * the others pass the duration and the time-scale flag through.
 */
using UnityEngine;

namespace ValsaTor
{
    [RequireComponent(typeof(RectTransform))]
    public class UIItem : UIUpdateGroup
    {
        public void SetGrey(bool grey)
        {
            // 灰态化
            UIEffectTools.SetGrey(gameObject, grey);
        }

        public void SetAlpha(float value)
        {
            // 改变透明度
            UIEffectTools.SetAlpha(gameObject, value, 0f, false);
        }
        public void SetAlpha(float value, float duration, bool ingroeTimeScale)
        {
            // 改变透明度
            UIEffectTools.SetAlpha(gameObject, value, duration, ingroeTimeScale);
        }
        public void SetColor(Color value)
        {
            UIEffectTools.SetColor(gameObject, value, 0f, false);
        }
        public void SetColor(Color value, float duration, bool ingroeTimeScale)
        {
            UIEffectTools.SetColor(gameObject, value, duration, ingroeTimeScale);
        }
    }
}
