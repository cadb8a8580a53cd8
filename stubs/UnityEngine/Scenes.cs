// Stands in for the Unity engine's UnityEngine.SceneManagement and UnityEngine.EventSystems parts
// that the scripts use. Scenes are not here: a load keeps only the kept objects.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName)
        {
            Host.Scene = Host.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
