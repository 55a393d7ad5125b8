// Stand-in for the Unity engine (not Unity): the event system has no layout; it reports the
// objects that the host has put under the pointer.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        // Host side: the objects under the pointer.
        public readonly List<GameObject> hovered = new List<GameObject>();

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (GameObject go in hovered)
            {
                if (go.live && go.activeInHierarchy) raycastResults.Add(new RaycastResult { gameObject = go });
            }
        }
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}
