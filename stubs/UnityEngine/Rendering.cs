// Part of the plain stand-in of the Unity engine: textures (with real pixels), sprites, materials, cameras, renderers and GL.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }

    public class Texture : Object
    {
        protected int texWidth, texHeight;
        public virtual int width { get { return texWidth; } }
        public virtual int height { get { return texHeight; } }
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
    }

    /// <summary>Holds its pixels row by row from the bottom (index x + y * width); a new texture is clear.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            texWidth = width; texHeight = height;
            pixels = new Color[width * height];
        }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat)
            {
                x %= texWidth; if (x < 0) x += texWidth;
                y %= texHeight; if (y < 0) y += texHeight;
            }
            else
            {
                x = Mathf.Clamp(x, 0, texWidth - 1);
                y = Mathf.Clamp(y, 0, texHeight - 1);
            }
            return x + y * texWidth;
        }

        /// <summary>Coordinates outside the texture wrap or clamp by wrapMode, as in Unity.</summary>
        public void SetPixel(int x, int y, Color color) { if (pixels.Length > 0) pixels[Index(x, y)] = color; }
        public Color GetPixel(int x, int y) { return pixels.Length > 0 ? pixels[Index(x, y)] : Color.clear; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length < pixels.Length) throw new ArgumentException("SetPixels called with invalid number of pixels in the array");
            Array.Copy(colors, pixels, pixels.Length);
        }
        public Color32[] GetPixels32()
        {
            var result = new Color32[pixels.Length];
            for (int i = 0; i < pixels.Length; i++) result[i] = pixels[i];
            return result;
        }
        /// <summary>Nothing to upload: the pixels are already what GetPixel reads.</summary>
        public void Apply() { }

        internal void CopyFrom(Texture2D src) { Array.Copy(src.pixels, pixels, Math.Min(src.pixels.Length, pixels.Length)); }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth and format arguments are ignored, unlike Unity's RenderTexture, which keeps
        /// them as its depth and format.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            texWidth = width; texHeight = height;
        }
        public bool Create() { return true; }
    }

    public static class Graphics
    {
        /// <summary>Copies the pixels of one Texture2D into another of the same size; other cases do nothing.</summary>
        public static void CopyTexture(Texture src, Texture dst)
        {
            if (src is Texture2D s && dst is Texture2D d && s.width == d.width && s.height == d.height) d.CopyFrom(s);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        /// <summary>
        /// The rect, pivot and pixelsPerUnit arguments are dropped, so the sprite keeps only its
        /// texture, unlike Unity's Sprite, which exposes them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture };
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        /// <summary>There are no shader files: every name gives a (cached) shader of that name.</summary>
        public static Shader Find(string name)
        {
            // An unknown name still gives a shader here, unlike Unity, where Shader.Find returns
            // null when no shader of that name exists.
            Shader s;
            if (!found.TryGetValue(name, out s)) found[name] = s = new Shader { name = name };
            return s;
        }
    }

    /// <summary>Keeps the colours and floats set on it; "_Color" is the colour property, white by default.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal Renderer instanceOf;

        public Texture mainTexture;
        public int renderQueue = 2000;

        /// <summary>
        /// The shader argument is ignored, and this Material keeps no shader, unlike Unity.
        /// </summary>
        public Material(Shader shader) { }
        public Material(Material source)
        {
            mainTexture = source.mainTexture; renderQueue = source.renderQueue; name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float f; return floats.TryGetValue(name, out f) ? f : 0f; }
        /// <summary>
        /// SetInt stores nothing here, so a later GetFloat of that name still gives 0, unlike
        /// Unity, where SetInt sets the value on the material.
        /// </summary>
        public void SetInt(string name, int value) { }
        public bool SetPass(int pass) { return true; }
    }

    public class Mesh : Object { }

    public class Font : Object
    {
        Material fontMaterial;
        /// <summary>A font always has a material with a (blank) texture.</summary>
        public Material material
        {
            get { if (ReferenceEquals(fontMaterial, null)) fontMaterial = new Material((Shader)null) { mainTexture = new Texture2D(1, 1) }; return fontMaterial; }
            set { fontMaterial = value; }
        }
    }

    /// <summary>Immediate-mode drawing: nothing is drawn.</summary>
    public static class GL
    {
        public const int LINES = 1;
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public RenderTexture targetTexture;
        float customAspect = -1f;
        bool customProjection;
        Matrix4x4 projection;

        /// <summary>The first active, enabled camera tagged "MainCamera", else the first active, enabled camera.</summary>
        public static Camera main
        {
            get
            {
                var cams = (Camera[])FindObjectsOfType(typeof(Camera));
                foreach (Camera c in cams) if (c.gameObject.tag == "MainCamera") return c;
                // When no camera is tagged "MainCamera", this falls back to the first camera
                // found, unlike Unity, whose Camera.main then returns null.
                return cams.Length > 0 ? cams[0] : null;
            }
        }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect
        {
            get { return customAspect > 0 ? customAspect : pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
            set { customAspect = value; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (customProjection) return projection;
                float h = orthographicSize, w = aspect * h;
                return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
            }
            set { projection = value; customProjection = true; }
        }
        public void ResetProjectionMatrix() { customProjection = false; }

        /// <summary>An orthographic mapping (also for perspective cameras): (0,0) bottom left, (1,1) top right, z the depth.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = orthographicSize, w = aspect * h;
            return new Vector3(local.x / (2f * w) + 0.5f, local.y / (2f * h) + 0.5f, local.z);
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;

        public Material sharedMaterial { get { return shared; } set { shared = value; } }
        /// <summary>Like Unity: the first read gives this renderer its own copy of the shared material (or a new one).</summary>
        public Material material
        {
            get
            {
                if (ReferenceEquals(shared, null) || !ReferenceEquals(shared.instanceOf, this))
                {
                    shared = ReferenceEquals(shared, null) ? new Material((Shader)null) : new Material(shared);
                    shared.instanceOf = this;
                }
                return shared;
            }
            set { shared = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The value is dropped here, unlike Unity's Animator, which keeps it as the value of that
        /// parameter.
        /// </summary>
        public void SetFloat(string name, float value) { }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }
    public class Rigidbody : Component { }

    public class AudioListener : Behaviour { public static float volume = 1f; }
    public class AudioSource : Behaviour { }
    public class AudioClip : Object { }

    public static class RenderSettings { public static float ambientIntensity = 1f; }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
    public enum CullMode { Off = 0, Front = 1, Back = 2 }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { public Vector3 destination; }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class Analytics
    {
        /// <summary>There is no analytics service to reach: nothing is sent.</summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) { return AnalyticsResult.Ok; }
    }
}

namespace UnityEngine.Serialization
{
    internal static class Placeholder { }
}
