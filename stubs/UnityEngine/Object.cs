// Stand-in for the Unity engine: scene objects, components and the messages sent to them by name.
// Nothing is rendered and no physics runs; Engine.Frame runs the frames.
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Clones a GameObject with copies of its components' public fields, as a prefab is copied.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned: a component gives a null source and an exception,
            // where Unity would return the copied component. Only public component fields are
            // copied, and the clone starts active even from an inactive original, which Unity
            // would keep inactive.
            var source = original as GameObject;
            var clone = new GameObject(source.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(copy, field.GetValue(component));
                clone.Add(copy);
            }
            return clone as T;
        }

        public static void Destroy(Object obj)
        {
            // Immediate here, while Unity delays destruction to the end of the frame's update.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.all.Remove(gameObject);
                foreach (var component in gameObject.components) component.destroyed = true;
            }
            else if (obj is Component component) component.gameObject.components.Remove(component);
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        class Timer { public string method; public double due; public float repeat; }
        readonly List<Timer> timers = new List<Timer>();
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            timers.Add(new Timer { method = methodName, due = Time.now + time, repeat = repeatRate });
        public void CancelInvoke(string methodName) => timers.RemoveAll(t => t.method == methodName);
        public static void print(object message) => Console.WriteLine(message);

        // Timers run in scaled time, so a time scale of 0 holds them.
        internal void RunTimers()
        {
            foreach (var timer in timers.ToArray())
                if (timers.Contains(timer) && timer.due <= Time.now + 1e-6)
                {
                    if (timer.repeat < 0) timers.Remove(timer);
                    else timer.due += timer.repeat;
                    Call(timer.method);
                }
        }

        // Calls a method by name, private ones too; false when the component has none.
        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;

        // Awake is sent as the component is added.
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        /// <summary>
        /// Awake is sent even on an inactive object; Unity waits until the object is active.
        /// </summary>
        internal Component Add(Component component)
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public static GameObject Find(string name) => all.Find(o => o.activeSelf && o.name == name);

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in GetComponents<MonoBehaviour>()) received |= behaviour.Call(methodName, value);
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    // No parenting: local angles are the world angles. Angles are kept in degrees from 0 to 360.
    public class Transform : Component
    {
        public Vector3 position;
        Vector3 angles;

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
        }
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public Quaternion rotation { get => Quaternion.Euler(angles.x, angles.y, angles.z); set => eulerAngles = value.eulerAngles; }
        public Vector3 forward
        {
            get
            {
                var q = rotation;
                return new Vector3(2 * (q.x * q.z + q.w * q.y), 2 * (q.y * q.z - q.w * q.x), 1 - 2 * (q.x * q.x + q.y * q.y));
            }
        }
        /// <summary>
        /// Adds to the Euler angles, whereas Unity's Rotate turns about local axes, which differs
        /// once more than one axis turns.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }
}
