// Plain stand-in for the Unity engine: objects, components, textures and sound, as far as the
// scene scripts and the start use them. Nothing is rendered or heard; what is set is kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            // A GameObject copied here shares the original's component list and transform and is
            // not added to Host.objects, unlike Unity, which clones the whole object with new
            // components.
            Object copy = (Object)original.MemberwiseClone();
            if (copy is Component component)
                new GameObject(original.name + "(Clone)").Add(component);
            return copy;
        }

        /// <summary>Nothing is rendered, so there is nothing to free.</summary>
        public static void Destroy(Object obj) { }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        /// <summary>The screen rectangle (GUI coordinates) that rays hit; null for no collider.</summary>
        public Rect? screenRect;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Host.objects.Add(this);
        }

        public T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());
        public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeSelf; set => SetActive(value); }
        public void SetActive(bool value) => activeSelf = value;

        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (Transform child in transform.children)
                child.gameObject.SetActiveRecursively(state);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Camera camera => gameObject.camera;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            // The old parent keeps this transform in its children, and a null parent throws,
            // unlike Unity, which moves the child and lets null detach it.
            set { parentTransform = value; value.children.Add(this); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(routine);
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Animation : Component
    {
        public string lastPlayed;

        public void Play(string animation) => lastPlayed = animation;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public readonly List<string> played = new List<string>();

        public void Play() => played.Add("Play");
        public void PlayOneShot(AudioClip clip) => played.Add(clip.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Component
    {
        public float fov = 15;

        public static Camera main
        {
            get
            {
                // The first object with any Camera is returned, unlike Unity, which looks for a
                // camera tagged MainCamera.
                foreach (GameObject gameObject in Host.objects)
                    if (gameObject.camera != null)
                        return gameObject.camera;
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(position);
    }

    public class ParticleEmitter : Component
    {
        public int emitted;

        public void Emit() => emitted++;
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        public readonly int width;
        public readonly int height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
            Array.Fill(pixels, (byte)255);
        }

        /// <summary>Copies the stand-in screen, a blank (black) frame, into the texture.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < Math.Min(height, destY + (int)source.height); y++)
                Array.Clear(pixels, (y * width + destX) * 3, (Math.Min(width, destX + (int)source.width) - destX) * 3);
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream png = new MemoryStream())
            {
                new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
                return png.ToArray();
            }
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
                return null;
            return new Texture { name = path };
        }

        public static void UnloadUnusedAssets() { }
    }
}
