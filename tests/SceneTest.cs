using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with a fresh save, and builds its objects as a scene file
/// would hold them.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly List<VirtualAxis> axes = new List<VirtualAxis>();

    protected SceneTest()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    public void Dispose()
    {
        axes.ForEach(CnInputManager.UnregisterVirtualAxis);
    }

    protected static T Add<T>() where T : MonoBehaviour
    {
        return Program.Fill(new GameObject(typeof(T).Name).AddComponent<T>());
    }

    protected static object Field(object script, string name)
    {
        return script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
    }

    protected static void SetField(object script, string name, object value)
    {
        script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    protected static int SceneIndex()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    /// <summary>
    /// Input as an on-screen control gives it, until the test ends.
    /// </summary>
    protected void Axis(string name, float value)
    {
        var axis = new VirtualAxis(name) { Value = value };
        CnInputManager.RegisterVirtualAxis(axis);
        axes.Add(axis);
    }

    protected static PointerEventData At(float x, float y, int pointerId = 0)
    {
        return new PointerEventData { position = new Vector2(x, y), pointerId = pointerId };
    }

    protected static void Seconds(float seconds)
    {
        Engine.Run((int)Math.Round(seconds / 0.02f));
    }

    /// <summary>
    /// What the engine and the ad services were asked to do, as they print it.
    /// </summary>
    protected static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
