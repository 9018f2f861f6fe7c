// Stand-in for Unity's UI, scene management and rendering namespaces: only the members that the game calls.
namespace UnityEngine
{
	public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Sprite sprite; }
	public class Button : Behaviour { }
	public class Dropdown : Behaviour { public int value; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene { buildIndex = Application.loadedLevel }; }
	}
}

namespace UnityEngine.Rendering { }
