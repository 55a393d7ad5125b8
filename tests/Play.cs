using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine and save folder, MAIN_VAR's statics back at their start, and the boot scene.
public static class Play
{
    static readonly Dictionary<FieldInfo, object> start = typeof(MAIN_VAR).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
        .ToDictionary(f => f, f => f.GetValue(null));

    public static string SaveFile { get { return Application.persistentDataPath + "/save_game_" + MAIN_VAR.GetVersion() + ".dat"; } }

    public static void Fresh(string folder = null)
    {
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> field in start)
        {
            field.Key.SetValue(null, field.Value is IList ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
        }
        Application.persistentDataPath = folder ?? Directory.CreateTempSubdirectory().FullName;
        UnityEngine.Random.InitState(7);
        Engine.AddScene("Boot", () =>
        {
            GameObject go = new GameObject("MAIN_VAR");
            go.AddComponent<MAIN_VAR>();
            go.AddComponent<SaveController>();
        });
        Engine.AddScene("MainMenu", () => { });
    }

    public static void Boot()
    {
        SceneManager.LoadScene("Boot");
        Engine.Frame();
        Engine.Frame();
    }
}
