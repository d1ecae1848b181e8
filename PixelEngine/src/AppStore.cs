namespace PixelEngine
{
  /// <summary>
  /// The store the game is built for, its ids there and its achievements.
  /// </summary>
  public static class AppStore
  {
    #region Fields
    public static EAppStore StoreType;
    public static string AppID;

    /// <summary>
    /// The id of the full game, which a trial offers to buy.
    /// </summary>
    public static string UpsellAppID;
    public static UnitySocial AchievementInterface;
    #endregion // Fields
  }
}
