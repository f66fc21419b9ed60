/*
 * Hosts the Lua runtime as a manager. The InitialLua coroutine creates the state and runs the
 * tolua base scripts and main.lua. It then takes the net and event handlers and mirrors the Lua
 * source folders as nested tables under the global Lua and in the lm_package map. A worker thread
 * runs every module file, stores each file's result in its folder's table, and sets the ready
 * flag. That flag turns on the per-frame LuaUpdate and lets LUA event messages reach
 * OnHandleEventMsg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using System;
using System.IO;

namespace ValsaTor
{
    public class LuaFrameWork : IManager<LuaFrameWork>
    {
        private LuaState mLuastate;
        private LuaFunction lfHandleNetMsg;
        private LuaFunction lfHandleEventMsg;
        /// <summary>
        /// Set only by InitLuaModules when module loading ends, even if loading stopped on an
        /// error. InitialLua waits on it, and OnUpdate returns early until it is true.
        /// </summary>
        private bool isLuaFrameworkInit = false;

        /// <summary>
        /// Maps each dotted folder key, built from the root folder name down, to its folder.
        /// CreateLuaModulesPackage fills it and LoadAllLuaModulesFile reads it.
        /// </summary>
        private Dictionary<string, DirectoryInfo> mModulePackages = new Dictionary<string, DirectoryInfo>();
        /// <summary>
        /// Sets the load order: modules run package by package in this sequence. A key matches a
        /// package when it contains that text, so Lua.datas.items loads together with Lua.datas.
        /// </summary>
        private string[] packages = { "Lua.datas", "Lua.define", "Lua.protols", "Lua.tools", "Lua.global", "Lua.struct", "Lua.model", "Lua.works" };
        public LuaFunction LFHandleEventMsg
        {
            get { return lfHandleEventMsg; }
        }

        public LuaFunction LFHandleNetMsg
        {
            get { return lfHandleNetMsg; }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void OnUpdate()
        {
            if (!isLuaFrameworkInit) return;
            mLuastate.LuaUpdate(Time.deltaTime, Time.unscaledDeltaTime);
            return;
        }
        /// <summary>
        /// 执行lua文件中的数据
        /// 包括建立数据结构
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool DoLuaFile(string path)
        {
            try
            {
                // A thrown exception is logged and reported as false, so callers have one failure
                // path. loadLuaFileInModules reads the results or the error text that this call
                // leaves on the Lua stack.
                return LuaDLL.luaL_dofile(mLuastate.LuaGetL(), path);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return false;
            }
        }
        /// <summary>
        /// 打开基础的lua类功能
        /// </summary>
        private void OpenLuaBaseLibs()
        {
            // The return values are ignored, so a file that fails does not stop the files after
            // it.
            DoLuaFile(PathSettings.ToLuaPath + "tolua.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Mathf.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Vector3.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Quaternion.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Vector2.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Vector4.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Color.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Ray.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Bounds.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/RaycastHit.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Touch.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/LayerMask.lua");
            DoLuaFile(PathSettings.ToLuaPath + "UnityEngine/Plane.lua");
            DoLuaFile(PathSettings.ToLuaPath + "System/TypeOf.lua");
            DoLuaFile(PathSettings.ToLuaPath + "System/ValueType.lua");
            DoLuaFile(PathSettings.ToLuaPath + "System/Reflection/BindingFlags.lua");
        }
        /// <summary>
        /// 调用Lua函数
        /// </summary>
        /// <param name="method"></param>
        public void CallLuaFunction(string method)
        {
            if (mLuastate != null)
            {
                // The function handle is used for one call and then disposed. If there is no state
                // or no such function, nothing runs.
                LuaFunction luaFunc = mLuastate.GetFunction(method, true);
                if (luaFunc != null)
                {
                    luaFunc.Call();
                    luaFunc.Dispose();
                    luaFunc = null;
                }
            }
        }
        /// <summary>
        /// 初始化LuaState
        /// </summary>
        private void InitialLuaState()
        {
            mLuastate = new LuaState();
            // Bindings are registered before the base scripts run, and Start comes after both.
            LuaBinder.Bind(mLuastate);
            OpenLuaBaseLibs();
            mLuastate.Start();
        }

        /// <summary>
        /// 初始化静态类中的变量
        /// 
        /// 如果修改成Lua中声明的数据格式后，则只需要在Lua与C#桥接部分做修改
        /// 
        /// </summary>
        public IEnumerator InitialLua()
        {
            LogHelper.Log(string.Format("CPU架构 {0} 位", CommonTools.IsX86_x64 ? 32 : 64));
            InitialLuaState();

            // 从LuaResources中获取为main.lua文件
            mLuastate.DoFile(PathSettings.MainLuaPath);
            // Both handlers are looked up right after main.lua runs, so they must exist by then.
            // Either can be null, and OnHandleEventMsg checks for that.
            lfHandleNetMsg = mLuastate.GetFunction("OnHandleNetMsg", true);
            lfHandleEventMsg = mLuastate.GetFunction("OnHandleEventMsg", true);

            mModulePackages.Clear();
            // This only builds the empty table tree and the key map; no module file runs until the
            // worker thread starts.
            CreateLuaModulesPackage(PathSettings.LuaPath, mModulePackages);

            yield return null;
            // Module loading runs off the main thread while this coroutine polls the flag once per
            // frame. LUA events are taken only after it, so the main thread never uses the Lua
            // state while the worker does.
            new System.Threading.Thread(InitLuaModules).Start();
            while (!isLuaFrameworkInit) yield return null;
            IManager<MessageMgr>.Instance.AddReceicer(EventMsgType.LUA, OnHandleEventMsg);

            // These steps run only after the modules are loaded and the event receiver is added.
            // OnMainStart is called one frame later.
            DelegateFactory.Init();
            mLuastate.Collect();
            System.GC.Collect();
            yield return null;
            CallLuaFunction("OnMainStart");
        }

        /// <summary>
        /// 构建Lua文件夹下所有的模块表
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dicinfos"></param>
        private void CreateLuaModulesPackage(string path, Dictionary<string, DirectoryInfo> dicinfos)
        {
            // A missing folder is logged, and the tables and the map are left unchanged.
            if (mLuastate == null || dicinfos == null) return;
            if (!Directory.Exists(path))
            {
                LogHelper.LogError(string.Format("Directory[{0}] is not exist", path));
                return;
            }

            // Restoring the saved top at the end drops every value pushed here, even after an
            // exception. The two blocks below get or create the globals lm_package and Lua and
            // leave them on the stack in that order.
            int oldTop = mLuastate.LuaGetTop();
            try
            {
                //创建模块Map
                mLuastate.LuaGetGlobal("lm_package");
                if (mLuastate.LuaIsNil(-1))
                {
                    mLuastate.LuaRemove(-1);
                    mLuastate.LuaCreateTable(0, 0);
                    mLuastate.LuaPushValue(-1);
                    mLuastate.LuaSetGlobal("lm_package");
                }

                //创建全局表
                mLuastate.LuaGetGlobal("Lua");
                if (mLuastate.LuaIsNil(-1))
                {
                    mLuastate.LuaRemove(-1);
                    mLuastate.LuaCreateTable(0, 0);
                    mLuastate.LuaPushValue(-1);
                    mLuastate.LuaSetGlobal("Lua");
                }

                // With the stack holding lm_package, Lua, Lua, this stores lm_package.Lua = Lua.
                // It leaves the Lua table on top as the parent for the walk.
                mLuastate.LuaPushValue(-1);
                mLuastate.LuaSetField(-3, "Lua");

                DirectoryInfo root = new DirectoryInfo(path);
                // The root folder's own name begins every key. For example, a root named Lua with
                // a subfolder datas gives the key Lua.datas.
                IterLoadLuaModulesPackage(root, root.Name, dicinfos);
            }
            catch (Exception e) { LogHelper.LogError(e.Message); }

            mLuastate.LuaSetTop(oldTop);
        }

        /// <summary>
        /// 遍历加载Lua的Modules中的文件
        /// </summary>
        /// <param name="root"></param>
        /// <param name="absPath"></param>
        /// <param name="dicinfos"></param>
        private void IterLoadLuaModulesPackage(DirectoryInfo root, string absPath, Dictionary<string, DirectoryInfo> dicinfos)
        {
            // 遍历子目录
            DirectoryInfo[] infos = root.GetDirectories();
            // Expects the parent table on top of the stack and leaves the stack as it found it.
            // For each subfolder it gets or creates lm_package[key] and drops lm_package so the
            // child table is on top. It then recurses with the child as the new parent and finally
            // stores it as parent[folder name]. Example: Lua/datas/items makes Lua.datas.items and
            // lm_package['Lua.datas.items'] the same table.
            if (infos != null && infos.Length > 0)
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    string fullName = string.Format("{0}.{1}", absPath, infos[i].Name);
                    // Dictionary.Add throws on a repeated key. The exception ends the walk and is
                    // logged by CreateLuaModulesPackage; InitialLua clears the map before the walk
                    // starts.
                    dicinfos.Add(fullName, infos[i]);
                    // 创建 lm_package
                    mLuastate.LuaGetGlobal("lm_package");
                    mLuastate.LuaGetField(-1, fullName);
                    if (mLuastate.LuaIsNil(-1))
                    {
                        mLuastate.LuaRemove(-1);
                        mLuastate.LuaCreateTable(0, 0);
                        mLuastate.LuaPushValue(-1);
                        mLuastate.LuaSetField(-3, fullName);
                    }
                    mLuastate.LuaRemove(-2);

                    IterLoadLuaModulesPackage(infos[i], fullName, dicinfos);
                    // The child table is on top with the parent just below it, so this pops the
                    // child into the parent under the bare folder name.
                    mLuastate.LuaSetField(-2, infos[i].Name);
                }
            }
        }
        /// <summary>
        /// 处理Event事件消息
        /// </summary>
        /// <param name="eventkey"></param>
        /// <param name="param"></param>
        private void OnHandleEventMsg(object eventkey, object param)
        {
            if (lfHandleEventMsg == null)
            {
                LogHelper.LogError("lfHandleEventMsg is null,Lua Event Msg Error");
                return;
            }

            try
            {
                lfHandleEventMsg.BeginPCall();
                // A null param throws here and goes to the catch, which ends the call.
                Type t = param.GetType();
                lfHandleEventMsg.Push(eventkey);
                // Types are compared exactly, so a subclass or any other array type falls to the
                // last branch and is pushed as one value. Example: key k with object[] {1, "a"}
                // reaches Lua as (k, 1, "a"). A click message passes only its ExtendParam items
                // after the key.
                if (t == typeof(UIMsgClickable))
                {
                    UIMsgClickable uimc = (UIMsgClickable)param;
                    if (uimc.ExtendParam != null && uimc.ExtendParam.Length > 0)
                    {
                        for (int i = 0; i < uimc.ExtendParam.Length; i++)
                        {
                            lfHandleEventMsg.Push(uimc.ExtendParam[i]);
                        }
                    }
                }
                else if (t == typeof(object[]))
                {
                    object[] objs = param as object[];
                    for (int i = 0; i < objs.Length; i++)
                    {
                        lfHandleEventMsg.Push(objs[i]);
                    }
                }
                else
                {
                    lfHandleEventMsg.Push(param);
                }

                lfHandleEventMsg.PCall();
                lfHandleEventMsg.EndPCall();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                // Ending the call in the catch as well means every BeginPCall is matched by an
                // EndPCall.
                lfHandleEventMsg.EndPCall();
            }
        }

        private void InitLuaModules()
        {
            LoadAllLuaModulesFile(mModulePackages);
            isLuaFrameworkInit = true;
        }

        /// <summary>
        /// 加载所有Modules中的文件
        /// </summary>
        private void LoadAllLuaModulesFile(Dictionary<string, DirectoryInfo> dicinfos)
        {
            if (mLuastate == null || dicinfos == null) return;
            if (!Directory.Exists(PathSettings.LuaPath))
            {
                LogHelper.LogError(string.Format("Directory[{0}] is not exist", PathSettings.LuaPath));
                return;
            }
            // The saved top is restored even if a file's error aborted the loop. That error is
            // logged with its stack trace, and later modules are not loaded.
            int oldTop = mLuastate.LuaGetTop();
            try
            {
                // The outer loop over packages fixes the load order; within one package, modules
                // follow the dictionary's key order. A key that matches two package names is
                // visited twice, but the second visit skips the files already stored.
                for (int i = 0; i < packages.Length; i++)
                {
                    foreach (var item in dicinfos.Keys)
                    {
                        if (item.Contains(packages[i]))
                            loadLuaFileInModules(item, dicinfos[item]);
                    }
                }
            }
            catch (Exception e) { LogHelper.LogError(e.Message + "\n" + e.StackTrace); }
            mLuastate.LuaSetTop(oldTop);
        }
        /// <summary>
        /// 加载指定Modules中的Lua文件
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="dicinfo"></param>
        private void loadLuaFileInModules(string moduleName, DirectoryInfo dicinfo)
        {
            // After the next two pushes, slot oldTop+1 holds lm_package and oldTop+2 the module
            // table. Each file's lookup and result use slot oldTop+3.
            int oldTop = mLuastate.LuaGetTop();
            mLuastate.LuaGetGlobal("lm_package");
            mLuastate.LuaGetField(-1, moduleName);
            FileInfo[] files = dicinfo.GetFiles();
            if (files != null && files.Length > 0)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (Path.GetExtension(files[i].Name) != ".lua") continue;
                    // Example: Items.lua in Lua.datas is stored as lm_package['Lua.datas'].Items,
                    // which is the same table as Lua.datas.Items.
                    string fileName = files[i].Name.Replace(".lua", "");
                    //如果已经加载则跳过
                    mLuastate.LuaGetField(-1, fileName);
                    if (mLuastate.LuaIsNil(-1))
                    {
                        mLuastate.LuaRemove(-1);
                        //加载Lua文件
                        if (!DoLuaFile(files[i].FullName))
                        {
                            // The error text on top of the stack becomes the exception message.
                            // LoadAllLuaModulesFile catches the exception and stops loading.
                            throw new LuaInterface.LuaException(mLuastate.LuaToString(-1), LuaInterface.LuaException.GetLastError(), 1);
                        }
                        // Keeps the first result, or nil for a file that returns nothing.
                        mLuastate.LuaSetTop(oldTop + 3);
                        mLuastate.LuaSetField(-2, fileName);
                    }
                    else
                    {
                        mLuastate.LuaRemove(-1);
                    }
                }
            }
            mLuastate.LuaRemove(-1);

            mLuastate.LuaSetTop(oldTop);
        }

        /// <summary>
        /// 获取Lua的一些信息
        /// </summary>
        /// <returns></returns>
        public string GetLuaRefInfo()
        {
            // Runs a full Lua collection first, then counts the objects in the translator's back
            // map by runtime type and lists them from most to fewest. Example: three GameObjects
            // and one Transform give UnityEngine.GameObject : 3, then UnityEngine.Transform : 1,
            // one per line.
            LuaGC();
            LuaInterface.ObjectTranslator trans = LuaInterface.LuaState.GetTranslator(System.IntPtr.Zero);

            System.Collections.Generic.Dictionary<System.Type, int> dic = new System.Collections.Generic.Dictionary<System.Type, int>();
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Type, int>> list = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Type, int>>();
            foreach (System.Collections.Generic.KeyValuePair<object, int> entry in trans.objectsBackMap)
            {
                System.Type t = entry.Key.GetType();
                if (dic.ContainsKey(t))
                    dic[t]++;
                else dic.Add(t, 1);
            }
            foreach (var item in dic)
            {
                list.Add(item);
            }
            list.Sort((x, y) =>
            {
                return -x.Value.CompareTo(y.Value);
            });
            string str = "";
            foreach (System.Collections.Generic.KeyValuePair<System.Type, int> entry in list)
            {
                str += entry.Key.ToString() + " : " + entry.Value.ToString() + "\n";
            }
            return str;
        }

        public void LuaGC()
        {
            if (mLuastate != null)
            {
                mLuastate.LuaGC(LuaGCOptions.LUA_GCCOLLECT, 0);
            }
        }

        public string GetLuaRefUnityObject()
        {
            // Lists only the Unity objects held by the bridge, grouped as name(Type) with one
            // count per line. The order follows the dictionary, not the counts.
            LuaGC();
            string str = "";

            LuaInterface.ObjectTranslator trans = LuaState.GetTranslator(System.IntPtr.Zero);
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (System.Collections.Generic.KeyValuePair<object, int> entry in trans.objectsBackMap)
            {
                if (entry.Key is UnityEngine.Object)
                {
                    UnityEngine.Object o = entry.Key as UnityEngine.Object;
                    string name = "";
                    // Unity's overloaded equality reports a destroyed object as null while the
                    // reference is still live. Its type can still be read, and it is shown in red
                    // rich text.
                    if (o != null)
                    {
                        name = o.name + "(" + o.GetType().ToString() + ")";
                    }
                    else
                    {
                        name = "<color=#FF0000FF>UnDispose(" + o.GetType().ToString() + ")</color>";
                    }
                    if (!dic.ContainsKey(name))
                    {
                        dic.Add(name, 1);
                    }
                    else
                    {
                        dic[name]++;
                    }
                }

            }

            foreach (System.Collections.Generic.KeyValuePair<string, int> entry in dic)
            {
                str += entry.Key + "   |   " + entry.Value + "\n";
            }
            return str;
        }
    }
}
