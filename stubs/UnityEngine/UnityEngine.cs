// A stand-in for the Unity engine, which does not run on these machines: only the members that
// src/ and example/ call. Each change a player would see or hear prints one line with the time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;
}

public class GameObject : Object {
    internal static List<GameObject> scene = new List<GameObject>();
    internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    private List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        activeSelf = value;
        Debug.Log(name + (value ? " on" : " off"));
    }

    public T GetComponent<T>()
    {
        foreach (var component in components)
        {
            if (component is T found)
            {
                return found;
            }
        }
        return default;
    }

    /// <summary>
    /// As in the engine, the new component's Awake runs at once.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        typeof(T).GetMethod("Awake", AnyInstance, Type.EmptyTypes)?.Invoke(component, null);
        return component;
    }

    /// <summary>
    /// Finds only an active object whose parents are active too.
    /// </summary>
    public static GameObject Find(string name) => scene.Find(o => o.name == name && o.activeInHierarchy);
}

public class Component : Object {
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component {
    private Transform parentTransform;
    private List<Transform> children = new List<Transform>();

    public Transform parent
    {
        get
        {
            return parentTransform;
        }
        set
        {
            parentTransform = value;
            value.children.Add(this);
        }
    }

    /// <summary>
    /// A direct child by name, active or not.
    /// </summary>
    public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class Collider : Component {
    public bool enabled = true;
}

public class BoxCollider : Collider {
}

public class Animator : Behaviour {
    private Dictionary<string, bool> bools = new Dictionary<string, bool>();

    /// <summary>
    /// The state last played: the stand-in's own, so that it can be read.
    /// </summary>
    public string state;

    public void Play(string stateName)
    {
        state = stateName;
        Debug.Log(gameObject.name + " plays " + stateName);
    }

    public void SetBool(string name, bool value)
    {
        bools[name] = value;
        Debug.Log(gameObject.name + " sets " + name + " " + value);
    }

    public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
}

public class AudioSource : Behaviour {
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
        Debug.Log(gameObject.name + " sound plays");
    }
}

public class MonoBehaviour : Behaviour {
    /// <summary>
    /// Queues a call of the named method for when the clock reaches it; a name that no method has
    /// is dropped.
    /// </summary>
    public void Invoke(string methodName, float time)
    {
        var method = GetType().GetMethod(methodName, GameObject.AnyInstance, Type.EmptyTypes);
        if (method != null)
        {
            Time.queue.Add((Time.time + time, () => method.Invoke(this, null)));
        }
    }
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine($"{Time.time,6:0.00} s  {message}");
}

/// <summary>
/// The engine clock. Advance and NewScene are the stand-in's own: Unity runs its clock and loads
/// its scenes itself.
/// </summary>
public static class Time {
    internal static List<(float due, Action call)> queue = new List<(float due, Action call)>();

    public static float time { get; private set; }

    /// <summary>
    /// Moves the clock on and runs each queued call that falls due, in time order, first queued
    /// first, calls queued meanwhile included.
    /// </summary>
    public static void Advance(float seconds)
    {
        float end = time + seconds;
        while (true)
        {
            int next = -1;
            for (int i = 0; i < queue.Count; i++)
            {
                if (queue[i].due <= end && (next < 0 || queue[i].due < queue[next].due))
                {
                    next = i;
                }
            }
            if (next < 0)
            {
                break;
            }
            var (due, call) = queue[next];
            queue.RemoveAt(next);
            time = due;
            call();
        }
        time = end;
    }

    /// <summary>
    /// Empties the scene and the queue and starts the clock again, as loading a new scene would.
    /// </summary>
    public static void NewScene()
    {
        GameObject.scene.Clear();
        queue.Clear();
        time = 0;
    }
}
