// Stand-in for Unity's built-in components (UnityEngine): Animator (with the events the clips held),
// AudioSource, Light, ParticleSystem and the 2D physics of circle colliders and triggers.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, string> events = new Dictionary<string, string>();
        readonly List<KeyValuePair<int, string>> due = new List<KeyValuePair<int, string>>();
        public string State { get; private set; } = string.Empty;

        public void Play(string stateName)
        {
            State = stateName;
            string function;
            if (!events.TryGetValue(stateName, out function)) return;
            due.Add(new KeyValuePair<int, string>(Player.frame, function));
            if (!Player.animators.Contains(this)) Player.animators.Add(this);
        }
        public void Stop() { }
        public void SetBool(string name, bool value) { }

        // Stand-in only: the animation event a clip held; the frame after Play(state) it is sent.
        public void AddEvent(string state, string function) { events[state] = function; }

        internal void FireEvents()
        {
            foreach (KeyValuePair<int, string> e in due.ToArray())
                if (e.Key < Player.frame) { due.Remove(e); gameObject.SendMessage(e.Value); }
            if (due.Count == 0) Player.animators.Remove(this);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public void Play() { }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public abstract class Collider2D : Behaviour
    {
        static int count;
        internal readonly int id = ++count;
        public bool isTrigger;
        internal abstract float Radius { get; }
        /// <summary>
        /// Circle test from transform.position with the bare radius; Unity also applies the
        /// collider's offset and the transform's scale.
        /// </summary>
        internal bool Contains(Vector2 point) { return Vector3.Distance(transform.position, point) <= Radius; }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Direction is ignored: this returns each enabled, active collider whose circle holds the
        /// origin, in registration order, where Unity casts a ray and sorts hits by distance.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Player.colliders)
                if (!c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.Contains(origin)) hits.Add(new RaycastHit2D { collider = c });
            return hits.ToArray();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        /// <summary>
        /// A fixed 20 units per character; Unity measures the font.
        /// </summary>
        public float preferredWidth { get { return (text ?? string.Empty).Length * 20f; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public class PointerEventData { }
}
