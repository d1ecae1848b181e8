/*
 * Wraps a Unity texture as a pixel image and converts between PixColor arrays and Unity pixel
 * arrays, reversing row order on each conversion. An image built from another image has no texture
 * of its own. Its Texture, CacheData and GetData forward to the base, so edits through SetData or
 * SetUnityColorData show in every image sharing that base. GetData returns the array stored by
 * CacheData until FreeData clears it. After that it rebuilds a fresh copy from the texture on each
 * call. Textures made here use point filtering and clamped edges.
 */
using UnityEngine;

namespace PixelEngine
{
  public class PixImage
  {
    #region Fields
    /// <summary>
    /// The image's own texture; the Texture getter ignores it whenever baseImage is set.
    /// </summary>
    private Texture2D texture;
    /// <summary>
    /// Filled by CacheData. GetData(false) hands out this same array, so writes to it change the
    /// cache but not the texture.
    /// </summary>
    private PixColor[] data;
    /// <summary>
    /// Logical size, set from the texture when one is assigned; it can later differ from
    /// ActualWidth and ActualHeight.
    /// </summary>
    private int width;
    private int height;
    private int spriteWidth;
    private int spriteHeight;
    private bool canTile;
    private bool oneBatchOnly;
    private int xoffset;
    private int yoffset;
    private PixImage baseImage = null;
    #endregion // Fields

    #region Properties
    public int Width
    {
      get { return width; }
      set { width = value; }
    }

    public int Height
    {
      get { return height; }
      set { height = value; }
    }

    public int SpriteWidth
    {
      get { return spriteWidth; }
      set { spriteWidth = value; }
    }

    public int SpriteHeight
    {
      get { return spriteHeight; }
      set { spriteHeight = value; }
    }

    public bool CanTile
    {
      get { return canTile; }
      set { canTile = value; }
    }

    public bool OneBatchOnly
    {
      get { return oneBatchOnly; }
      set { oneBatchOnly = value; }
    }
    #endregion // Properties

    #region Static Interface
    /// <summary>
    /// Takes data as given, in Unity's bottom-up row order, with no flip.
    /// </summary>
    public static PixImage FromUnityColorData(Color[] data, int width, int height)
    {
      Texture2D texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
      texture.SetPixels(data);
      texture.filterMode = FilterMode.Point;
      texture.wrapMode = TextureWrapMode.Clamp;
      texture.Apply();
      return new PixImage(texture);
    }

    public static PixImage FromColorData(PixColor[] data, int width, int height)
    {
      Color[] convertedData = new Color[width * height];
      for (int y = 0; y < height; y++)
      {
        for (int x = 0; x < width; x++)
        {
          // Unity's SetPixels starts at the bottom row, so rows are reversed: with height 4,
          // output row 0 takes source row 3. Channels are divided by 255 into Unity's 0–1 range.
          int yy = height - y - 1;
          int flatIndex = x + (yy * width);
          convertedData[x + y * width] = new Color(data[flatIndex].R / 255.0f, data[flatIndex].G / 255.0f, data[flatIndex].B / 255.0f, data[flatIndex].A / 255.0f);
        }
      }

      Texture2D texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
      texture.SetPixels(convertedData);
      texture.filterMode = FilterMode.Point;
      texture.wrapMode = TextureWrapMode.Clamp;
      texture.Apply();
      return new PixImage(texture);
    }
    #endregion // Static Interface

    #region Public Interface
    public Texture2D Texture
    {
      // Shared images read the base's texture, following a chain of bases to the end.
      get { return baseImage != null ? baseImage.Texture : texture; }
      set
      {
        texture = value;
        if (texture != null)
        {
          // Width and Height take the new texture's size, read back through the Texture getter.
          Width = ActualWidth;
          Height = ActualHeight;
        }
      }
    }

    public virtual int ActualWidth
    {
      get { return Texture.width; }
    }

    public virtual int ActualHeight
    {
      get { return Texture.height; }
    }

    public int XOffset
    {
      get { return xoffset; }
      set { xoffset = value; }
    }

    public int YOffset
    {
      get { return yoffset; }
      set { yoffset = value; }
    }

    public PixImage() { }
    public PixImage(Texture2D texture)
    {
      Texture = texture;
    }

    public PixImage(PixImage baseImage)
    {
      // Only the base's logical size is copied; pixels and texture stay with the base.
      this.baseImage = baseImage;
      Width = baseImage.Width;
      Height = baseImage.Height;
    }

    public PixColor[] CacheData()
    {
      if (baseImage != null)
        data = baseImage.CacheData();
      else
        data = GetData();
      return data;
    }

    public PixColor[] GetData()
    {
      return GetData(false);
    }

    public PixColor[] GetData(bool forceCopy)
    {
      // Order of checks: a base image always answers, then the cache is returned unless forceCopy
      // is set, otherwise a new array is built from the texture.
      if (baseImage != null) return baseImage.GetData(forceCopy);
      else if (!forceCopy && data != null) return data;
      else
      {
        var unityData = texture.GetPixels();

        // This local hides the cache field, so the rebuilt array is returned but not cached.
        // Unity's 0–1 float channels go straight to PixColor's constructor, and rows are flipped
        // as in FromColorData.
        PixColor[] data = new PixColor[ActualWidth * ActualHeight];
        for (int y = 0; y < ActualHeight; y++)
        {
          for (int x = 0; x < ActualWidth; x++)
          {
            int yy = ActualHeight - y - 1;
            int flatIndex = x + (yy * ActualWidth);
            data[x + y * ActualWidth] = new PixColor(unityData[flatIndex].r, unityData[flatIndex].g, unityData[flatIndex].b, unityData[flatIndex].a);
          }
        }
        return data;
      }
    }

    public void SetUnityColorData(Color[] data)
    {
      // Writes the base's texture when there is one, and Apply uploads the change. The cached
      // array is left as it was.
      Texture.SetPixels(data);
      Texture.Apply();
    }

    public void SetData(PixColor[] data)
    {
      // Sized by Width and Height rather than by the texture, so data needs at least Width*Height
      // entries. The cache is not updated.
      Color[] convertedData = new Color[Width * Height];
      for (int y = 0; y < Height; y++)
      {
        for (int x = 0; x < Width; x++)
        {
          int yy = Height - y - 1;
          int flatIndex = x + (yy * Width);
          convertedData[x + y * Width] = new Color(data[flatIndex].R / 255.0f, data[flatIndex].G / 255.0f, data[flatIndex].B / 255.0f, data[flatIndex].A / 255.0f);
        }
      }

      Texture.SetPixels(convertedData);
      Texture.Apply();
    }

    public void FreeData()
    {
      // The next GetData without forceCopy reads the texture again.
      data = null;
    }
    #endregion // Public Interface
  }
}
