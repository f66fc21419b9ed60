using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ValsaTor;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValsaTor.Tests
{
    /// <summary>
    /// Starts the game the way examples/Host does, in one temporary player folder for the whole
    /// test run (PathSettings reads the paths once), and records the log.
    /// </summary>
    public static class TestGame
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "valsator-tests-" + Environment.ProcessId);
        public static readonly List<string> Log = new List<string>();

        /// <summary>Sets the paths when the test assembly loads, before any test can read PathSettings.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Load()
        {
        }

        static TestGame()
        {
            Directory.CreateDirectory(Root);
            Program.Configure(new Dictionary<string, string>
            {
                { "data", Path.Combine(Root, "Data") },
                { "persistent", Path.Combine(Root, "Persistent") },
            });
            Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(text); };
        }

        /// <summary>The shipped content (data/) as an installed game has it in its player folder.</summary>
        public static string Shipped(string relative, [System.Runtime.CompilerServices.CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "../../data", relative);
        }

        /// <summary>A fresh start: the old scene and managers gone, default settings, the shipped
        /// Main.lua in place, the start scene built and a first frame run.</summary>
        public static void Start(Action<GlobalSettings> settings = null)
        {
            IManager.DisposeAll();
            EngineLoop.UnloadScene();
            Directory.CreateDirectory(Path.GetDirectoryName(PathSettings.MainLuaPath));
            File.Copy(Shipped("RuntimeEncrypt/64/Main.lua"), PathSettings.MainLuaPath, true);
            File.Delete(PathSettings.GlobalSettingsSavePath);
            GlobalSettings.Instance = null;
            if (settings != null) settings(GlobalSettings.Instance);
            lock (Log) Log.Clear();
            Program.BuildScene();
            EngineLoop.Step(1f / 60);
        }

        public static void Frames(int count, float delta = 1f / 60)
        {
            for (int i = 0; i < count; i++) EngineLoop.Step(delta);
        }

        /// <summary>Runs frames until the condition holds; fails after the given real-time limit.</summary>
        public static void Until(Func<bool> condition, float seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met in " + seconds + " s");
                EngineLoop.Step(1f / 60);
                System.Threading.Thread.Sleep(1);
            }
        }

        public static List<string> Logged(string prefix)
        {
            lock (Log) return Log.FindAll(l => l.StartsWith(prefix));
        }
    }
}
