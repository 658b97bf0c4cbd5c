// Stand-in for Unity's UI, event, scene, navigation and purchasing modules, which do not run
// here: the members the game calls. Scenes are not written, so loading one only records it.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public bool raycastTarget = true;
	}
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}
	public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}
	public static class SceneManager
	{
		static Scene active;
		public static void LoadScene(string sceneName)
		{
			active.name = sceneName;
			Debug.Log("[scene] " + sceneName + " loaded");
		}
		public static Scene GetActiveScene() { return active; }
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.Events { }
namespace UnityEngine.Purchasing { }
