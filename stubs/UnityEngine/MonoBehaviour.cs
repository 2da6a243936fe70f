// Stand-in for the Unity engine's MonoBehaviour: an empty base class, so components compile and
// a host program can create them and call Start as the engine would.
namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}
