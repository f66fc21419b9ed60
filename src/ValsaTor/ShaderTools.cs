using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// Grey materials for greyed-out UI (UISprite, UITexture, UILabel.SetGrey), each made once from
    /// its shader found by name.
    /// </summary>
    public class ShaderTools
    {
        public const string UI_GREY_SHADER = "UI/Grey";
        public const string UI_GREY_TEXT_SHADER = "UI/GreyText";

        private static Material mUIGreyMaterial;
        private static Material mUIGreyMaterialText;

        /// <summary>
        /// shared: true gives the one material that every caller shares, false a copy of it of its own.
        /// </summary>
        public static Material GetUIGreyMaterial(bool shared)
        {
            if (mUIGreyMaterial == null)
            {
                mUIGreyMaterial = createMaterial(UI_GREY_SHADER, "UIGreyMaterial");
            }
            return shared || mUIGreyMaterial == null ? mUIGreyMaterial : new Material(mUIGreyMaterial);
        }

        /// <summary>
        /// The same for text, whose shader reads the font texture's alpha.
        /// </summary>
        public static Material GetUIGreyMaterialText(bool shared)
        {
            if (mUIGreyMaterialText == null)
            {
                mUIGreyMaterialText = createMaterial(UI_GREY_TEXT_SHADER, "UIGreyMaterialText");
            }
            return shared || mUIGreyMaterialText == null ? mUIGreyMaterialText : new Material(mUIGreyMaterialText);
        }

        private static Material createMaterial(string shaderName, string materialName)
        {
            Shader shader = Shader.Find(shaderName);
            if (shader == null)
            {
                LogHelper.LogError("Shader [{0}] not found", shaderName);
                return null;
            }
            return new Material(shader) { name = materialName };
        }
    }
}
