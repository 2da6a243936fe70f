// Stand-in for the Unity engine's UI Text element: an empty class, since the project only holds
// a reference to it.
namespace UnityEngine.UI
{
	public class Text
	{
	}
}
