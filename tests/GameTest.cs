/*
 * Base for the game tests. Test parallelization is turned off because the tests share the engine
 * and the game's static fields. Before each test it resets the engine and those fields. It also
 * offers helpers that build objects, voices and trigger contacts and advance time in 0.05 s
 * frames.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch of the game: an empty scene at time 0, and the scripts'
/// static fields back at their first values.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Twenty frames to the second, so Run(1) covers twenty of them.
    /// </summary>
    protected const float Frame = 0.05f;

    /// <summary>
    /// Read once, when GameTest is first used, before any test has changed a static field.
    /// </summary>
    static readonly Dictionary<FieldInfo, object> firstValues = FirstValues();

    protected GameTest()
    {
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            object value = first.Value;
            // Nulls, strings and value types are written back as they were; any other reference
            // gets a new instance of its type, so a list that started out filled comes back empty.
            first.Key.SetValue(null, value == null || value is string || value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType()));
        }
    }

    static Dictionary<FieldInfo, object> FirstValues()
    {
        Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
        // Every type in the game's assembly, which is located through StartGame.
        foreach (Type type in typeof(StartGame).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Constants and readonly fields are skipped because SetValue cannot write them;
                // types whose names begin with < are skipped as well.
                if (!field.IsLiteral && !field.IsInitOnly && !type.Name.StartsWith("<"))
                {
                    values[field] = field.GetValue(null);
                }
            }
        }
        return values;
    }

    protected static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent);
        return go;
    }

    protected static GameObject Hidden(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        go.SetActive(false);
        return go;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    protected static AudioSource Voice(string name, float length)
    {
        AudioSource voice = Add<AudioSource>(name);
        voice.clip = new AudioClip { length = length };
        return voice;
    }

    // A trigger contact, delivered as the physics engine would.
    protected static void Enter(Component target, GameObject other)
    {
        // An existing Collider on the other object is reused; otherwise a BoxCollider is added and
        // stays there for later contacts.
        Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
        target.gameObject.SendMessage("OnTriggerEnter", collider);
    }

    protected static void Run(float seconds)
    {
        // Frame is passed as the step length.
        Engine.Run(seconds, Frame);
    }
}
