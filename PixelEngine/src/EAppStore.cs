/*
 * The store a build targets, held in AppStore.StoreType.
 */
namespace PixelEngine
{
  public enum EAppStore
  {
    AppleIOS,
    GoogleAndroid,
    AmazonAppStore,
    NookBarnAndNoble
  }
}
