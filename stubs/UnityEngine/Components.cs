// Stand-in for the Unity engine, which no registry serves: the components and assets that the scripts
// in src/ use. No physics, rendering or audio output: they keep what was asked of them. Not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force * (1f / mass);
        }
    }

    public enum ForceMode2D { Impulse }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Every clip played on this source, in order.
        /// </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            played.Add(clip);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    /// <summary>
    /// An orthographic camera; the main one is the live object tagged "MainCamera".
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            Vector3 fromCentre = new Vector3(position.x - pixelWidth / 2f, position.y - pixelHeight / 2f, position.z);
            return transform.position + fromCentre * unitsPerPixel;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
