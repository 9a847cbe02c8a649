/*
 * A request source whose outcome arrives through OnSuccess with data or OnFail with a message.
 */
namespace Adman
{
  public interface IAdmanSource
  {
    void Request(AdmanId id, UserId userId, string preview);

    event OnSuccessDelegate OnSuccess;

    event OnErrorDelegate OnFail;
  }
}
