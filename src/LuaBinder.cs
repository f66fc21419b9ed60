using System;
using LuaInterface;

/// <summary>
/// Registers every wrap with the Lua state. Classes go under the module of their namespace
/// (ValsaTor.X), nested types under their outer class (ValsaTor.GlobalSettings.GameSettings), and
/// each base type is registered before the types that name it, so that lookups fall back to it.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		L.BeginModule(null);
		L.BeginModule("ValsaTor");

		// IManager<T> bases, named IManager_ValsaTor_T by their wraps.
		ValsaTor_IManager_ValsaTor_AppUpgradeMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_AssetBundleMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_AssetMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_AudioManagerWrap.Register(L);
		ValsaTor_IManager_ValsaTor_CameraMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_CompressMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_CoroutineMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_HttpManagerWrap.Register(L);
		ValsaTor_IManager_ValsaTor_InputManagerWrap.Register(L);
		ValsaTor_IManager_ValsaTor_LogHelperWrap.Register(L);
		ValsaTor_IManager_ValsaTor_LuaFrameWorkWrap.Register(L);
		ValsaTor_IManager_ValsaTor_MessageMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_RayCastMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_TimeMgrWrap.Register(L);
		ValsaTor_IManager_ValsaTor_UIManagerWrap.Register(L);
		ValsaTor_IManager_ValsaTor_WWWToolsWrap.Register(L);

		// Managers.
		ValsaTor_AssetBundleMgrWrap.Register(L);
		ValsaTor_AssetMgrWrap.Register(L);
		ValsaTor_AudioManagerWrap.Register(L);
		ValsaTor_HttpManagerWrap.Register(L);
		ValsaTor_InputManagerWrap.Register(L);
		ValsaTor_LogHelperWrap.Register(L);
		ValsaTor_LuaFrameWorkWrap.Register(L);
		ValsaTor_MessageMgrWrap.Register(L);
		ValsaTor_RayCastMgrWrap.Register(L);
		ValsaTor_WWWToolsWrap.Register(L);

		// UI: UIUpdateGroup before the classes derived from it.
		ValsaTor_UIUpdateGroupWrap.Register(L);
		ValsaTor_UIViewWrap.Register(L);
		ValsaTor_UIItemWrap.Register(L);
		ValsaTor_UIPagingGridWrap.Register(L);
		ValsaTor_UIFixedGridWrap.Register(L);
		ValsaTor_UIUpdateNodeWrap.Register(L);
		ValsaTor_UIDragWrap.Register(L);
		ValsaTor_UIDragGroupWrap.Register(L);
		ValsaTor_UIDrawingBoardWrap.Register(L);
		ValsaTor_UIDropdownWrap.Register(L);
		ValsaTor_UIInputFieldWrap.Register(L);
		ValsaTor_UIJoystickWrap.Register(L);
		ValsaTor_UILabelWrap.Register(L);
		ValsaTor_UISliderWrap.Register(L);
		ValsaTor_UITextureWrap.Register(L);
		ValsaTor_UIToggleGroupWrap.Register(L);

		// Settings: GlobalSettings, then its nested types inside its class table, SettingsGroup first.
		ValsaTor_GlobalSettingsWrap.Register(L);
		L.BeginModule("GlobalSettings");
		ValsaTor_GlobalSettings_SettingsGroupWrap.Register(L);
		ValsaTor_GlobalSettings_ConnectionSettingsWrap.Register(L);
		ValsaTor_GlobalSettings_DotSettingsWrap.Register(L);
		ValsaTor_GlobalSettings_GameSettingsWrap.Register(L);
		ValsaTor_GlobalSettings_LauncherSettingsWrap.Register(L);
		ValsaTor_GlobalSettings_TaskSettingsWrap.Register(L);
		ValsaTor_GlobalSettings_DiamondRecordInfoWrap.Register(L);
		ValsaTor_GlobalSettings_EventStructWrap.Register(L);
		ValsaTor_GlobalSettings_TreeSaveInfoWrap.Register(L);
		L.EndModule();

		L.EndModule();
		L.EndModule();

		// Scripts may hand functions to C# while their modules load, before LuaFrameWork's own call.
		DelegateFactory.Init();
	}
}
