using System.Collections.Generic;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 图集: the sprites of one atlas bundle, looked up by name.
    /// </summary>
    public class UIAtlas : MonoBehaviour
    {
        public List<Sprite> Sprites = new List<Sprite>();
        private Dictionary<string, Sprite> spriteMap;

        /// <summary>
        /// The named sprite; a missing one is logged and gives null.
        /// </summary>
        public Sprite GetSprite(string spriteName)
        {
            Sprite sprite = GetSpriteInMap(spriteName);
            if (sprite == null)
            {
                LogHelper.LogError(string.Format("Sprite [{0}] is not in atlas [{1}]", spriteName, name));
            }
            return sprite;
        }

        /// <summary>
        /// The named sprite, or null when the atlas has none of that name.
        /// </summary>
        public Sprite GetSpriteInMap(string spriteName)
        {
            if (spriteMap == null)
            {
                spriteMap = new Dictionary<string, Sprite>();
                foreach (Sprite sprite in Sprites)
                {
                    spriteMap[sprite.name] = sprite;
                }
            }
            Sprite found;
            return spriteMap.TryGetValue(spriteName, out found) ? found : null;
        }
    }
}
