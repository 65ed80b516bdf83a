// Stand-in for the Unity engine's rendering classes: plain holders of what would be drawn, which the
// Player prints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material _material;

        public bool enabled { get; set; } = true;

        public Material material
        {
            // When no material was set, a blank Material is made and kept, whereas Unity clones
            // the renderer's shared material on first read.
            get { return _material ?? (_material = new Material()); }
            set { _material = value; }
        }
    }

    public sealed class ClothRenderer : Renderer
    {
    }

    public sealed class Material : Object
    {
        private readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();

        public Texture mainTexture { get; set; }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            _offsets[propertyName] = offset;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
    }

    public sealed class GUIText : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public sealed class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera of the scene.
        /// </summary>
        public static Camera main
        {
            // Tags are not checked, unlike Unity, which looks only for an enabled camera tagged
            // MainCamera.
            get
            {
                foreach (GameObject go in Engine.Objects)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        None,
        A,
        D,
        W,
        UpArrow,
        LeftArrow,
        RightArrow,
        Escape
    }
}
