// Stands in for the Unity engine: the UI components (UnityEngine.UI) and pointer events
// (UnityEngine.EventSystems) that the host's clicks reach.
using System;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public static class ExecuteEvents
    {
        /// <summary>
        /// A click on a GameObject reaches the nearest handlers on it or its parents, as Unity's
        /// event system sends it; false when none takes it.
        /// </summary>
        public static bool Click(GameObject target)
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                IPointerClickHandler[] handlers = t.gameObject.components.OfType<IPointerClickHandler>()
                    .Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
                if (handlers.Length == 0)
                    continue;
                PointerEventData data = new PointerEventData();
                foreach (IPointerClickHandler handler in handlers)
                {
                    try
                    {
                        handler.OnPointerClick(data);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                return true;
            }
            return false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public bool preserveAspect;
    }
}
