// Stand-in for the Unity engine, not Unity itself: the other components, assets and services that src/ calls, without rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.Active().Where(o => o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
    }

    /// <summary>
    /// Each update runs the state machine behaviours that the host hands it.
    /// </summary>
    public class Animator : Behaviour
    {
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        void Update() { behaviours.ForEach(b => b.OnStateUpdate(this, new AnimatorStateInfo(), 0)); }
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        /// <summary>
        /// Cubic Hermite between the two keys around time, held at the end values outside them.
        /// </summary>
        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
                return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent
                    + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        public void CombineMeshes(CombineInstance[] combine)
        {
            vertices = combine.SelectMany(c => c.mesh.vertices.Select(v => c.transform.rotation * v + c.transform.position)).ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;

        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    public class MeshRenderer : Component
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) { return values.TryGetValue(key, out var value) ? value : 0; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit() { Console.WriteLine("Quit"); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The host delivers pointer events by calling the handlers, as Unity's event system would.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
        public int pointerId;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Empty: src/ only names this namespace.
    /// </summary>
    public interface ILocalUser
    {
    }
}
