/*
 * Manages the UI layer. It finds UIRoot and UICamera at Init, creates named canvases, loads sprite
 * atlases on demand, and shows or closes views loaded through AssetMgr. viewDic caches loaded
 * views by name, while viewList is an ordered stack whose last entry is the top view. Showing a
 * FULL view hides every listed view that isn't ALWAYS; closing one calls Hide(false) on views from
 * the top down to the previous FULL view. A canvas must be added before any view is shown on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor
{
    /// <summary>
    /// UI Mgr UI层主管理器
    /// </summary>
    [ManagerPriority(6)]
    public class UIManager : IManager<UIManager>
    {
        /// <summary>
        /// Loaded views by name. CloseView removes the entry, so the next ShowView loads the view
        /// again.
        /// </summary>
        private Dictionary<string, UIView> viewDic = new Dictionary<string, UIView>();
        private Dictionary<string, UIAtlas> atlasDic = new Dictionary<string, UIAtlas>();

        private Dictionary<string, Canvas> canvasDic = new Dictionary<string, Canvas>();

        /// <summary>
        /// Shown views in the order they were shown; the last one is the top.
        /// </summary>
        public List<UIView> viewList = new List<UIView>();

        public GameObject UIRoot;
        private RectTransform UIRootTransform;

        private static Camera _uiCamera;

        /// <summary>
        /// Lua环境中使用的UI相机
        /// </summary>
        public static Camera UiCamera => _uiCamera;

        public override void Init()
        {
            base.Init();

            // 获取上层UIRoot
            UIRoot = GameObject.Find("UIRoot");
            // Init needs a UIRoot object in the scene, and the exception stops initialisation
            // without it.
            if (!UIRoot)
            {
                throw new Exception(" UIRoot Is Missing!");
            }
            UIRootTransform = UIRoot.GetComponent<RectTransform>();

            // 过场景不销毁
            GameObject.DontDestroyOnLoad(UIRoot);

            _uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
            if (!_uiCamera)
            {
                throw new Exception(" _uiCamera Is Missing!");
            }

        }

        //坐标转换这里不考虑Panel父节点的情况下
        public static Vector3 WorldToScreen(Vector3 world)
        {
            //1.通过世界坐标获取屏幕坐标

            Vector3 screenPos = Camera.main.WorldToScreenPoint(world);

            //2.通过屏幕坐标获取UI坐标
            Vector3 tempTarget = UiCamera.ScreenToWorldPoint(screenPos);
            //坐标的z值转换为0,因为z坐标代表深度
            tempTarget.z = 0;
            return tempTarget;
        }


        /// <summary>
        /// 获取 Alta 资源
        /// </summary>
        /// <param name="atlaName"></param>
        /// <returns></returns>
        private UIAtlas GetAtla(string atlaName)
        {
            // Lower-casing makes the cache key case-insensitive. Failed loads are not cached, so a
            // missing atlas is looked up again on every call.
            atlaName = atlaName.ToLower();
            if (atlasDic.ContainsKey(atlaName))
            {
                return atlasDic[atlaName];
            }

            var atla = IManager<AssetMgr>.Instance.LoadAtlas(atlaName,ABUnLoadType.DO_NOT_UN_LOAD);
            if (atla == null)
            {
                LogHelper.LogError($"This UIAlta[ {atlaName} ] you want to load is Null");
            }
            else
            {
                atlasDic.Add(atlaName, atla);
            }

            return atla;
        }

        /// <summary>
        /// 解析出 图集名字
        /// </summary>
        /// <returns>The atla name base sprite name.</returns>
        /// <param name="spriteName">Sprite name.</param>
        private string GetAtlaNameBaseSpriteName(string spriteName)
        {
            string atlaName = "";
            // A sprite name carries its atlas before the first '@', so "shop@btn_buy" gives
            // "ui_atlas_shop". A name without '@' gives "", which callers treat as no atlas.
            int fisrtAtIndex = spriteName.IndexOf('@');
            if (fisrtAtIndex > -1)
            {
                atlaName = $"ui_atlas_{spriteName.Substring(0, fisrtAtIndex)}";
            }
            return atlaName;

        }

        /// <summary>
        /// Gets the sprite.
        /// </summary>
        /// <returns>The sprite.</returns>
        /// <param name="spriteName">Sprite name.</param>
        public Sprite GetSprite(string spriteName)
        {
            string atlaName = GetAtlaNameBaseSpriteName(spriteName);
            if (!string.IsNullOrEmpty(atlaName))
            {
                UIAtlas atla = GetAtla(atlaName);
                if (atla != null)
                {
                    return atla.GetSprite(spriteName);
                }
            }
            return null;

        }

        /// <summary>
        /// Collects frames named prefix1, prefix2, and so on, stopping at the first missing number,
        /// so a gap ends the sequence. Example: "fx@star" reads "fx@star1", "fx@star2" until one is
        /// absent. No frame 1 gives an empty list; no '@' or no atlas gives null.
        /// </summary>
        public List<Sprite> GetAnimateSqueueSprites(string prefixSpriteName)
        {
            string atlaName = GetAtlaNameBaseSpriteName(prefixSpriteName);
            if (!string.IsNullOrEmpty(atlaName))
            {
                UIAtlas atla = GetAtla(atlaName);
                if (atla != null)
                {
                    List<Sprite> sprites = new List<Sprite>();
                    int index = 1;
                    Sprite sprite = atla.GetSpriteInMap(prefixSpriteName + index);
                    while (sprite != null)
                    {
                        sprites.Add(sprite);
                        index++;
                        sprite = atla.GetSpriteInMap(prefixSpriteName + index);
                    }
                    return sprites;
                }
            }
            return null;
        }


        /// <summary>
        /// Adds the panel.
        /// </summary>
        /// <param name="namePanel">Name panel.</param>
        /// <param name="sortingOrder">Sorting order.</param>
        public void AddCanvasPanel(string namePanel, int sortingOrder)
        {
            // A repeated name is ignored, together with its sortingOrder.
            if (canvasDic.ContainsKey(namePanel))
            {
                return;
            }

            GameObject go = new GameObject(namePanel, typeof(RectTransform)) { layer = LayerDefine.UI };
            go.transform.SetParent(UIRoot.transform);
            go.transform.localScale = Vector3.one;

            RectTransform rect = go.GetComponent<RectTransform>();
            // Stretch anchors with zero offsets make the panel fill UIRoot.
            rect.anchorMax = Vector2.one;
            rect.anchorMin = Vector2.zero;
            rect.offsetMin = Vector3.zero;
            rect.offsetMax = Vector3.zero;

            Canvas canvas = go.AddComponent<Canvas>();
            go.AddComponent<GraphicRaycaster>();

            // overrideSorting lets this nested canvas use its own sortingOrder instead of the
            // parent's.
            canvas.overrideSorting = true;
            canvas.sortingOrder = sortingOrder;
            canvasDic.Add(namePanel, canvas);
        }

        /// <summary>
        /// Adds the panel.
        /// </summary>
        /// <param name="namePanel">Name panel.</param>
        /// <param name="sortingOrder">Sorting order.</param>
        public void AddtWorldSpaceCanvasPanel(string namePanel, int sortingOrder)
        {
            if (canvasDic.ContainsKey(namePanel))
            {
                return;
            }

            // This panel is not parented to UIRoot; its size is copied from UIRoot's.
            GameObject go = new GameObject(namePanel, typeof(RectTransform)) { layer = LayerDefine.UI };

            RectTransform rect = go.GetComponent<RectTransform>();
            rect.anchorMax = Vector2.one;
            rect.anchorMin = Vector2.zero;
            rect.offsetMin = Vector3.zero;
            rect.offsetMax = Vector3.zero;
            rect.sizeDelta = UIRootTransform.sizeDelta;

            Canvas canvas = go.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.WorldSpace;

            canvas.sortingOrder = sortingOrder;


            // Scales by the ratio of the two cameras' orthographic sizes, e.g. main 10 and UI 5
            // give twice UIRoot's scale. x is then negated, which mirrors the panel, and the panel
            // is tilted -20 degrees about x.
            var scale = Camera.main.orthographicSize / UiCamera.orthographicSize;
            var realScale = UIRootTransform.localScale * scale ;
            realScale.x = -realScale.x;
            
            go.transform.localScale = realScale;

            rect.localEulerAngles = new Vector3(-20, 0, 0);

            canvasDic.Add(namePanel, canvas);
        }

        private void LoadView(string name)
        {
            // The loaded object must carry a UIView component.
            UIView view = IManager<AssetMgr>.Instance.LoadUI(name, ABUnLoadType.UN_LOAD_IN_NO_REF).GetComponent<UIView>();
            viewDic.Add(name, view);
        }

        private void AddViewToCanvas(UIView view, string canvasName)
        {
            view.SetActive(true);
            // canvasName must already be in canvasDic, or the lookup throws.
            view.transform.SetParent(canvasDic[canvasName].transform);
            view.transform.localPosition = Vector3.zero;
            view.transform.localEulerAngles = Vector3.zero;
            view.transform.localScale = Vector3.one;
            RectTransform rect = view.GetComponent<RectTransform>();
            rect.anchorMax = Vector2.one;
            rect.anchorMin = Vector2.zero;
            rect.offsetMin = Vector3.zero;
            rect.offsetMax = Vector3.zero;
        }

        public void ShowView(string name, string canvasName, DelegateMethod callback)
        {
            if (!viewDic.ContainsKey(name))
            {
                LoadView(name);
            }

            // Removing and re-adding moves an already shown view to the top instead of listing it
            // twice; the match is by object name.
            viewList.RemoveAll(s => s.name == name);

            UIView view = viewDic[name];
            // Earlier views are hidden before the new one is added, so the FULL view itself is not
            // hidden; ALWAYS views stay up.
            if (view.ViewType == UIView.UIViewType.FULL)
            {
                for (int i = 0; i < viewList.Count; i++)
                {
                    if (viewList[i].ViewType != UIView.UIViewType.ALWAYS)
                    {
                        viewList[i].Hide(true);
                    } 
                }
            }

            viewList.Add(viewDic[name]);

            AddViewToCanvas(view, canvasName);
            view.Show();
            // callback receives the view after Show has run.
            if (callback != null)
            {
                callback(view);
            }
        }

        public void CloseView(string name)
        {
            if (!viewDic.ContainsKey(name))
            {
                return;
            }

            // Only closing a FULL view restores others. The walk goes down from the top, calling
            // Hide(false) until it reaches the next FULL view, and includes that view. Example:
            // with [A FULL, B, C FULL], closing C calls Hide(false) on B and then on A.
            bool isNeedRestore = viewDic[name].ViewType == UIView.UIViewType.FULL;
            UIView view = viewDic[name];
            viewDic.Remove(name);
            viewList.RemoveAll(s => s.name == name);


            if (isNeedRestore)
            {
                for (int i = viewList.Count - 1; i >= 0; i--)
                {
                    viewList[i].Hide(false);
                    if (viewList[i].ViewType == UIView.UIViewType.FULL)
                    {
                        break;
                    }
                }
            }

            // Close runs after the bookkeeping, when viewDic and viewList no longer hold the view.
            view.Close();
        }

        public string GetTopViewName()
        {
            if (viewList.Count > 0)
            {
                // Returns the top view's UpdateKey, or "" when nothing is shown.
                return viewList[viewList.Count - 1].UpdateKey;
            }
            return "";
        }

     
        #region 外部通信模块

        /// <summary>
        /// Returns null for a view that was never loaded or has already been closed.
        /// </summary>
        public UIView GetView(string name)
        {
            if (!viewDic.ContainsKey(name))
            {
                return null;
            }

            return viewDic[name];
        }

        #endregion
    }
}
