// Stand-in for Unity's player loop and its static services (Time, Input, Screen, Resources,
// AudioListener): not Unity's code. Engine is the stand-in-only part that the host drives: one call
// runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<IEnumerator> Coroutines = new List<IEnumerator>();

        /// <summary>One frame: Update on every active behaviour, then each coroutine that is not waiting.</summary>
        public static void Frame(float deltaTime, params KeyCode[] keysDown)
        {
            Time.deltaTime = deltaTime;
            Input.s_keysDown = keysDown;
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (behaviour.gameObject.activeSelf && Behaviours.Contains(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (IEnumerator routine in Coroutines.ToArray())
            {
                AsyncOperation operation = routine.Current as AsyncOperation;
                if ((operation == null || operation.isDone) && !routine.MoveNext())
                {
                    Coroutines.Remove(routine);
                }
            }
            Input.s_keysDown = new KeyCode[0];
        }

        /// <summary>Forgets every behaviour and coroutine, as loading an empty scene would.</summary>
        public static void Reset()
        {
            Behaviours.Clear();
            Coroutines.Clear();
        }

        internal static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
            {
                ((Action)Delegate.CreateDelegate(typeof(Action), behaviour, method))();
            }
        }
    }

    public class AsyncOperation
    {
        internal System.Threading.Tasks.Task m_task;

        public bool isDone { get { return m_task.IsCompleted; } }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        internal static KeyCode[] s_keysDown = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return s_keysDown.Contains(key);
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Resources
    {
        /// <summary>No assets here: an inactive placeholder prefab carrying the component named by the path's last segment.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string typeName = path.Substring(path.LastIndexOf('/') + 1);
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == typeName);
            GameObject prefab = new GameObject(typeName);
            prefab.AddComponent(type);
            prefab.SetActive(false);
            return prefab as T;
        }
    }
}
