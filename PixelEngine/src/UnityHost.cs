using System.Collections.Generic;
using UnityEngine;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace PixelEngine
{
  /// <summary>
  /// The Unity component that runs a PixGame: Unity calls Update and OnGUI on it each frame, and
  /// the game draws through it. Image parts are batched as quads and handed to Unity as one mesh
  /// for each run of quads of one texture.
  /// </summary>
  public class UnityHost : MonoBehaviour
  {
    #region Fields
    private const int FONT_SIZE = 16;
    private static readonly int[] QUAD_TRIANGLES = { 0, 1, 2, 0, 2, 3 };

    private PixGame game;
    private Material opaqueMaterial;
    private Material blendMaterial;
    private Material material;
    private GUIStyle textStyle;
    private Texture2D batchTexture;
    private List<QuadBatchItem> batch = new List<QuadBatchItem>();
    #endregion // Fields

    #region Properties
    public bool IsTrialMode { get; set; }
    #endregion // Properties

    #region Public Interface
    public void StartGame(PixGame game)
    {
      this.game = game;
      game.gameHost = this;
      opaqueMaterial = new Material(Shader.Find("Unlit/Texture"));
      blendMaterial = new Material(Shader.Find("Sprites/Default"));
      textStyle = new GUIStyle();
      game.LoadContent();
    }

    public void ClearScreen(PixColor color)
    {
      GL.Clear(true, true, ToColor(color));
    }

    public void ClearDepth()
    {
      GL.Clear(true, false, ToColor(PixColor.Transparent));
    }

    public void ClearScissorRectangle()
    {
      GL.Viewport(new Rect(0, 0, Screen.width, Screen.height));
    }

    public void BeginDrawImages(bool opaque)
    {
      material = opaque ? opaqueMaterial : blendMaterial;
      GL.PushMatrix();
      GL.LoadPixelMatrix();
    }

    /// <summary>
    /// Draws the source part of the image, in its pixels, over the destination, in screen pixels
    /// from the top left.
    /// </summary>
    public void DrawImage(PixImage image, Rectangle source, float x, float y, float width, float height, PixColor color)
    {
      Texture2D texture = image.Texture;
      if (texture != batchTexture)
      {
        Flush();
        batchTexture = texture;
      }

      QuadBatchItem quad = QuadBatchItem.Pool.GetObject();
      if (quad.Vertices == null)
      {
        quad.Vertices = new Vector3[4];
        quad.UVs = new Vector2[4];
        quad.Colors = new Color[4];
      }
      // Unity's pixel matrix and texture rows both count from the bottom.
      float top = Screen.height - y;
      float bottom = top - height;
      float u0 = (float)source.Left / texture.width;
      float u1 = (float)source.Right / texture.width;
      float v0 = 1f - (float)source.Top / texture.height;
      float v1 = 1f - (float)source.Bottom / texture.height;
      quad.Vertices[0] = new Vector3(x, top, 0f);
      quad.Vertices[1] = new Vector3(x + width, top, 0f);
      quad.Vertices[2] = new Vector3(x + width, bottom, 0f);
      quad.Vertices[3] = new Vector3(x, bottom, 0f);
      quad.UVs[0] = new Vector2(u0, v0);
      quad.UVs[1] = new Vector2(u1, v0);
      quad.UVs[2] = new Vector2(u1, v1);
      quad.UVs[3] = new Vector2(u0, v1);
      for (int i = 0; i < 4; i++)
        quad.Colors[i] = ToColor(color);
      batch.Add(quad);
    }

    /// <summary>
    /// Draws text with its top left at x, y in screen pixels.
    /// </summary>
    public void DrawText(string text, float x, float y, float scale, PixColor color)
    {
      // Text is drawn at once, so the images before it are handed over first to stay beneath it.
      Flush();
      Microsoft.Xna.Framework.Vector2 size = MeasureText(text, scale);
      textStyle.normal.textColor = ToColor(color);
      GUI.Label(new Rect(x, y, size.X, size.Y), text, textStyle);
    }

    public Microsoft.Xna.Framework.Vector2 MeasureText(string text, float scale)
    {
      textStyle.fontSize = (int)(FONT_SIZE * scale);
      Vector2 size = textStyle.CalcSize(new GUIContent(text));
      return new Microsoft.Xna.Framework.Vector2(size.x, size.y);
    }

    public void EndDrawImages()
    {
      Flush();
      GL.PopMatrix();
    }
    #endregion // Public Interface

    #region Private Interface
    private void Update()
    {
      game.Update(Time.deltaTime);
    }

    private void OnGUI()
    {
      // Unity calls OnGUI for layout and input events too; the frame is drawn once, on repaint.
      if (Event.current.type == EventType.Repaint)
        game.Draw();
    }

    /// <summary>
    /// Hands the batched quads to Unity as one mesh and gives them back to the pool.
    /// </summary>
    private void Flush()
    {
      if (batch.Count == 0)
        return;
      // Unity's mesh arrays are copies, so they are filled first and then set.
      Vector3[] vertices = new Vector3[batch.Count * 4];
      Vector2[] uvs = new Vector2[batch.Count * 4];
      Color[] colors = new Color[batch.Count * 4];
      int[] triangles = new int[batch.Count * 6];
      for (int i = 0; i < batch.Count; i++)
      {
        batch[i].Vertices.CopyTo(vertices, i * 4);
        batch[i].UVs.CopyTo(uvs, i * 4);
        batch[i].Colors.CopyTo(colors, i * 4);
        for (int j = 0; j < 6; j++)
          triangles[i * 6 + j] = i * 4 + QUAD_TRIANGLES[j];
        QuadBatchItem.Pool.ReleaseObject(batch[i]);
      }
      batch.Clear();
      Mesh mesh = new Mesh { vertices = vertices, uv = uvs, colors = colors, triangles = triangles };

      material.mainTexture = batchTexture;
      material.SetPass(0);
      Graphics.DrawMeshNow(mesh, Matrix4x4.identity);
    }

    private static Color ToColor(PixColor color)
    {
      return new Color(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
    }
    #endregion // Private Interface
  }
}
