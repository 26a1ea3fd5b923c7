// Stand-in for Unity's scene objects (Object, GameObject, Component, Transform, RectTransform,
// MonoBehaviour): not Unity's code. AddComponent fills a component's serialized fields as playing a
// prefab would, then calls Awake; Destroy calls OnDestroy at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public string name { get; set; }

        /// <summary>
        /// Only a GameObject is destroyed here: its child objects are left alone and a component
        /// argument is ignored. Unity also destroys children and can destroy a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                return;
            }
            go.m_destroyed = true;
            foreach (Component component in go.m_components)
            {
                component.m_destroyed = true;
                if (component is MonoBehaviour behaviour)
                {
                    Engine.Behaviours.Remove(behaviour);
                    Engine.Call(behaviour, "OnDestroy");
                }
            }
        }

        /// <summary>Copies a placeholder prefab: a new object carrying the same components.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name);
            foreach (Component component in original.m_components.Skip(1))
            {
                copy.AddComponent(component.GetType());
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>The active behaviours of type T, as in Unity: neither assets nor inactive objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only MonoBehaviours registered with Engine are searched, and only activeSelf is
            // checked, so an object under an inactive parent still counts. Unity checks
            // activeInHierarchy.
            return Engine.Behaviours.Where(b => b.gameObject.activeSelf).OfType<T>().ToArray();
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_destroyed;
            bool bNull = (object)b == null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        private bool m_active = true;

        public GameObject() : this("GameObject")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform rect = new RectTransform();
            rect.gameObject = this;
            m_components.Add(rect);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public bool activeSelf { get { return m_active; } }

        /// <summary>
        /// This stub sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            m_active = value;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_components.Add(component);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null)
                {
                    continue;
                }
                Type fieldType = field.FieldType;
                if (fieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(fieldType))
                {
                    GameObject child = new GameObject(field.Name);
                    child.transform.SetParent(transform, false);
                    object value = child;
                    if (typeof(Transform).IsAssignableFrom(fieldType))
                    {
                        value = child.transform;
                    }
                    else if (fieldType != typeof(GameObject))
                    {
                        value = child.AddComponent(fieldType);
                    }
                    field.SetValue(component, value);
                }
                else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(component, Activator.CreateInstance(fieldType));
                }
            }
            if (component is MonoBehaviour behaviour)
            {
                Engine.Behaviours.Add(behaviour);
                // Awake runs here even if the object is inactive, whereas Unity waits until the
                // object is activated.
                Engine.Call(behaviour, "Awake");
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private Transform m_parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get { return m_parent; } }

        public Vector3 position
        {
            // Parent rotation and scale are ignored here: the world position is the plain sum of
            // local positions, unlike Unity.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            m_parent = parent;
            if (worldPositionStays)
            {
                position = world;
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }

        public Vector2 anchoredPosition
        {
            // Here this equals localPosition, whereas Unity measures it from the anchors and
            // pivot.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the first step now and the rest on the following frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.Coroutines.Add(routine);
            }
        }
    }
}
