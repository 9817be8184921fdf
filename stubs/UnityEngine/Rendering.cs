// Stand-in for Unity's rendering side: renderers, sprites, textures, cameras, canvases, particles
// and immediate-mode GUI keep their values and draw nothing; missing art is a blank placeholder.
// Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int w, h;
        public int width { get { return w; } }
        public int height { get { return h; } }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { w = width; h = height; }
        /// <summary>
        /// Both do nothing here, so a new texture never gets pixels; in Unity ReadPixels copies
        /// from the active render target and Apply uploads the change.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        Rect rect;
        Vector2 pivotValue;

        public float pixelsPerUnit { get { return 100f; } }
        /// <summary>
        /// The bounds are centred on the origin whatever the pivot, which is stored but never read;
        /// in Unity the pivot moves the centre of a sprite's bounds.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { rect = rect, pivotValue = pivot, name = texture == null ? string.Empty : texture.name };
        }

        // A blank placeholder, one unit square, named after what it stands for.
        internal static Sprite Blank(string name) { return new Sprite { rect = new Rect(0, 0, 100, 100), name = name }; }
    }

    public class Renderer : Component
    {
        bool isEnabled = true;
        string layerName = "Default";
        int order;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public string sortingLayerName { get { return layerName; } set { layerName = value; } }
        public int sortingOrder { get { return order; } set { order = value; } }

        internal virtual Vector3 Size { get { return Vector3.zero; } }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale, size = Size;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite spriteValue;
        Color colorValue = Color.white;

        public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
        public Color color { get { return colorValue; } set { colorValue = value; } }

        internal override Vector3 Size { get { return spriteValue == null ? Vector3.zero : spriteValue.bounds.size; } }
    }

    public sealed class LineRenderer : Renderer
    {
        internal Vector3[] positions = new Vector3[2];
        internal Color startColor, endColor;
        internal float startWidth, endWidth;

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public sealed class ParticleSystem : Component
    {
        [NonSerialized] float startTime = Engine.time;
        float durationValue = 5f;
        bool emission = true;

        public float duration { get { return durationValue; } }
        public bool enableEmission { get { return emission; } set { emission = value; } }

        public void Play() { startTime = Engine.time; }

        public bool IsAlive() { return Engine.time - startTime < durationValue; }
    }

    public sealed class Camera : Behaviour
    {
        bool ortho = true;
        float size = 5f;

        public bool orthographic { get { return ortho; } }
        public float orthographicSize { get { return size; } set { size = value; } }

        public void ResetAspect() { }

        float UnitsPerPixel { get { return size * 2f / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        float alphaValue = 1f;
        public float alpha { get { return alphaValue; } set { alphaValue = value; } }
    }

    public sealed class GUIStyle { }

    public sealed class GUISkin : Object
    {
        public GUIStyle GetStyle(string styleName) { return new GUIStyle(); }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public sealed class RuntimeAnimatorController : Object { }

    public sealed class TextAsset : Object
    {
        readonly string content;
        internal TextAsset(string name, string text) { this.name = name; content = text; }
        public string text { get { return content; } }
    }

    public static class Resources
    {
        // No art here: each path gives one blank sprite named after it.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite)) return new[] { (T)(Object)Sprite.Blank(path) };
            return new T[0];
        }
    }

    public class AsyncOperation
    {
        /// <summary>
        /// Every operation is finished at once here; in Unity isDone stays false until the loading
        /// ends.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get { return new AssetBundle(); } }
    }

    public sealed class AssetBundleRequest : AsyncOperation { }

    public sealed class AssetBundle : Object
    {
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }
    }

    public sealed class AudioSource : Behaviour
    {
        AudioClip clipValue;
        bool loopValue;
        float volumeValue = 1f;
        [NonSerialized] internal bool isPlaying;

        public AudioClip clip { get { return clipValue; } set { clipValue = value; } }
        public bool loop { get { return loopValue; } set { loopValue = value; } }
        public float volume { get { return volumeValue; } set { volumeValue = value; } }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// This only records the clip's name in Engine.soundsPlayed and ignores volumeScale, so
        /// nothing sounds, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.soundsPlayed.Add(clip.name); }
    }
}
