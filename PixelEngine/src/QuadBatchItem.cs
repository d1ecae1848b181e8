/*
 * Holds UV, vertex and color arrays and keeps a static ObjectPool of them; Initialize leaves every
 * field untouched.
 */
using UnityEngine;

namespace PixelEngine {
  internal class QuadBatchItem : IInitializable {
    public static ObjectPool<QuadBatchItem> Pool = new ObjectPool<QuadBatchItem>(100);

    public Vector2[] UVs;
    public Vector3[] Vertices;
    public Color[] Colors;

    public void Initialize() {
    }
  }
}
