/*
 * Shared helpers that the test classes here call. Fresh resets the engine and restores MAIN_VAR's
 * static fields to the values captured when Play is first used, then sets the save folder and the
 * random seed. Boot loads the boot scene, and Do, Find and Texts drive the host with text commands
 * and look up objects by name. All this state is static, so the assembly attribute turns off
 * parallel test runs.
 */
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
    /// <summary>
    /// Captured once, private statics included, so later tests can roll back whatever earlier ones
    /// changed.
    /// </summary>
    static readonly Dictionary<FieldInfo, object> start = typeof(MAIN_VAR).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
        .ToDictionary(f => f, f => f.GetValue(null));

    public static string SaveFile { get { return Application.persistentDataPath + "/save_game_" + MAIN_VAR.GetVersion() + ".dat"; } }

    public static void Fresh(string folder = null)
    {
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> field in start)
        {
            // A captured list is the same object that earlier tests filled, so a new empty list of
            // the same type replaces it instead.
            field.Key.SetValue(null, field.Value is IList ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
        }
        // Without a folder, each Fresh gets a new temporary folder, so one test cannot see another
        // test's save.
        Application.persistentDataPath = folder ?? Directory.CreateTempSubdirectory().FullName;
        // A fixed seed makes every random roll after Fresh repeat from run to run.
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    public static void Boot()
    {
        SceneManager.LoadScene("Boot");
        Engine.Frame();
        Engine.Frame();
    }

    // Commands as the example host takes them from its input.
    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
    }

    public static GameObject Find(string name, int n = 1)
    {
        // n counts from 1 in Engine.Objects order; ElementAt throws when fewer than n objects have
        // the name.
        return Engine.Objects.Where(go => go.name == name).ElementAt(n - 1);
    }

    public static T Find<T>(string name, int n = 1)
    {
        return Find(name, n).GetComponent<T>();
    }

    public static string[] Texts(string name)
    {
        // Every object with this name must carry a Text component, or the lookup fails on the null
        // one.
        return Engine.Objects.Where(go => go.name == name).Select(go => go.GetComponent<UnityEngine.UI.Text>().text).ToArray();
    }
}
