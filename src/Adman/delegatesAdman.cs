/*
 * Callback signatures for the Adman code: no-argument and string callbacks, state changes,
 * position with length, error messages and success data.
 */
namespace Adman{
  public delegate void BannerEmptyDelegate();

public delegate void BannerStringDelegate(string val);

public delegate void StateChangedDelegate(AdmanState state);

public delegate void ChangeProgressDelegate(float position, float length);

public delegate void OnErrorDelegate(string msg);

public delegate void OnSuccessDelegate(AdmanData data);

}
