// Stand-in for Unity's UI, events and scene manager: the parts the game's code uses; nothing is drawn and no layout is computed.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public void SetLayoutVertical()
        {
            // No layout is computed in this stand-in.
        }
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        public void SetLayoutVertical()
        {
            // No layout is computed in this stand-in.
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Single: the scene's objects not kept by DontDestroyOnLoad go; then the host builds the scene on sceneLoaded.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (Transform root in new List<Transform>(Engine.roots))
                {
                    if (!root.gameObject.keep)
                    {
                        Object.Destroy(root.gameObject);
                    }
                }
            }
            sceneLoaded?.Invoke(new Scene { name = sceneName }, mode);
        }
    }
}
