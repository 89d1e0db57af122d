// Stand-in for the Unity engine: input, cameras, ray casts and the UI event system, written for
// this project (not Unity's code). The host sets the input of a frame; the screen maps onto the
// world in front of the main camera at EngineHost.PixelsPerUnit, and a point hits what lies within
// half a world unit (or, for UI objects, whose RectTransform position is the screen point, within
// as many pixels).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Escape, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static bool buttonDown;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();
        static GameObject hovered, pressedCollider, pressedUi;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        /// <summary>The key is down for the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>Mouse button 0 goes down and a touch begins at the point for the next frame;
        /// the collider under it gets OnMouseEnter and OnMouseDown, the UI object under it
        /// OnPointerDown.</summary>
        public static void Press(Vector2 point)
        {
            mousePosition = point;
            buttonDown = true;
            touches.Clear();
            touches.Add(new Touch { phase = TouchPhase.Began, position = point });
            EngineHost.Queue(() =>
            {
                GameObject target = ColliderAt(point);
                if (hovered != target)
                {
                    if (hovered != null) { hovered.Deliver("OnMouseExit"); }
                    hovered = target;
                    if (target != null) { target.Deliver("OnMouseEnter"); }
                }
                pressedCollider = target;
                if (target != null) { target.Deliver("OnMouseDown"); }
                pressedUi = UiAt(point);
                Pointer<IPointerDownHandler>(pressedUi, h => h.OnPointerDown(new PointerEventData(point)));
            });
        }

        /// <summary>The button comes up and the touch ends at the next frame: OnMouseUp and
        /// OnPointerUp go where the press went; the pointer stays over what it was over.</summary>
        public static void Release()
        {
            Vector2 point = mousePosition;
            touches.Clear();
            touches.Add(new Touch { phase = TouchPhase.Ended, position = point });
            EngineHost.Queue(() =>
            {
                if (pressedCollider != null) { pressedCollider.Deliver("OnMouseUp"); }
                Pointer<IPointerUpHandler>(pressedUi, h => h.OnPointerUp(new PointerEventData(point)));
                pressedCollider = pressedUi = null;
            });
        }

        static void Pointer<T>(GameObject target, System.Action<T> send)
        {
            if (target == null) { return; }
            foreach (T handler in target.components.OfType<T>().ToList()) { send(handler); }
        }

        internal static void EndFrame()
        {
            buttonDown = false;
            keys.Clear();
            for (int i = touches.Count - 1; i >= 0; i--)
            {
                if (touches[i].phase == TouchPhase.Ended) { touches.RemoveAt(i); }
                else { touches[i] = new Touch { phase = TouchPhase.Stationary, position = touches[i].position }; }
            }
        }

        internal static void Clear()
        {
            EndFrame();
            touches.Clear();
            mousePosition = Vector3.zero;
            hovered = pressedCollider = pressedUi = null;
        }

        /// <summary>Where the object is on the screen.</summary>
        public static Vector2 ScreenPoint(GameObject target)
        {
            if (target.transform is RectTransform) { return target.transform.position; }
            Camera camera = Camera.main;
            Vector3 eye = camera == null ? Vector3.zero : camera.transform.position;
            Vector3 p = target.transform.position;
            return new Vector2((p.x - eye.x) * EngineHost.PixelsPerUnit + EngineHost.Width / 2,
                (p.y - eye.y) * EngineHost.PixelsPerUnit + EngineHost.Height / 2);
        }

        static bool Near(GameObject o, Vector2 point)
        {
            Vector2 p = ScreenPoint(o);
            float reach = EngineHost.PixelsPerUnit / 2;
            return System.Math.Abs(p.x - point.x) <= reach && System.Math.Abs(p.y - point.y) <= reach;
        }

        /// <summary>The nearest active object with an enabled Collider under the point.</summary>
        internal static GameObject ColliderAt(Vector2 point)
        {
            return EngineHost.Live().Where(o => o.GetComponent<Collider>() is Collider c && c.enabled && Near(o, point))
                .OrderBy(o => o.transform is RectTransform ? float.MinValue : o.transform.position.z).FirstOrDefault();
        }

        /// <summary>The topmost (last made) UI object with a Graphic under the point.</summary>
        internal static GameObject UiAt(Vector2 point)
        {
            return EngineHost.Live().LastOrDefault(o => o.transform is RectTransform && o.GetComponent<UI.Graphic>() != null && Near(o, point));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest enabled 3D collider ahead of the ray, within half a unit of it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (GameObject o in EngineHost.Live().Where(o => !(o.transform is RectTransform)).OrderBy(o => o.transform.position.z))
            {
                Collider c = o.GetComponent<Collider>();
                Vector3 p = o.transform.position;
                if (c != null && c.enabled && p.z > ray.origin.z
                    && System.Math.Abs(p.x - ray.origin.x) <= 0.5f && System.Math.Abs(p.y - ray.origin.y) <= 0.5f)
                {
                    hitInfo.collider = c;
                    return true;
                }
            }
            return false;
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;

        /// <summary>The enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                return EngineHost.Live().Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>())
                    .FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Ray(new Vector3(eye.x + (position.x - EngineHost.Width / 2) / EngineHost.PixelsPerUnit,
                eye.y + (position.y - EngineHost.Height / 2) / EngineHost.PixelsPerUnit, eye.z), new Vector3(0, 0, 1));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / EngineHost.Width, position.y / EngineHost.Height, position.z);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(Vector2 position) { this.position = position; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>Whether the pointer is over an active UI object with a Graphic.</summary>
        public bool IsPointerOverGameObject() { return Input.UiAt(Input.mousePosition) != null; }
    }
}
