// Stand-in for Unity's Texture2D (UnityEngine), which cannot run here: it keeps its pixels in
// memory, bottom row first as Unity does; Apply has no graphics card to upload to.
namespace UnityEngine
{
  public enum TextureFormat { ARGB32 }
  public enum FilterMode { Point }
  public enum TextureWrapMode { Clamp }

  public class Texture2D
  {
    private Color[] pixels;
    public int width { get; private set; }
    public int height { get; private set; }
    public FilterMode filterMode;
    public TextureWrapMode wrapMode;

    public Texture2D(int width, int height, TextureFormat format, bool mipChain)
    {
      this.width = width;
      this.height = height;
      pixels = new Color[width * height];
    }

    public void SetPixels(Color[] colors)
    {
      colors.CopyTo(pixels, 0);
    }

    public Color[] GetPixels()
    {
      return (Color[])pixels.Clone();
    }

    public void Apply()
    {
    }
  }
}
