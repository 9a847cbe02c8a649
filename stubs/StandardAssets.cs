// Stand-in for Unity's Standard Assets: the first-person controller the player blocks.
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class RigidbodyFirstPersonController : UnityEngine.MonoBehaviour
    {
        public bool isMoveBlocked;
    }
}
