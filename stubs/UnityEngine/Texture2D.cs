// Stand-in for the Unity engine's Texture2D: an empty class, since the project only holds
// references to textures.
namespace UnityEngine
{
	public class Texture2D
	{
	}
}
