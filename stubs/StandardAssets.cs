// Stand-in for Unity's Standard Assets: the first-person controller the player blocks, and the
// cross-platform input namespace that menu scripts name.
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class RigidbodyFirstPersonController : UnityEngine.MonoBehaviour
    {
        public bool isMoveBlocked;
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager { }
}
