using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game: the engine's, the stand-ins' and the scripts' static
/// state back to its first values, no objects, no prefs.
/// </summary>
public abstract class Scene
{
    static readonly List<KeyValuePair<FieldInfo, object>> firstValues = FirstValues();

    static List<KeyValuePair<FieldInfo, object>> FirstValues()
    {
        var values = new List<KeyValuePair<FieldInfo, object>>();
        foreach (var assembly in new[] { typeof(Host).Assembly, typeof(Loader).Assembly })
            foreach (var type in assembly.GetTypes())
            {
                if (type.IsGenericTypeDefinition) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral) values.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
            }
        return values;
    }

    protected Scene()
    {
        foreach (var first in firstValues)
        {
            if (!first.Key.IsInitOnly) first.Key.SetValue(null, first.Value);
            // The stand-ins' lists and tables start empty.
            MethodInfo clear = first.Value == null ? null : first.Value.GetType().GetMethod("Clear", Type.EmptyTypes);
            if (clear != null && first.Key.DeclaringType.Assembly == typeof(Host).Assembly) clear.Invoke(first.Value, null);
        }
    }

    /// <summary>A script on its own object, its fields wired before Awake as a scene does.</summary>
    protected static T Make<T>(Action<T> wire = null) where T : MonoBehaviour, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var script = go.AddComponent<T>();
        if (wire != null) wire(script);
        go.SetActive(true);
        return script;
    }

    protected static TextMesh Text(string text = "")
    {
        var mesh = new GameObject("Text").AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    protected static GameObject Button<T>(T control, string method) where T : MonoBehaviour
    {
        var button = Make<BoolButton>(b => { b.control = control; b.methodToCall = method; });
        return button.gameObject;
    }

    protected static void Click(GameObject target)
    {
        Host.Click(target);
        Host.Frame();
    }

    protected static bool Logged(string line)
    {
        return Host.log.Contains(line);
    }
}
