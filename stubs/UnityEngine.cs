// Stand-in for the Unity engine: a plain copy of the objects, components and lifecycle that the
// game's scripts, the example and the tests call, written from Unity's documented behaviour.
// World positions only; no physics, rendering or editor. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        /// <summary>
        /// Any string is taken as a tag here; Unity accepts only tags defined in the project.
        /// </summary>
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components)
                if (type != typeof(RectTransform))
                    Attach((Component)Activator.CreateInstance(type));
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                ActiveChanged(value);
        }

        // In hierarchy order: Awake (once) and OnEnable on what becomes active, coroutines stopped on
        // what goes inactive.
        void ActiveChanged(bool nowActive)
        {
            // Only coroutines are stopped on deactivation: OnDisable is never called here, while
            // Unity calls it on each script of an object that goes inactive.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (nowActive)
                    behaviour.Enable();
                else
                    Host.coroutines.RemoveAll(c => c.owner == behaviour);
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active)
                    child.gameObject.ActiveChanged(nowActive);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                behaviour.Enable();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Calls the method on every script of this object that has it.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        bool awoken;
        internal bool started;

        // Runs the script's message (Awake, Update, OnTriggerEnter...) if it has one.
        internal object Call(string name, params object[] args)
        {
            if (!messages.TryGetValue((GetType(), name), out MethodInfo method))
                messages[(GetType(), name)] = method =
                    GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        // Runs up to the first yield at once; an inactive object starts none.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Returns null silently here; Unity also logs an error when a coroutine is started on
            // an inactive object.
            if (!gameObject.activeInHierarchy)
                return null;
            Coroutine coroutine = new Coroutine { routine = routine, owner = this };
            Host.coroutines.Add(coroutine);
            Host.Step(coroutine);
            return coroutine;
        }

        // Stops only the coroutine started with this same enumerator.
        public void StopCoroutine(IEnumerator routine)
        {
            Host.coroutines.RemoveAll(c => c.routine == routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public int GetSiblingIndex() { return parent == null ? 0 : parent.children.IndexOf(this); }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
        }

        // Euler angles in degrees, about the object's own axes.
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
    }

    public class RectTransform : Transform { }

    public class Collider : Component { }

    public class Light : Component
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class Camera : Component
    {
        // The first active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                return Host.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        // A 60 degree vertical field of view onto Screen.width x Screen.height; z is the depth.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float scale = Screen.height / 2f / (local.z * (float)Math.Tan(Math.PI / 6));
            return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class Sprite { }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int frame;
        internal float resumeAt;
        internal bool endOfFrame;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public Vector3 destination;

        public bool hasPath { get; private set; }

        /// <summary>
        /// Straight-line distance here; Unity measures what is left along the computed path.
        /// </summary>
        public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            // Always reports success and has a path at once here; Unity returns false when the
            // destination cannot be requested and computes the path over later frames.
            return true;
        }

        // Straight towards the destination: there is no mesh to path around.
        internal void Move()
        {
            // Constant speed with no acceleration, braking or turning here; Unity's agent
            // accelerates, brakes near the destination and by default turns the object to face its
            // travel.
            if (hasPath)
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite overrideSprite;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public class PointerEventData { }
}

// Only imported by the scripts.
namespace UnityEngine.SceneManagement { }

namespace UnityStandardAssets.CrossPlatformInput { }
