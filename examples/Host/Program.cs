// The engine's part of a run: reads the paths and the server address from the arguments, builds
// the start scene in code, runs the frame loop until Application.Quit or the frame count, then
// disposes the managers.
//   --data DIR --persistent DIR --streaming DIR --server http://127.0.0.1:PORT --frames N
using System;
using System.Collections.Generic;
using UnityEngine;
using ValsaTor;

public static class Program
{
    public static int Main(string[] args)
    {
        Dictionary<string, string> options = Options(args);
        Configure(options);
        BuildScene();
        int frames = EngineLoop.Run(options.ContainsKey("frames") ? int.Parse(options["frames"]) : 0);
        Debug.Log("Frames run: " + frames);
        IManager.DisposeAll();
        return 0;
    }

    public static Dictionary<string, string> Options(string[] args)
    {
        Dictionary<string, string> options = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2) options[args[i].TrimStart('-')] = args[i + 1];
        return options;
    }

    /// <summary>Sets the engine's paths before anything reads them, then points the server
    /// addresses and the update URLs at the given server (or the settings' own address).</summary>
    public static void Configure(Dictionary<string, string> options)
    {
        string value;
        if (options.TryGetValue("data", out value)) Application.dataPath = System.IO.Path.GetFullPath(value);
        if (options.TryGetValue("persistent", out value)) Application.persistentDataPath = System.IO.Path.GetFullPath(value);
        Application.streamingAssetsPath = options.TryGetValue("streaming", out value) ? System.IO.Path.GetFullPath(value) : Application.dataPath + "/StreamingAssets";
        if (options.TryGetValue("server", out value))
        {
            GlobalSettings.Instance.Connection.SERVER_ADDR_EDITOR = value;
            GlobalSettings.Instance.Connection.SERVER_ADDR_DEVICE = value;
        }
        PathSettings.DownLoadVersionUrl = GlobalSettings.Instance.Connection.SERVER_ADDR + "/test/newversion.zip";
        PathSettings.DownLoadFolderPath = GlobalSettings.Instance.Connection.SERVER_ADDR + "/test/files/";
    }

    /// <summary>The start scene: UIRoot with its UICamera, the main camera, the EventSystem, then GameMain, whose
    /// Awake creates the managers.</summary>
    public static GameObject BuildScene()
    {
        GameObject uiRoot = new GameObject("UIRoot", typeof(RectTransform));
        GameObject uiCamera = new GameObject("UICamera", typeof(Camera));
        uiCamera.transform.SetParent(uiRoot.transform, false);
        uiCamera.GetComponent<Camera>().orthographic = true;
        GameObject mainCamera = new GameObject("Main Camera", typeof(Camera), typeof(CameraFollow));
        mainCamera.tag = "MainCamera";
        new GameObject("EventSystem", typeof(UnityEngine.EventSystems.EventSystem), typeof(UnityEngine.EventSystems.StandaloneInputModule));
        GameObject main = new GameObject("GameMain");
        main.AddComponent<GameMain>();
        return main;
    }
}
