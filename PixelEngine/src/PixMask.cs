namespace PixelEngine
{
  /// <summary>
  /// A mask used for pixel perfect collision detection
  /// </summary>
  public class PixMask
  {
    #region Fields
    private PixImage image;
    private PixColor[] maskData;
    private int maskSpan;
    private int maskOffsetX;
    private int maskOffsetY;
    #endregion // Fields

    #region Properties
    public PixImage Image
    {
      get { return image; }
    }

    public PixColor[] MaskData
    {
      get { return maskData; }
    }

    public int MaskSpan
    {
      get { return maskSpan; }
    }

    public int MaskOffsetX
    {
      get { return maskOffsetX; }
      set { maskOffsetX = value; }
    }

    public int MaskOffsetY
    {
      get { return maskOffsetY; }
      set { maskOffsetY = value; }
    }
    #endregion // Properties

    #region Public Interface
    public PixMask(PixImage image)
    {
      SetImage(image);
    }

    /// <summary>
    /// Sets the image and creates the mask data from the image's cached data
    /// </summary>
    public void SetImage(PixImage image)
    {
      this.image = image;
      MaskOffsetX = image.XOffset;
      MaskOffsetY = image.YOffset;
      // The span is the full texture width, not Width, because the cached data has one row per
      // texture row.
      maskSpan = image.ActualWidth;
      // The mask shares the image's cached array, so FreeData on the image does not free the
      // mask's copy.
      maskData = image.CacheData();
    }
    #endregion // Public Interface
  }
}
