// Stand-in for Unity's rendering (UnityEngine), which cannot run here: it renders nothing and
// keeps what a frame was given (clear colour, viewport, meshes), so a run can read what it drew.
// Clearing the colour starts a new frame.
using System.Collections.Generic;

namespace UnityEngine
{
  public static class GL
  {
    public static (bool depth, bool color, Color background) LastClear;
    public static Rect LastViewport;

    public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
    {
      LastClear = (clearDepth, clearColor, backgroundColor);
      if (clearColor)
      {
        Graphics.Drawn.Clear();
        GUI.Drawn.Clear();
      }
    }

    public static void Viewport(Rect pixelRect) { LastViewport = pixelRect; }
    public static void PushMatrix() { }
    public static void PopMatrix() { }
    public static void LoadPixelMatrix() { }
  }

  public static class Graphics
  {
    public static readonly List<Mesh> Drawn = new List<Mesh>();

    public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix)
    {
      Drawn.Add(mesh);
    }
  }

  public class Mesh
  {
    public Vector3[] vertices;
    public Vector2[] uv;
    public Color[] colors;
    public int[] triangles;
  }

  public class Shader
  {
    public string name;

    public static Shader Find(string name)
    {
      return new Shader { name = name };
    }
  }

  public class Material
  {
    public Shader shader;
    public Texture2D mainTexture;

    public Material(Shader shader) { this.shader = shader; }

    public bool SetPass(int pass) { return true; }
  }
}
