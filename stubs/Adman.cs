// Stand-in for the audio ads SDK: the types that the game's Adman interface and delegates name.
namespace Adman
{
    public class AdmanData { }
    public class AdmanId { }
    public class UserId { }
}
