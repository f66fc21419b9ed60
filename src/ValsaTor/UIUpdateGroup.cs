/*
 * Keeps a keyed index of UI elements under one RectTransform, so callers can set values or
 * visibility by string key. A serialized list built in the editor is mapped once, by each
 * element's UpdateKey, into mDicUpdateUI, either on Awake or on the first lookup. Elements added
 * at run time go into a separate dynamic map, and those attached as children are also tracked in a
 * list. OnReset passes resets down to nested groups and IReset elements, then hands the tracked
 * children back to AssetMgr and empties the dynamic map. Lookups search the static map before the
 * dynamic one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ValsaTor {

	/// <summary>
	/// UI元素
	/// </summary>
	[RequireComponent (typeof (RectTransform))]
	public class UIUpdateGroup : MonoBehaviour, IUIUpdatable ,IReset,IWrap{
		/// <summary>
		/// 需要被被调用的UI组件
		/// 主要用于设置为Reset回调
		/// </summary>
		[HideInInspector]
		[SerializeField]
		private List<UnityEngine.Object> mListUpdateUI = new List<UnityEngine.Object>();
		public List<UnityEngine.Object> ListUpdateUI {
			get {
				return mListUpdateUI;
			}
		}

		/// <summary>
		/// The key under which a parent group indexes this group.
		/// </summary>
		[SerializeField]
		private string mUpdateKey;
		/// <summary>
		/// Dic格式,所有子组件参与类似逻辑,如增添其他组件而不需要重复劳动
		/// 增添组件添加更新索引.派发更新(Update)
		/// </summary>
		private Dictionary<string,IUIUpdatable>	mDicUpdateUI = new Dictionary<string, IUIUpdatable>();

		/// <summary>
		/// 动态添加UI
		/// </summary>
		protected Dictionary<string,IUIUpdatable>	mDicDynamicUI = new Dictionary<string, IUIUpdatable>();
		/// <summary>
		/// GameObjects reparented here by AddUI with aschild; OnReset recovers all of them.
		/// </summary>
		protected List<GameObject> 					mListDynamicUIChild = new List<GameObject>();

		protected RectTransform mRectTransform;
		public RectTransform rectTransform{
			get{
				// Looked up on first access and cached afterwards.
				if(mRectTransform == null){
					mRectTransform = gameObject.GetComponent<RectTransform>();
				}
				return mRectTransform;
			}
		}

		public string UpdateKey{
			get{
				return mUpdateKey;
			}
			set{
				mUpdateKey = value;
			}
		}

		public void SetActive (bool active)
		{
            this.gameObject.SetActive(active);
		}

		/// <summary>
		/// Empty, so setting a value on a group through a parent's SetKValue has no effect.
		/// </summary>
		public void SetValue (object value)
		{

		}

		public void SetKValue(string key,object value){
			
			// GetUI returns the element's Target; the cast yields null for unknown keys or for
			// targets that are not IUIUpdatable, and then nothing happens.
			var ui = GetUI(key) as IUIUpdatable;
			if(ui != null){
				ui.SetValue(value);
			}
		}

		public void SetKActive(string key,bool value){

			var ui = GetUI(key) as IUIUpdatable;
			if(ui != null){
				ui.SetActive(value);
			}
		}

		/// <summary>
		/// 组件
		/// </summary>
		/// <value>The target.</value>
		public UnityEngine.Object Target{
			get{ return this; }
		}

		/// <summary>
		/// Guards the one-time mapping; setting it back to false lets the next lookup map the list
		/// again, skipping keys already present.
		/// </summary>
		private bool mIsAlreadyMapList = false;
		public bool IsAlreadyMapList{
			set{
				mIsAlreadyMapList = value;
			}
			get{
				return mIsAlreadyMapList;
			}
        }


		/// <summary>
		/// 映射并解析列表为map
		/// </summary>
		private void WrapUIUpdateListToMap(){
			if(mIsAlreadyMapList){
				return;
			}
			if(mListUpdateUI != null){
				for(int i = 0 ; i < mListUpdateUI.Count;i++){
					var iuis = mListUpdateUI[i] as IUIUpdatable;
					// Entries that are not IUIUpdatable, or that have no Target, are skipped.
					if(iuis != null && iuis.Target != null){
						// On a duplicate key the first element stays mapped and the later one is
						// only logged.
						if(!mDicUpdateUI.ContainsKey(iuis.UpdateKey)){
							mDicUpdateUI.Add(iuis.UpdateKey,iuis);
						}else{
							LogHelper.Log(string.Format("Same Update Key [{0}] in UI[{1}]",this.name,iuis.UpdateKey));
						}
					}
				}
			}
			mIsAlreadyMapList = true;
		}

		void Awake(){
			// GetUI and CheckUI call the same guarded method, so lookups made before Awake still
			// find mapped elements.
			WrapUIUpdateListToMap ();
		}

		public void AddUI(IUIUpdatable obj){
			AddUI (obj, false);
		}
		/// <summary>
		/// 创建对应ui已经添加到UIGroup中
		/// </summary>
		/// <returns>The UI.</returns>
		/// <param name="itemName">Item name.</param>
		public UIItem CreateUI(string itemName){
			if (!string.IsNullOrEmpty (itemName)) {
				// Loads the prefab through AssetMgr and reparents it without keeping its world
				// position; the item is put in neither map, so callers register it with AddUI if
				// they need lookups by key.
				var item = IManager<AssetMgr>.Instance.LoadUI(itemName,ABUnLoadType.UN_LOAD_IN_NO_REF);
				if (item != null) {
					var iu = item.GetComponent<UIItem> ();
					var go = iu.gameObject;
					go.transform.SetParent (this.transform,false);
					go.transform.localScale = Vector3.one;
					return iu;
				}
			}
			return null;
		}
		/// <summary>
		/// 添加动态Update控件
		/// </summary>
		/// <param name="iuiupdate"></param>
		public void AddUI(IUIUpdatable iuiupdate,bool aschild){
			// Only elements with a non-empty key and a live Target are registered; a key already
			// present keeps its first element.
			if(iuiupdate != null && !string.IsNullOrEmpty(iuiupdate.UpdateKey)){
				if (iuiupdate.Target != null) {
					var key = iuiupdate.UpdateKey;
					if (!mDicDynamicUI.ContainsKey(key)) {
						mDicDynamicUI.Add (key,iuiupdate);
					}
				}
			}
			// Reparenting runs whether or not the key was registered above, and it adds the object
			// to the list that OnReset recovers.
			if (aschild) {
				var go = (iuiupdate.Target as MonoBehaviour).gameObject;
				go.transform.SetParent (this.transform,false);
				go.transform.localScale = Vector3.one;
				this.mListDynamicUIChild.Add (go);
			}
		}

		/// <summary>
		/// 映射动态的UI更新键值
		/// </summary>
		/// <param name="newKey">New key.</param>
		/// <param name="oldKey">Old key.</param>
		/// <param name="iuiupdate">Iuiupdate.</param>
		public void MapDynamicUIUpdateKey(string newKey,string oldKey,IUIUpdatable iuiupdate){
			// Moves an element to a new key in the dynamic map; the new key overwrites any element
			// already stored under it.
			if (newKey == oldKey) {
				return;
			}
			if (mDicDynamicUI.ContainsKey (oldKey)) {
				mDicDynamicUI.Remove(oldKey);
			}
			if (mDicDynamicUI.ContainsKey (newKey)) {
				mDicDynamicUI [newKey] = iuiupdate;
			} else {
				mDicDynamicUI.Add (newKey, iuiupdate);
			}
		}

		public void RemoveUI(IUIUpdatable iuiupdate){
			// Removing by element defaults to no recovery, while removing by key alone defaults to
			// recovering the object.
			RemoveUI (iuiupdate.UpdateKey,false);
		}

		public void RemoveUI(IUIUpdatable iuiupdate,bool recover){
			RemoveUI (iuiupdate.UpdateKey, recover);
		}

		public void RemoveUI(string key){
			RemoveUI (key, true);
		}

		/// <summary>
		/// 移除动态Update控件
		/// </summary>
		/// <param name="key"></param>
		public void RemoveUI(string key,bool recover){
			// Removes the key from both maps; with recover, objects go back to AssetMgr, and
			// dynamic ones also leave the child list so OnReset does not recover them a second
			// time.
			if (mDicUpdateUI.ContainsKey (key)) {
				if(recover)IManager<AssetMgr>.Instance.Recover ((mDicUpdateUI[key].Target as MonoBehaviour).gameObject);
				mDicUpdateUI.Remove (key);
			}
			if (mDicDynamicUI.ContainsKey (key)) {
				if(recover){
					var go = (mDicDynamicUI[key].Target as MonoBehaviour).gameObject;
					IManager<AssetMgr>.Instance.Recover (go);
					mListDynamicUIChild.Remove (go);
				}
				mDicDynamicUI.Remove (key);
			}
		}

		public bool CheckUI(string key){
			// Maps the serialized list first, so the check also works before Awake.
			WrapUIUpdateListToMap ();
			if (mDicUpdateUI.ContainsKey (key)) {
				return true;
			}
			if (mDicDynamicUI.ContainsKey (key)) {
				return true;
			}
			return false;
		}

		public UnityEngine.Object GetUI(string key){
			WrapUIUpdateListToMap ();
			if (mDicUpdateUI.ContainsKey (key)) {
				return mDicUpdateUI[key].Target;
			}
			if (mDicDynamicUI.ContainsKey (key)) {
				return mDicDynamicUI[key].Target;
			}
			return null;
		}
		/// <summary>
		/// 页面重置(清空)
        /// 用于 扩展列表时重置自身组件
		/// </summary>
		public virtual void OnReset(){
			// Does nothing outside play mode, so calls made in the editor recover no objects.
			if(!Application.isPlaying){
				return;
			}
			for(int i = 0 ; i < mListUpdateUI.Count;i++){
				var objs = mListUpdateUI [i];
				// Skips this group itself to avoid resetting it recursively.
				if (objs != null && objs != this) {
					var resets = objs as UIUpdateGroup;
					var resetu = objs as IReset;
					// Nested groups are tested first so their virtual OnReset runs; other IReset
					// elements are reset directly.
					if (resets != null) {
						resets.OnReset ();
					} else if (resetu != null) {
						resetu.OnReset ();
					}
				}
			}

			// Dynamic elements are reset before the tracked children are recovered.
			foreach (var x in mDicDynamicUI.Values) {
				if (x != null) {
					var obj = x.Target;
					if (obj != this) {
						var resets = obj as UIUpdateGroup;
						var resetu = x as IReset;
						if (resets != null) {
							resets.OnReset ();
						} else if (resetu != null) {
							(obj as IReset).OnReset ();
						}
					}
				}
			}
			//清除受管理的组件
			for(int i = 0 ; i < mListDynamicUIChild.Count;i++){
				// Only children added with aschild are recovered; dynamic elements registered
				// without it stay in the scene but leave the map.
				IManager<AssetMgr>.Instance.Recover (mListDynamicUIChild[i]);
			}
			mDicDynamicUI.Clear();
			mListDynamicUIChild.Clear ();
			// Rotation is zeroed, while position and scale are left as they are.
			this.transform.localEulerAngles = Vector3.zero;
		}

		public void SetPosition(Vector3 value){
			this.transform.position = value;
		}
		public Vector3 GetPosition(){
			return this.transform.position;
		}
		public Vector2 GetAnchoredPosition(){
			return rectTransform.anchoredPosition;
		}

		public void SetAnchoredPosition(Vector2 pos){
			rectTransform.anchoredPosition = pos;
		}

		/// <summary>
		/// Axis 0 is horizontal and 1 is vertical, as in RectTransform.Axis; the size becomes the
		/// layout's preferred size along that axis, keeping the current anchors.
		/// </summary>
		public void FitContentSize(int axis){
			this.rectTransform.SetSizeWithCurrentAnchors (
				(RectTransform.Axis)axis,
				LayoutUtility.GetPreferredSize(rectTransform,axis)
			);
		}

		public void FitContentSize(){
			// Fits the width first, then the height.
			for(int i = 0 ; i < 2;i++){
				this.rectTransform.SetSizeWithCurrentAnchors (
					(RectTransform.Axis)i,
					LayoutUtility.GetPreferredSize(rectTransform,i)
				);
			}
		}

		//------------------------------------------------------------
		[NonSerialized]
		public UIContent[] SubListContents;
		/// <summary>
		/// Shows the first sub content whose UpdateKey matches the name; a miss is logged only when
		/// the array exists.
		/// </summary>
		public void ShowSubContent(string contentName){
			if (this.SubListContents != null) {
				bool isFound = false;
				for(int i = 0 ; i < SubListContents.Length;i++){
					var content = SubListContents[i];
					if(content != null && content.UpdateKey == contentName){
						isFound = true;
						content.Show (contentName);
						break;
					}
				}
				if (!isFound) {
					LogHelper.LogError(string.Format("No SubContent[{0}] in Content on ShowContent",contentName));
				}
			}
		}

		public void CloseSubContent(string contentName){
			if (this.SubListContents != null) {
				bool isFound = false;
				for(int i = 0 ; i < SubListContents.Length;i++){
					var content = SubListContents[i];
					if(content != null && content.UpdateKey == contentName){
						isFound = true;
						content.Close ();
						break;
					}
				}
				if (!isFound) {
					LogHelper.LogError(string.Format("No SubContent[{0}] in Content on CloseContent",contentName));
				}
			}
		}

		/// <summary>
		/// 构建 界面组件元素索引
		/// </summary>
		[ContextMenu("Build UI Update List")]
		public void BuildUIUpdateList() {
            // Context menu action that rebuilds the serialized list; because mapping runs once, a
            // rebuild at run time leaves the maps unchanged unless IsAlreadyMapList is cleared.
            mListUpdateUI = UIUpdateTools.BuildUpdateList(this);
		}

		[ContextMenu("Print UI Update Group")]
		public void PrintGroup(){
			if (this.mListUpdateUI == null) {
				return;
			}
			string content = "";
			for(int i = 0 ; i < mListUpdateUI.Count; i++){
				if(mListUpdateUI[i] != null){
					content += string.Format("[{0}]<{1}>\n",(mListUpdateUI[i] as IUIUpdatable).UpdateKey,mListUpdateUI[i].GetType());
				}
			}
			LogHelper.Log(content);
		}

		[ContextMenu("Refresh")]
		public void Refresh(){
			// Sends OnEnable to the components on this GameObject so they repeat their enable-time
			// setup; components without that method are ignored.
			this.SendMessage("OnEnable",SendMessageOptions.DontRequireReceiver);
		}
	}
}
