// Stand-in for the Unity engine (UnityEngine): only the members the scripts call, plus Engine,
// the frame loop that the host runs. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// The frame loop: Start, FixedUpdate and Update by reflection, then coroutines, tweens and
/// destroys, which wait for the end of the frame. An exception in one callback is logged and the
/// frame goes on.
/// </summary>
public static class Engine
{
    public const float FrameTime = 1f / 60f;
    public static float time;
    /// <summary>Physics steps a frame: more than one when the frame rate is low.</summary>
    public static int fixedSteps = 1;
    public static readonly List<GameObject> objects = new List<GameObject>();
    class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }
    static readonly List<Routine> routines = new List<Routine>();
    static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();

    public static void Reset()
    {
        foreach (GameObject obj in objects.ToArray()) Object.DestroyImmediate(obj);
        fixedSteps = 1;
        routines.Clear();
        destroys.Clear();
        DG.Tweening.DOTween.KillAll();
        Input.held = Input.pressed = false;
    }

    public static void Step()
    {
        time += FrameTime;
        // Start runs once, before the first Update of a script whose object is active.
        foreach (string callback in new[] { "Start" }.Concat(Enumerable.Repeat("FixedUpdate", fixedSteps)).Append("Update"))
            foreach (GameObject obj in objects.ToArray())
                foreach (Component c in obj.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && obj.activeInHierarchy && b.started == (callback != "Start"))
                    {
                        b.started = true;
                        Call(b, callback, null);
                    }
        foreach (Routine r in routines.ToArray())
            if (r.owner.destroyed) routines.Remove(r);
            else if (r.owner.gameObject.activeInHierarchy && time >= r.resumeAt) Advance(r);
        DG.Tweening.DOTween.Update(FrameTime);
        foreach (var d in destroys.ToArray())
            if (time >= d.at)
            {
                destroys.Remove(d);
                Object.DestroyImmediate(d.target);
            }
        Input.pressed = false;
    }

    /// <summary>Calls a method, private ones too, if the object has it.</summary>
    public static void Call(object target, string method, object[] args)
    {
        MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try { m?.Invoke(target, args); }
        catch (TargetInvocationException e) { Log(e.InnerException); }
    }

    public static void Log(Exception e) => Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);

    internal static void Run(MonoBehaviour owner, IEnumerator body) => Advance(new Routine { owner = owner, body = body });

    static void Advance(Routine r)
    {
        routines.Remove(r);
        try
        {
            if (!r.body.MoveNext()) return;
        }
        catch (Exception e)
        {
            Log(e);
            return;
        }
        // Any yielded value other than WaitForSeconds counts as zero seconds. A routine begun
        // during Start or Update therefore steps again in the routine pass of the same frame,
        // unlike Unity, where yield return null resumes in the next frame.
        r.resumeAt = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
        routines.Add(r);
    }

    internal static void DestroyLater(Object target, float t) => destroys.Add((target, time + t));
}

/// <summary>
/// == is not overloaded here, unlike Unity's Object, so a destroyed object still compares unequal
/// to null; only the destroyed flag records it.
/// </summary>
public class Object
{
    public string name;
    internal bool destroyed;

    /// <summary>The object goes at the end of the frame, or t seconds later.</summary>
    public static void Destroy(Object obj, float t = 0)
    {
        if (obj != null) Engine.DestroyLater(obj, t);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj == null) return;
        obj.destroyed = true;
        if (obj is GameObject go)
        {
            Engine.objects.Remove(go);
            go.transform.parent = null;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
        }
        else if (obj is Component c)
            c.gameObject.components.Remove(c);
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = original.Copy();
        copy.name += "(Clone)";
        copy.transform.position = position;
        return copy;
    }

    /// <summary>
    /// The cast to GameObject makes passing a component throw, unlike Unity, which keeps the
    /// component's object.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    internal Object CloneFields() => (Object)MemberwiseClone();
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;
    public bool activeSelf = true;
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>Only objects active in the hierarchy are found.</summary>
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;

    public T AddComponent<T>() where T : Component, new()
    {
        // No Awake or OnEnable is ever called, here or later, unlike Unity, which calls Awake when
        // a component is added.
        T c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    /// <summary>Calls the method on every component that has it, private ones too.</summary>
    public void SendMessage(string methodName, object value = null)
    {
        // A method that no component has is skipped silently, unlike Unity, whose SendMessage by
        // default logs an error when there is no receiver.
        foreach (Component c in components.ToArray())
            Engine.Call(c, methodName, value == null ? null : new[] { value });
    }

    internal GameObject Copy()
    {
        GameObject copy = new GameObject(name) { activeSelf = activeSelf, tag = tag };
        copy.transform.localPosition = transform.localPosition;
        copy.transform.localScale = transform.localScale;
        copy.transform.eulerAngles = transform.eulerAngles;
        foreach (Component c in components)
            if (!(c is Transform))
            {
                // MemberwiseClone copies references as they are, so a copied script's fields still
                // point at the original's objects, unlike Unity's Instantiate, which remaps
                // references within the copied hierarchy.
                Component field = (Component)c.CloneFields();
                field.gameObject = copy;
                if (field is MonoBehaviour b) b.started = false;
                copy.components.Add(field);
            }
        foreach (Transform child in transform.children)
            child.gameObject.Copy().transform.parent = copy.transform;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(string methodName) =>
        StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}

/// <summary>Position is the parent's position plus the local offset; scale and rotation do not compose.</summary>
public class Transform : Component
{
    Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Vector3 eulerAngles;

    /// <summary>Setting the parent keeps the world position.</summary>
    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = world;
        }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Transform GetChild(int index) => children[index];
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public override string ToString() => $"({x:0.####}, {y:0.####}, {z:0.####})";
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Quaternion
{
    public static readonly Quaternion identity = new Quaternion();
}

public struct Color
{
    public float r, g, b, a;
}

/// <summary>The pointer; the host sets it between frames.</summary>
public static class Input
{
    public static Vector3 mousePosition;
    public static bool held, pressed;
    /// <summary>
    /// The button number is ignored, so every button reads as the one pointer, unlike Unity, which
    /// tracks each button separately.
    /// </summary>
    public static bool GetMouseButton(int button) => held;
    public static bool GetMouseButtonDown(int button) => pressed;
}

/// <summary>
/// Orthographic, at z -10 looking along +z: screen pixel (640, 360) is world (0, 0), and 100
/// pixels are one world unit.
/// </summary>
public class Camera
{
    public static readonly Camera main = new Camera();
    public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 640) / 100, (p.y - 360) / 100, p.z - 10);
    public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p) };
}

/// <summary>Every ray points along +z.</summary>
public struct Ray
{
    public Vector3 origin;
}

public struct RaycastHit
{
    public BoxCollider collider;
    public Transform transform => collider.transform;
}

/// <summary>An axis-aligned box of the given size around the object's position.</summary>
public class BoxCollider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);
}

public static class Physics
{
    /// <summary>Casts along +z against the active boxes; the nearest front face within reach is hit.</summary>
    public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
    {
        hit = new RaycastHit();
        float nearest = maxDistance;
        foreach (GameObject obj in Engine.objects)
        {
            BoxCollider box = obj.GetComponent<BoxCollider>();
            if (box == null || !obj.activeInHierarchy) continue;
            Vector3 p = obj.transform.position;
            float distance = p.z - box.size.z / 2 - ray.origin.z;
            if (Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2
                && distance >= 0 && distance <= nearest)
            {
                nearest = distance;
                hit.collider = box;
            }
        }
        return hit.collider != null;
    }
}

public class AudioSource : Component
{
    public bool isPlaying;
    public float volume = 1;
    public void Play()
    {
        // isPlaying stays true until Stop, unlike Unity, where it turns false when a non-looping
        // clip ends.
        isPlaying = true;
        Debug.Log("Play: " + gameObject.name);
    }

    public void Stop() => isPlaying = false;
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class ParticleEmitter : Component
{
    public int particleCount;
    public void Emit(int count) => particleCount += count;
}

public static class PlayerPrefs
{
    /// <summary>
    /// The values live only in memory for the process, unlike Unity, which saves PlayerPrefs
    /// between runs.
    /// </summary>
    static readonly Dictionary<string, int> values = new Dictionary<string, int>();
    public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static string identifier = "com.example.cooking";
    public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
}

public class WaitForSeconds
{
    public readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class SerializeField : Attribute { }
