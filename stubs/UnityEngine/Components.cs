// Stand-in for the Unity engine: the components and assets that the scripts use. They hold and
// record what is set or applied; there is no physics, sound or art behind them.
namespace UnityEngine
{
    public class Collider : Component { }
    public class Collision { }
    public class AudioClip : Object { }
    public class Texture2D : Object { }

    public class AudioSource : Component
    {
        public int played;
        public void PlayOneShot(AudioClip clip) => played++;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    // Forces and torques add up in the fields below; velocity is set only from outside.
    public class Rigidbody : Component
    {
        public Vector3 velocity, force, relativeForce, relativeTorque;
        public Quaternion rotation = Quaternion.identity;
        public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);
        public void AddRelativeForce(float x, float y, float z) => relativeForce += new Vector3(x, y, z);
        public void AddRelativeTorque(float x, float y, float z) => relativeTorque += new Vector3(x, y, z);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
    }
}
