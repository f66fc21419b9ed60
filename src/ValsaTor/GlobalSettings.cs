using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;

namespace ValsaTor
{
    /// <summary>
    /// 全局配置. The settings groups of the game, kept in one JSON file at
    /// PathSettings.GlobalSettingsSavePath. Instance is made and loaded on first use.
    /// </summary>
    public class GlobalSettings : ScriptableObject
    {
        private static readonly object gate = new object();
        private static GlobalSettings instance;

        public static GlobalSettings Instance
        {
            get
            {
                lock (gate)
                {
                    if (instance == null)
                    {
                        instance = CreateInstance<GlobalSettings>();
                        Load();
                    }
                    return instance;
                }
            }
            set { instance = value; }
        }

        public ConnectionSettings Connection = new ConnectionSettings();
        public LauncherSettings Launch = new LauncherSettings();
        public GameSettings Game = new GameSettings();
        public TaskSettings Task = new TaskSettings();
        public DotSettings Dot = new DotSettings();
        public UnSerializeSettings UnSerialize = new UnSerializeSettings();

        /// <summary>
        /// Writes every group of Instance to the save file, each as an object of its fields.
        /// </summary>
        public static void Save()
        {
            GlobalSettings s = Instance;
            JsonWriter writer = new JsonWriter { PrettyPrint = true };
            writer.WriteObjectStart();
            WriteGroup(writer, "Connection", s.Connection);
            WriteGroup(writer, "Launch", s.Launch);
            WriteGroup(writer, "Game", s.Game);
            WriteGroup(writer, "Task", s.Task);
            WriteGroup(writer, "Dot", s.Dot);
            WriteGroup(writer, "UnSerialize", s.UnSerialize);
            writer.WriteObjectEnd();
            string path = PathSettings.GlobalSettingsSavePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, writer.ToString());
        }

        /// <summary>
        /// Reads the save file into Instance. A group missing from the file keeps its current
        /// object; a field missing from a group gets its default. No file: nothing changes.
        /// </summary>
        public static void Load()
        {
            string path = PathSettings.GlobalSettingsSavePath;
            if (!File.Exists(path))
            {
                return;
            }
            SaveFile file;
            try
            {
                file = JsonMapper.ToObject<SaveFile>(File.ReadAllText(path));
            }
            catch (Exception e)
            {
                Debug.LogWarning("GlobalSettings: cannot read " + path + ": " + e.Message);
                return;
            }
            GlobalSettings s = Instance;
            s.Connection = file.Connection ?? s.Connection;
            s.Launch = file.Launch ?? s.Launch;
            s.Game = file.Game ?? s.Game;
            s.Task = file.Task ?? s.Task;
            s.Dot = file.Dot ?? s.Dot;
            s.UnSerialize = file.UnSerialize ?? s.UnSerialize;
        }

        /// <summary>
        /// Only the public fields are written: the computed properties (SERVER_ADDR, DeviceId,
        /// Time) are not settings.
        /// </summary>
        private static void WriteGroup(JsonWriter writer, string name, SettingsGroup group)
        {
            writer.WritePropertyName(name);
            writer.WriteObjectStart();
            foreach (FieldInfo field in group.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                writer.WritePropertyName(field.Name);
                JsonMapper.ToJson(field.GetValue(group), writer);
            }
            writer.WriteObjectEnd();
        }

        private class SaveFile
        {
            public ConnectionSettings Connection;
            public LauncherSettings Launch;
            public GameSettings Game;
            public TaskSettings Task;
            public DotSettings Dot;
            public UnSerializeSettings UnSerialize;
        }

        /// <summary>
        /// Parses a JSON value; an empty string gives null.
        /// </summary>
        private static T FromJson<T>(string json) where T : class
        {
            return string.IsNullOrEmpty(json) ? null : JsonMapper.ToObject<T>(json);
        }

        /// <summary>
        /// Replaces the items of list with those of a JSON array, keeping the list object.
        /// </summary>
        private static void Refill<T>(List<T> list, string json)
        {
            List<T> items = FromJson<List<T>>(json);
            list.Clear();
            if (items != null)
            {
                list.AddRange(items);
            }
        }

        /// <summary>
        /// Sets list[index], first growing the list with zeros up to index.
        /// </summary>
        private static void SetAt(List<int> list, int index, int value)
        {
            while (list.Count <= index)
            {
                list.Add(0);
            }
            list[index] = value;
        }

        private static EventStruct FindEvent(List<EventStruct> list, int id, bool add)
        {
            EventStruct e = list.Find(x => x.id == id);
            if (e == null && add)
            {
                e = new EventStruct { id = id };
                list.Add(e);
            }
            return e;
        }

        [Serializable]
        public class SettingsGroup
        {
        }

        /// <summary>
        /// Server addresses and routes, and the account as the server last reported it.
        /// </summary>
        [Serializable]
        public class ConnectionSettings : SettingsGroup
        {
            public string SERVER_ADDR_EDITOR = "http://127.0.0.1:8090";
            public string SERVER_ADDR_DEVICE = "http://127.0.0.1:8090";
            public string SERVER_API_HTTPS_AUTH = "/api/auth";
            public string SERVER_API_HTTPS_SYNC = "/api/sync";
            public string SERVER_API_HTTPS_SYNC_STATE = "/api/sync_state";
            public string SERVER_API_HTTPS_GET_GOLD = "/api/get_gold";
            public string SERVER_API_HTTPS_GET_RMB = "/api/get_rmb";
            public string SERVER_API_HTTPS_GET_GOLD_HISTORY = "/api/gold_history";
            public string SERVER_API_HTTPS_VERTIFY = "/api/verify";
            public string SERVER_API_HTTPS_GET_USERINFO = "/api/userinfo";
            public string SERVER_API_HTTPS_BIND_WECHAT = "/api/bind_wechat";
            public string SERVER_API_HTTPS_LUCKYDRAW = "/api/luckydraw";
            public string SERVER_API_HTTPS_GET_TIME = "/api/time";
            public string Token = "";
            public string OsName = "android";
            public string AppPackageName = "com.valsator.game";
            public string AppVersion = "1.0.0";
            public string Openid = "";
            public string Unionid = "";
            public string HeadUrl = "";
            public bool IsVertify;
            public bool IsGuest;
            public bool IsNewUser;
            public string UserId = "";
            public double RegisterTime;
            public double LastPushUserTime;
            public long IsUpdate;
            public int UpdateMode;
            public int UpdateType;
            public string UpdateUrl = "";

            /// <summary>
            /// The device address on a phone, the editor address elsewhere.
            /// </summary>
            public string SERVER_ADDR
            {
                get { return Application.isMobilePlatform ? SERVER_ADDR_DEVICE : SERVER_ADDR_EDITOR; }
            }

            /// <summary>
            /// SdkManager's stored device id when it runs, else the system's identifier.
            /// </summary>
            public string DeviceId
            {
                get { return SdkManager.Instance != null ? SdkManager.Instance.GetPhoneIMEI() : SystemInfo.deviceUniqueIdentifier; }
            }

            /// <summary>
            /// The local time now, in whole seconds since 1970-01-01 UTC.
            /// </summary>
            public string Time
            {
                get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(); }
            }
        }

        /// <summary>
        /// The launcher steps. With the defaults a start neither decompresses nor checks for
        /// updates; IsFirstPlay stays true until a first decompress has run.
        /// </summary>
        [Serializable]
        public class LauncherSettings : SettingsGroup
        {
            public bool IsCheckVersion;
            public bool IsDecompress;
            public bool IsFirstPlay = true;
            public bool EditorRunAb;
            public float CompressInterval = 0.1f;
            public float WWWInterval = 0.1f;
            public float OperationInterval = 0.5f;
            public string BuildTime = "";
        }

        [Serializable]
        public class GameSettings : SettingsGroup
        {
            public DevType devType = DevType.Debug;
            public bool IsLogined;
            public bool IsBind;
            public uint Money;
            public uint Diamond;
            public int IdiomLevel;
            public int IdiomHintNum;
            public int PlayerLevel;
            public int CompoundNum;
            public string Name = "";
            public string HeadUrl = "";
            public int TeachGuideId;
            public int TeachStepId;
            public int FishNum;
            public int LastBoxTime;
            public double TodayDiamond;
            public double TotalDiamond;
            public int TruntableFreeNum;
            public TreeSaveInfo TreeInfo = new TreeSaveInfo();
            public List<int> CompoundList = new List<int>();
            public List<int> RecordCompoundList = new List<int>();
            public List<EventStruct> WithdrawList = new List<EventStruct>();
            public List<DiamondRecordInfo> DiamondRecordList = new List<DiamondRecordInfo>();

            /// <summary>CompoundList as a JSON array of numbers, e.g. [3,0,5].</summary>
            public string GetCompoundListToJson()
            {
                return JsonMapper.ToJson(CompoundList);
            }

            /// <summary>RecordCompoundList as a JSON array of numbers.</summary>
            public string GetCompoundRecordToJson()
            {
                return JsonMapper.ToJson(RecordCompoundList);
            }

            /// <summary>Replaces CompoundList with a JSON array of numbers ("" empties it).</summary>
            public void SetCompoundListFromJson(string json)
            {
                Refill(CompoundList, json);
            }

            /// <summary>Replaces RecordCompoundList with a JSON array of numbers ("" empties it).</summary>
            public void SetCompoundRecordFromJson(string json)
            {
                Refill(RecordCompoundList, json);
            }

            /// <summary>TreeInfo from a JSON object of its fields, e.g. {"TreeLevel":2}; "" resets it.</summary>
            public void SetTreeSaveInfoFromJson(string json)
            {
                TreeInfo = FromJson<TreeSaveInfo>(json) ?? new TreeSaveInfo();
            }

            public string GetTreeSaveInfoToJson()
            {
                return JsonMapper.ToJson(TreeInfo);
            }

            /// <summary>CompoundList[index] = value, growing the list with zeros as needed.</summary>
            public void SetCompoundData(int index, int value)
            {
                SetAt(CompoundList, index, value);
            }

            /// <summary>RecordCompoundList[index] = value, growing the list with zeros as needed.</summary>
            public void SetCompoundRecord(int index, int value)
            {
                SetAt(RecordCompoundList, index, value);
            }

            /// <summary>Sets the withdraw entry with this id, adding it if missing.</summary>
            public void SetWithdrawData(int id, int progress, int total)
            {
                EventStruct e = FindEvent(WithdrawList, id, true);
                e.Progress = progress;
                e.Total = total;
            }

            /// <summary>The withdraw entry with this id, or null.</summary>
            public EventStruct GetWithdrawData(int id)
            {
                return FindEvent(WithdrawList, id, false);
            }
        }

        [Serializable]
        public class TaskSettings : SettingsGroup
        {
            public int lastDailyRefresh;
            public int signIndex;
            public int lasiSignTime;
            public List<EventStruct> m_taskList = new List<EventStruct>();

            /// <summary>The task with this id, or null.</summary>
            public EventStruct GetTask(int id)
            {
                return FindEvent(m_taskList, id, false);
            }

            /// <summary>Sets the task's progress and total, adding the task if missing.</summary>
            public void SetTaskProgress(int id, int progress, int total)
            {
                EventStruct e = FindEvent(m_taskList, id, true);
                e.Progress = progress;
                e.Total = total;
            }

            /// <summary>Marks the task done: full progress and Status 1, adding it if missing.</summary>
            public void CompleteTask(int id)
            {
                EventStruct e = FindEvent(m_taskList, id, true);
                e.Progress = e.Total;
                e.Status = 1;
            }
        }

        /// <summary>
        /// Analytics flags: FirstOpenGame stays true until the first-open event has been sent.
        /// </summary>
        [Serializable]
        public class DotSettings : SettingsGroup
        {
            public bool FirstOpenGame = true;
        }

        [Serializable]
        public class UnSerializeSettings : SettingsGroup
        {
        }

        [Serializable]
        public class TreeSaveInfo
        {
            public int MaxPlayerLevel;
            public int MaxHomeLevel;
            public int MaxTreeLevel;
            public int TreeEndTime;
            public int CdIndex;
            public int TreeLevel;
            public int HomeLevel;
        }

        /// <summary>
        /// A task or withdraw entry keyed by id. Status 0: in progress, 1: completed.
        /// </summary>
        [Serializable]
        public class EventStruct
        {
            public int id;
            public int Progress;
            public int Total;
            public int Status;
        }

        [Serializable]
        public class DiamondRecordInfo
        {
            public string time = "";
            public string desc = "";
            public double diamond;
        }
    }
}
