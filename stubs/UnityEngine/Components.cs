// Stand-in for the Unity engine (not Unity): the built-in components the scripts use. Nothing
// is drawn; the host reads what they hold.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera. This stub returns the first
        /// camera on any active object, whatever its tag or enabled state.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects)
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null) return cam;
                }
                return null;
            }
        }

        // One screen unit is one world unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A circle, for trigger overlaps.
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Canvas : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        private float current;
        public float minValue = 0f;
        public float maxValue = 1f;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) { listeners.Add(call); }

            public void Invoke()
            {
                foreach (Action call in listeners) Engine.Guard(() => { call(); return null; });
            }

            internal ButtonClickedEvent Copy(Func<Action, Action> remap)
            {
                ButtonClickedEvent copy = new ButtonClickedEvent();
                foreach (Action call in listeners) copy.AddListener(remap(call));
                return copy;
            }
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        // A click reaches the listeners of an active, interactable button.
        public void OnPointerClick(EventSystems.PointerEventData eventData)
        {
            // The event data is ignored here, so any mouse button clicks. Unity's Button answers
            // only the left button.
            if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }
}
