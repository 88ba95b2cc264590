// Stand-ins for the game engine's built-in components: renderer, animator, 2D physics and audio.
// Nothing is drawn; audio is a device: playing prints a line unless the source is muted.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Missing art is a blank placeholder: a sprite is only its name.
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    // The states' animation events (method name and delay) are given by the start with AddEvent;
    // they are sent to the object like SendMessage while it stays active.
    public class Animator : Behaviour
    {
        public string defaultState = "Default";
        Dictionary<string, List<(string, float)>> states = new Dictionary<string, List<(string, float)>>();
        internal List<(float, string)> pending = new List<(float, string)>();

        public void AddEvent(string state, string method, float delay)
        {
            if (!states.ContainsKey(state))
            {
                states[state] = new List<(string, float)>();
            }
            states[state].Add((method, delay));
        }

        public void SetTrigger(string name)
        {
            Play(name, 0, 0);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (states.ContainsKey(stateName))
            {
                foreach ((string method, float delay) in states[stateName])
                {
                    pending.Add((Time.time + delay, method));
                }
            }
        }

        internal void RunEvents()
        {
            foreach ((float time, string method) e in pending.ToArray())
            {
                if (e.time <= Time.time && pending.Remove(e) && gameObject.activeInHierarchy)
                {
                    Engine.Send(gameObject, e.method, null);
                }
            }
        }
    }

    // A body that is not kinematic falls.
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        internal float velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        readonly Collider2D collider;

        public Collision2D(Collider2D other)
        {
            collider = other;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip sound)
        {
            if (!mute && sound != null)
            {
                Console.WriteLine("[sound] " + sound.name);
            }
        }
    }
}
