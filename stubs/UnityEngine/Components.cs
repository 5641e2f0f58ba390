// A plain stand-in for the Unity engine, which can't be had here: sound, animation, physics and
// UI components that the game's scripts use, with only the members they call.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;

        /// <summary>A source is heard only while its object is active.</summary>
        public bool isPlaying => playing && gameObject.activeInHierarchy;

        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip that plays, if any.</summary>
        public string clip { get; private set; }

        public void Play(string animation) => clip = animation;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    /// <summary>An axis-aligned box at its object's position, sized by its localScale.</summary>
    public class BoxCollider : Collider
    {
        /// <summary>How far along the ray it is entered; infinity when missed or when it holds the origin.</summary>
        internal float Entry(Vector3 origin, Vector3 direction)
        {
            Vector3 offset = origin - transform.position, half = transform.localScale / 2;
            float[] from = { offset.x, offset.y, offset.z }, along = { direction.x, direction.y, direction.z }, size = { half.x, half.y, half.z };
            float enter = 0, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (along[i] == 0)
                {
                    if (Math.Abs(from[i]) > size[i]) return float.PositiveInfinity;
                    continue;
                }
                float near = (-size[i] - from[i]) / along[i], far = (size[i] - from[i]) / along[i];
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            return enter > 0 && enter <= exit ? enter : float.PositiveInfinity;
        }
    }

    public class Collision
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest active BoxCollider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (var box in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()))
            {
                float distance = box.Entry(origin, direction.normalized);
                if (distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider is not null;
        }
    }

    /// <summary>Counts scaled time, so it waits while timeScale is 0.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
