// Stand-in for Unity's game objects and components (UnityEngine), which cannot run here: only the
// members the project calls. A host's part calls a component's messages by name, as Unity does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class GameObject
  {
    public Transform transform = new Transform();

    public T AddComponent<T>() where T : Component, new()
    {
      T component = new T();
      component.gameObject = this;
      Component.created.Add(component);
      return component;
    }
  }

  public class Transform
  {
    public Vector3 position;
  }

  public class Component
  {
    internal static readonly List<Component> created = new List<Component>();
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }

    public static T[] FindObjectsOfType<T>() where T : Component
    {
      return created.OfType<T>().ToArray();
    }

    /// <summary>
    /// Calls the method of that name, private ones and those of base classes too.
    /// </summary>
    public void SendMessage(string methodName)
    {
      for (System.Type type = GetType(); type != null; type = type.BaseType)
      {
        MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
        if (method != null)
        {
          method.Invoke(this, null);
          return;
        }
      }
    }
  }

  public class MonoBehaviour : Component
  {
  }
}
