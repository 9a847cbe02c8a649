namespace Adman
{
    /// <summary>
    /// Mixes request, quartile and playback states. Numbered by declaration order, so new states
    /// belong at the end.
    /// </summary>
    public enum AdmanState
    {
      Initial, 
      FetchingInfo,
      FirstQuartile,
      Midpoint,
      SecondQuartile,
      ThirdQuartile,
      ReadyForPlayback, 
      MissingAd, //HTTP 400 Response got from Ad server that ad isn't available                            
      PlaybackAction,
      Playing,
      Rewind,
      Paused,
      Impression,
      PlaybackStarted,
      PlaybackResumed,
      PlaybackStopped,
      PlaybackCompleted,
      Error
    }
}
