using PixelEngine;
using UnityEngine;
using Xunit;

public class ImageTests
{
  static readonly PixColor Red = new PixColor(1f, 0f, 0f);
  static readonly PixColor Blue = new PixColor(0f, 0f, 1f);
  static readonly PixColor Grey = new PixColor(0.2f, 0.4f, 0.6f, 0.8f);

  [Fact]
  public void ImageDataGoesInAndComesBackAsItWasMade()
  {
    PixColor[] data = { Red, Blue, Grey, PixColor.White };
    PixImage image = PixImage.FromColorData(data, 2, 2);
    Assert.Equal(data, image.GetData());
    // Unity keeps the bottom row first.
    Assert.Equal(0.6f, image.Texture.GetPixels()[0].b, 3);

    // After CacheData, GetData returns that same array. GetData(true) returns a separate array,
    // and after FreeData, GetData builds a new one.
    PixColor[] cached = image.CacheData();
    Assert.Same(cached, image.GetData());
    Assert.NotSame(cached, image.GetData(true));
    image.FreeData();
    Assert.NotSame(cached, image.GetData());

    PixColor[] changed = { Blue, Blue, Red, Red };
    image.SetData(changed);
    Assert.Equal(changed, image.GetData());
    // An image made from another shares its texture, so data set through either one shows in both.
    // SetUnityColorData takes colours in the bottom-first order that GetPixels gives them.
    PixImage derived = new PixImage(image);
    Assert.Same(image.Texture, derived.Texture);
    Assert.Equal(changed, derived.GetData());
    derived.SetData(data);
    Assert.Equal(data, image.GetData());
    derived.SetUnityColorData(PixImage.FromColorData(changed, 2, 2).Texture.GetPixels());
    Assert.Equal(changed, image.GetData());
  }

  [Fact]
  public void GeneratedImagesHaveTheirPixelsWhereTheyBelong()
  {
    Assert.Equal(new[] { Grey }, PixImageGen.CreateSinglePixelImage(Grey).GetData());

    PixColor[] rectangle = PixImageGen.CreateRectangleImage(4, 3, Red, Blue).GetData();
    // In the 4x3 rectangle, every edge pixel is Red and only the two middle pixels of the middle
    // row are Blue.
    Assert.Equal(new[] { Red, Red, Red, Red, Red, Blue, Blue, Red, Red, Red, Red, Red }, rectangle);

    PixImage grid = PixImageGen.CreateGridImage(2, 2, 1, Red, Blue);
    Assert.Equal(4, grid.Width);
    Assert.Equal(new[] { Red, Red, Blue, Blue, Red, Red, Blue, Blue }, grid.GetData());
    // Pixelating by 2 keeps one pixel for each 2x2 block, so the 4x2 grid becomes Red, Blue.
    PixImage pixelated = PixImageGen.GetPixelatedImage(grid, 2);
    Assert.Equal(new[] { Red, Blue }, pixelated.GetData());
  }

  [Fact]
  public void MaskTakesTheImagesDataSpanAndOffsets()
  {
    PixImage image = PixImageGen.CreateRectangleImage(3, 2, Red, Blue);
    image.XOffset = 1;
    image.YOffset = 2;
    // The mask's span is the image width, 3. The mask takes the image's offsets and uses the
    // image's own data array.
    PixMask mask = new PixMask(image);
    Assert.Equal(3, mask.MaskSpan);
    Assert.Equal(1, mask.MaskOffsetX);
    Assert.Equal(2, mask.MaskOffsetY);
    Assert.Same(image.GetData(), mask.MaskData);
  }
}
