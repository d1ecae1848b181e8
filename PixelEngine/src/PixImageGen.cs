/*
 * Builds simple images from scratch. Each generator fills a row-major PixColor array with
 * SetTexturePixel, at index x + y*width, and hands it to PixImage.FromColorData. GetPixelatedImage
 * instead reads an existing image's data with GetTexturePixel and samples it down into a smaller
 * array.
 */
using UnityEngine;

namespace PixelEngine
{
  public class PixImageGen
  {
    #region Static Interface
    public static PixImage CreateSinglePixelImage(PixColor color)
    {
      PixColor[] colorData = new PixColor[1];
      // With a width of 1 the index is x + y*1, so (0,0) is the array's only slot.
      SetTexturePixel(colorData, 1, 0, 0, color);
      return PixImage.FromColorData(colorData, 1, 1);
    }

    public static PixImage CreateRectangleImage(int width, int height, PixColor outlineColor, PixColor fillColor)
    {
      return CreateRectangleImage(width, height, outlineColor, 1, fillColor);
    }

    public static PixImage CreateRectangleImage(int width, int height, PixColor outlineColor, int outlineWidth, PixColor fillColor)
    {
      PixColor[] colorData = new PixColor[width * height];
      for (int x = 0; x < width; x++)
      {
        for (int y = 0; y < height; y++)
        {
          // A pixel belongs to the outline when it lies within outlineWidth of any edge. E.g. 5x4
          // with width 1 leaves x 1..3 and y 1..2, six fill pixels. If twice outlineWidth reaches
          // a side's length, every pixel is outline.
          if (x < outlineWidth || x >= width - outlineWidth || y < outlineWidth || y >= height - outlineWidth)
            SetTexturePixel(colorData, width, x, y, outlineColor);
          else
            SetTexturePixel(colorData, width, x, y, fillColor);
        }
      }
      return PixImage.FromColorData(colorData, width, height);
    }

    // This creates a checkerboard image which is useful as a background
    public static PixImage CreateGridImage(int gridSize, int gridWidth, int gridHeight, PixColor color1, PixColor color2)
    {
      // Image size is cell count times cell size; 3x2 cells of 8 give 24x16.
      int width = gridWidth * gridSize;
      int height = gridHeight * gridSize;

      PixColor[] colorData = new PixColor[width * height];
      for (int w = 0; w < gridWidth; w++)
      {
        for (int h = 0; h < gridHeight; h++)
        {
          // Cells alternate by the parity of w+h, so cell (0,0) uses color1 and its side
          // neighbours use color2.
          bool useColor1 = ((w + h) % 2 == 0);
          for (int x = 0; x < gridSize; x++)
          {
            for (int y = 0; y < gridSize; y++)
            {
              if (useColor1)
                SetTexturePixel(colorData, width, (w * gridSize) + x, (h * gridSize) + y, color1);
              else
                SetTexturePixel(colorData, width, (w * gridSize) + x, (h * gridSize) + y, color2);
            }
          }
        }
      }
      return PixImage.FromColorData(colorData, width, height);
    }

    //Returns an image that is a pixelated version of the original. Use this to get a smaller image of a larger image to save on memory.
    public static PixImage GetPixelatedImage(PixImage sourceImage, int decimationFactor)
    {
      // Returns the cached array when the source has one. The stride used below is the logical
      // Width, not ActualWidth.
      PixColor[] sourceImageData = sourceImage.GetData();

      // Integer division drops leftover pixels: 10x7 with factor 3 gives 3x2, and pixel (1,1)
      // copies source (3,3), the top-left of its block, without averaging. A factor of 0 throws
      // DivideByZeroException.
      int newWidth = sourceImage.Width / decimationFactor;
      int newHeight = sourceImage.Height / decimationFactor;
      PixColor[] newImageData = new PixColor[newWidth * newHeight];

      for (int x = 0; x < newWidth; x++)
      {
        for (int y = 0; y < newHeight; y++)
          SetTexturePixel(newImageData, newWidth, x, y, GetTexturePixel(sourceImageData, sourceImage.Width, x * decimationFactor, y * decimationFactor));
      }
      return PixImage.FromColorData(newImageData, newWidth, newHeight);
    }

    public static void SetTexturePixel(PixColor[] data, int width, int x, int y, PixColor color)
    {
      // Only the array's own bounds are checked, so an x past width still lands on the next row if
      // the flat index fits.
      data[x + y * width] = color;
    }

    public static PixColor GetTexturePixel(PixColor[] data, int width, int x, int y)
    {
      return data[x + y * width];
    }
    #endregion // Static Interface
  }
}
