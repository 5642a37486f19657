// Stand-in for Unity's scene API, not Unity itself: objects, components and their lifecycle, time and
// the log, with only the members the scripts call. Application.Play and Application.NewScene play the
// Unity player's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class Object
{
    public string name;
    internal bool destroyed;

    public static Object Instantiate(Object original)
    {
        Transform source = ((GameObject)original).transform;
        return Instantiate(original, source.position, source.rotation);
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = ((GameObject)original).Copy(null);
        clone.name = original.name + "(Clone)";
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        clone.Activate(null);
        return clone;
    }

    public static void Destroy(Object obj)
    {
        // This takes effect at once, whereas Unity destroys at the end of the current frame, and
        // no OnDestroy message is sent here.
        obj.destroyed = true;
        if (obj is Component component) component.gameObject.components.Remove(component);
        if (obj is GameObject gameObject)
        {
            GameObject.scene.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children.ToList()) Destroy(child.gameObject);
            gameObject.transform.parent = null;
        }
    }

    /// <summary>The active objects and components of that type, as an array of it.</summary>
    public static Object[] FindObjectsOfType(Type type)
    {
        Object[] found = GameObject.scene.Where(g => g.activeSelf)
            .SelectMany(g => new Object[] { g }.Concat(g.components)).Where(type.IsInstanceOfType).ToArray();
        Array typed = Array.CreateInstance(type, found.Length);
        Array.Copy(found, typed, found.Length);
        return (Object[])typed;
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public Transform transform;
    public int layer;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name) : this(name, true) { }

    internal GameObject(string name, bool inScene)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        if (inScene) scene.Add(this);
    }

    public Renderer renderer => GetComponent<Renderer>();
    public Camera camera => GetComponent<Camera>();

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    /// <summary>Fills null public array and List fields with empty ones, as Unity's serializer does.</summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (field.GetValue(component) == null && (field.FieldType.IsArray
                || field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                field.SetValue(component, Activator.CreateInstance(field.FieldType, 0));
        components.Add(component);
        if (activeSelf) component.Wake();
        return component;
    }

    public void SetActiveRecursively(bool state) => Activate(state);

    /// <summary>Sets the state when one is given, then wakes the components of each active object, parents first.</summary>
    internal void Activate(bool? state)
    {
        activeSelf = state ?? activeSelf;
        // Only Awake is sent here; Unity also sends OnEnable on activation and OnDisable on
        // deactivation.
        if (activeSelf) foreach (Component component in components.ToList()) component.Wake();
        foreach (Transform child in transform.children.ToList()) child.gameObject.Activate(state);
    }

    internal GameObject Copy(Transform parent)
    {
        GameObject copy = new GameObject(name) { layer = layer, activeSelf = activeSelf };
        copy.transform.parent = parent;
        copy.transform.localPosition = transform.localPosition;
        copy.transform.localRotation = transform.localRotation;
        copy.transform.localScale = transform.localScale;
        foreach (Component component in components) copy.components.Add(component.Copy(copy));
        foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
        return copy;
    }

    public void SendMessage(string methodName, object value, SendMessageOptions options)
    {
        bool received = false;
        foreach (Component component in components.ToList()) received |= component.Call(methodName, value);
        if (!received && options == SendMessageOptions.RequireReceiver)
            Debug.Log("SendMessage " + methodName + " has no receiver!");
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool awoken, started;

    public Transform transform => gameObject.transform;
    public Renderer renderer => gameObject.renderer;
    public Camera camera => gameObject.camera;

    internal bool Live => !destroyed && !gameObject.destroyed && gameObject.activeSelf;

    internal void Wake()
    {
        if (awoken) return;
        awoken = true;
        Call("Awake", null);
    }

    /// <summary>Calls the method of that name, public or not, with the value when it takes one.</summary>
    internal bool Call(string methodName, object value)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        return method != null;
    }

    internal Component Copy(GameObject owner)
    {
        // A shallow copy: fields pointing at objects inside the copied hierarchy keep pointing at
        // the originals, whereas Unity's Instantiate points them at the clones.
        Component copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        copy.awoken = copy.started = false;
        return copy;
    }
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    internal List<Transform> children = new List<Transform>();
    Transform mParent;

    /// <summary>Setting it keeps the world position and rotation.</summary>
    public Transform parent
    {
        get => mParent;
        set
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            mParent?.children.Remove(this);
            mParent = value;
            value?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }
    }

    public Vector3 position
    {
        // A parent's scale is left out here, unlike Unity, where it also scales the child's world
        // position.
        get => mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition;
        set => localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
    }

    public Quaternion rotation
    {
        get => mParent == null ? localRotation : mParent.rotation * localRotation;
        set => localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
    }

    public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
}

public class Camera : Component
{
    public float nearClipPlane = 0.3f;
    /// <summary>
    /// The first active camera, with no tag check; Unity's Camera.main looks for an enabled camera
    /// tagged MainCamera.
    /// </summary>
    public static Camera main => FindObjectsOfType(typeof(Camera)).FirstOrDefault() as Camera;
}

public class Material : Object
{
    public Color color = new Color(1, 1, 1, 1);
    public Vector2 mainTextureOffset;
}

public class Renderer : Component
{
    Material mMaterial;
    public Material material { get => mMaterial ??= new Material(); set => mMaterial = value; }
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Application
{
    static bool quitting;

    public static string dataPath => Path.GetFullPath("Assets");

    public static void Quit() => quitting = true;

    /// <summary>
    /// Stand-in only: plays frames of 0.02 s for the given time, or until Quit. Each frame runs Start
    /// once, then FixedUpdate, Update and LateUpdate, over the components of the active objects.
    /// </summary>
    public static void Play(float seconds)
    {
        quitting = false;
        for (int frame = 0; frame < Math.Round(seconds / 0.02f) && !quitting; frame++)
        {
            Time.deltaTime = 0.02f;
            Time.time += Time.deltaTime;
            List<Component> live = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
            foreach (Component component in live.Where(c => !c.started && c.Live))
            {
                component.started = true;
                component.Call("Start", null);
            }
            // Each step runs exactly once a frame here; in Unity FixedUpdate follows its own fixed
            // timestep and may run zero or several times in a frame.
            foreach (string step in new[] { "FixedUpdate", "Update", "LateUpdate" })
                foreach (Component component in live)
                    if (component.Live) component.Call(step, null);
        }
    }

    /// <summary>Stand-in only: empties the scene and sets the clock back to zero.</summary>
    public static void NewScene()
    {
        GameObject.scene.Clear();
        Time.time = Time.deltaTime = 0;
    }
}

public static class QualitySettings
{
    public static int antiAliasing;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Random
{
    static readonly System.Random generator = new System.Random();
    public static int Range(int min, int max) => generator.Next(min, max);
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)Math.Round(f);
}
