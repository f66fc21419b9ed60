/*
 * Static helpers that apply grey, alpha or color changes to every color-effectable component on a
 * GameObject and its children, inactive ones included. Alpha and color are animated when the
 * duration is positive and set at once otherwise.
 */
using UnityEngine;
namespace ValsaTor
{
    public class UIEffectTools
    {
        public static void SetGrey(GameObject target, bool grey)
        {
            // The true argument includes inactive children, so hidden parts change too and match
            // when shown.
            var effs = target.GetComponentsInChildren<IUIColorEffectable>(true);
            if (effs != null && effs.Length > 0)
            {
                for (int i = 0; i < effs.Length; i++)
                {
                    effs[i].SetGrey(grey);
                }
            }
        }

        /// <summary>
        /// 调节节点透明度值
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        public static void SetAlpha(GameObject target, float value,float duration,bool ingroeTimeScale)
        {
            var effs = target.GetComponentsInChildren<IUIColorEffectable>(true);
            IUIColorEffectable iuiColor = null;
            if (effs != null && effs.Length > 0)
            {
                for (int i = 0; i < effs.Length; i++)
                {
                    iuiColor = effs[i];
                    // Entries that compare to null, such as destroyed components, are skipped.
                    if (iuiColor != null)
                    {
                        // A duration of zero or less sets the value at once; the time-scale flag
                        // is only used when animating.
                        if (duration > 0)
                        {
                            iuiColor.SetAlpha(value, duration, ingroeTimeScale);
                        }
                        else
                        {
                            iuiColor.SetAlpha(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置节点颜色
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        /// <param name="duration">0等于立即改变，否则做动画</param>
        /// <param name="ingroeTimeScale"></param>
        public static void SetColor(GameObject target, Color value, float duration, bool ingroeTimeScale)
        {
            var effs = target.GetComponentsInChildren<IUIColorEffectable>(true);
            IUIColorEffectable iuiColor = null;
            if (effs != null && effs.Length > 0)
            {
                for (int i = 0; i < effs.Length; i++)
                {
                    iuiColor = effs[i];
                    if (iuiColor != null)
                    {
                        // Same split as SetAlpha: a positive duration animates over that many
                        // seconds, otherwise the color is applied at once.
                        if (duration > 0)
                        {
                            iuiColor.SetColor(value, duration, ingroeTimeScale);
                        }
                        else
                        {
                            iuiColor.SetColor(value);
                        }
                    }
                }
            }
        }
    }
}
