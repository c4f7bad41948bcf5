// A plain stand-in for the Unity engine, which cannot run here: only the members that src/ calls,
// and Host, the engine's part that runs frames. It renders nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !(obj is null) && !obj.destroyed;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.scene)
            {
                Component found = go.activeSelf ? go.GetComponent(type) : null;
                if (found)
                {
                    return found;
                }
            }
            return null;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Copies only the name (with "(Clone)" appended), the tag and the position. Unity's
            // Instantiate also copies every component and child and applies the rotation, which
            // this stub ignores.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = ((GameObject)original).tag;
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Takes effect at once. Unity's Destroy waits until the end of the current frame.
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            else
            {
                Host.scene.Remove((GameObject)obj);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Host.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            // Only sets the flag. Unity also changes the children's activeInHierarchy and calls
            // OnEnable or OnDisable.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public static GameObject Find(string name)
        {
            return Host.scene.Find(go => go.activeSelf && go.name == name);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(Vector3 angles)
        {
            // Adds raw degrees, so y can grow past 360. Unity composes a rotation and reports
            // eulerAngles within 0–360.
            eulerAngles = new Vector3(eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public enum ScreenOrientation { Landscape }
    public enum KeyCode { X }
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool lockCursor;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process. Unity's PlayerPrefs persist between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor = false;
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            // Destroys every object at once and loads nothing. Unity replaces them with the named
            // scene's objects and keeps any marked DontDestroyOnLoad.
            loadedLevelName = name;
            foreach (GameObject go in Host.scene.ToArray())
            {
                Object.Destroy(go);
            }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Animation : Component
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string animation)
        {
            return playing == animation;
        }
    }

    public class Animator : Component { }
    public class AudioClip : Object { }

    /// <summary>
    /// The host's part: runs frames as the engine would and presses keys for the next frame.
    /// </summary>
    public static class Host
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static List<(MonoBehaviour owner, IEnumerator routine, double until, long frame)> waiting = new List<(MonoBehaviour, IEnumerator, double, long)>();
        static double gameTime;
        static long frames;

        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>
        /// Runs one frame of the given seconds: Start where it has not run, then Update, then the
        /// coroutines whose wait has run out.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;
            frames++;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in scene)
            {
                if (go.activeSelf)
                {
                    behaviours.AddRange(go.components.OfType<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour && behaviour.gameObject && behaviour.gameObject.activeSelf)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var entry in waiting.ToArray())
            {
                if (entry.frame < frames && gameTime + 1e-6 >= entry.until)
                {
                    waiting.Remove(entry);
                    if (entry.owner && entry.owner.gameObject)
                    {
                        Resume(entry.owner, entry.routine);
                    }
                }
            }
            keysDown.Clear();
        }

        /// <summary>
        /// Empties the scene and the waits, and sets game time back to 0.
        /// </summary>
        public static void Reset()
        {
            scene.Clear();
            waiting.Clear();
            keysPressed.Clear();
            gameTime = 0;
            Application.loadedLevelName = null;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                waiting.Add((owner, routine, gameTime + wait, frames));
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            behaviour.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Advertisements
{
    // A plain stand-in for the Unity Ads SDK: no ad is fetched, so none is ever ready.
    public static class Advertisement
    {
        public static void Initialize(string gameId) { }

        public static bool IsReady()
        {
            // Always false in this stub. In Unity Ads it turns true once an ad has loaded.
            return false;
        }

        public static void Show()
        {
            Console.WriteLine("[ads] Unity Ads video");
        }
    }
}
