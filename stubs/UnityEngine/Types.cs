// Stand-in for the Unity engine (it draws nothing and plays nothing): values, assets and the
// components that the game's scripts use, with only the members they call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float width;
        public float height;

        public Rect(float width, float height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Nothing is drawn, so only the alpha, which the scripts read, is kept.
    /// </summary>
    public struct Color
    {
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// There is no speaker: it prints the clip's name.
        /// </summary>
        public void Play()
        {
            Console.WriteLine("sound " + clip?.name);
        }

        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float depth;
    }

    public class BoxCollider : Behaviour
    {
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size;
    }

    public class Rigidbody : Component
    {
    }

    /// <summary>
    /// A contact, made by the host: transform is the other object.
    /// </summary>
    public class Collision2D
    {
        public readonly Transform transform;

        public Collision2D(Transform transform)
        {
            this.transform = transform;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float fSeconds;

        public WaitForSeconds(float seconds)
        {
            fSeconds = seconds;
        }
    }
}
