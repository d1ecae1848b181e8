using UnityEngine;

namespace PixelEngine
{
  /// <summary>
  /// Achievements over Unity's Social API, through whichever platform is active.
  /// </summary>
  public class UnitySocial
  {
    #region Public Interface
    /// <summary>
    /// Signs the local user in; a failed sign-in leaves the game running without achievements.
    /// </summary>
    public void Initialize()
    {
      Social.localUser.Authenticate(success => { });
    }
    #endregion // Public Interface
  }
}
