// Stand-in for the Unity engine (UnityEngine): cameras, renderers, meshes, animation, audio and
// particles keep state only; nothing is drawn or heard. Also the inspector attributes the scripts
// carry.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Material : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public Material material;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }

    /// <summary>
    /// Vertices, triangles and uv are copied when read and when set, as in Unity. triangles holds
    /// every submesh's triangles in turn; setting it leaves one submesh.
    /// </summary>
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        int[][] submeshes = { new int[0] };
        Vector2[] uvArray = new Vector2[0];

        public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
        /// <summary>
        /// Indices are not checked against the vertex count here; Unity refuses triangles that
        /// point past the vertices and logs an error.
        /// </summary>
        public int[] triangles { get { return submeshes.SelectMany(t => t).ToArray(); } set { submeshes = new[] { (int[])value.Clone() }; } }
        public int subMeshCount { get { return submeshes.Length; } set { Array.Resize(ref submeshes, value); for (int i = 0; i < value; i++) submeshes[i] ??= new int[0]; } }
        public int[] GetTriangles(int submesh) { return (int[])submeshes[submesh].Clone(); }
        public void SetTriangles(int[] triangles, int submesh) { submeshes[submesh] = (int[])triangles.Clone(); }
        public Vector2[] uv { get { return (Vector2[])uvArray.Clone(); } set { uvArray = (Vector2[])value.Clone(); } }

        /// <summary>
        /// Both do nothing here; Unity recomputes the bounds and normals from the vertices.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();

        internal override void OnCloned()
        {
            Mesh copy = new Mesh { name = mesh.name, vertices = mesh.vertices, triangles = mesh.triangles, uv = mesh.uv };
            mesh = copy;
        }
    }

    public class AnimationClip : Object
    {
        public bool legacy;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last asked to play.</summary>
        public string playing;
        /// <summary>
        /// Always returns true here; Unity's Play returns false when the Animation has no clip of
        /// that name.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        float level = 1f;
        public AudioClip clip;
        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        public bool loop;
        public float minDistance = 1f;
        public float spatialBlend;
        public bool playOnAwake = true;
        /// <summary>How many times Play was called.</summary>
        public int playCount;

        public void Play() { playCount++; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
