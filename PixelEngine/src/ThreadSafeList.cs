/*
 * Provides a doubly linked list of class references whose adds and removals lock one shared
 * object. Nodes are recycled through a stack-based pool, so repeated inserts avoid new
 * allocations. Under the lock the list keeps first, last and currentCount consistent, taking nodes
 * from the pool on insertion and returning them on removal. The struct enumerator walks from First
 * along Next links without taking the lock. The ordered subclass inserts each value before the
 * first node that does not compare greater, which keeps values in descending order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PixelEngine {
  public struct ThreadSafeListEnumerator<T> : IEnumerator<T> where T : class {
    private ThreadSafeList<T> list;
    private ThreadSafeListNode<T> current;
    private bool started;

    public ThreadSafeListEnumerator(ThreadSafeList<T> list) {
      this.list = list;
      this.current = null;
      started = false;
    }

    public T Current {
      get {
        return current.Value;
      }
    }

    public void Dispose() {

    }

    object IEnumerator.Current {
      get {
        return Current;
      }
    }

    /// <summary>
    /// The first call only loads First, so an empty list reports false at once; later calls follow
    /// Next until it is null.
    /// </summary>
    public bool MoveNext() {
      if (!started) {
        current = list.First;
        started = true;
      } else {
        if (current == null) return false;
        current = current.Next;
      }
      return current != null;
    }

    public void Reset() {
      current = null;
      started = false;
    }
  }

  public class ThreadSafeListNode<T> {
    public ThreadSafeListNode<T> Previous;
    public ThreadSafeListNode<T> Next;
    public T Value;
  }

  public class ThreadSafeListNodePool<T> {
    public ThreadSafeListNodePool() : this(128) {

    }
    private Stack<ThreadSafeListNode<T>> pool = new Stack<ThreadSafeListNode<T>>();

    /// <summary>
    /// Pre-creates size nodes. GetNode falls back to allocating when the stack is empty, and
    /// released nodes are pushed back, so the pool can grow past its initial size.
    /// </summary>
    public ThreadSafeListNodePool(int size) {
      for (int i = 0; i < size; i++) {
        pool.Push(new ThreadSafeListNode<T>());
      }
    }

    public ThreadSafeListNode<T> GetNode() {
      ThreadSafeListNode<T> node = null;
      if (pool.Count > 0) {
        node = pool.Pop();
      } else {
        node = new ThreadSafeListNode<T>();
      }
      return node;
    }

    public void ReleaseObject(ThreadSafeListNode<T> node) {
      pool.Push(node);
    }
  }

  public class ThreadSafeList<T> where T : class {
    protected int currentCount;
    public ThreadSafeListNode<T> First { get { return first; } }
    public ThreadSafeListNode<T> Last { get { return last; } }
    public int CurrentCount { get { return currentCount; } }
    protected ThreadSafeListNode<T> first = null, last = null;
    /// <summary>
    /// Every mutation locks this object, and in the shown code the node pool is only touched inside
    /// that lock, since its stack has no locking of its own.
    /// </summary>
    protected object lockObject = new object();
    protected ThreadSafeListNodePool<T> nodePool;

    public ThreadSafeList() {
      nodePool = new ThreadSafeListNodePool<T>();
    }

    public ThreadSafeList(int capacity) {
      nodePool = new ThreadSafeListNodePool<T>(capacity);
    }

    public void AddLast(T value) {
      lock (lockObject) {
        var newNode = nodePool.GetNode();
        newNode.Value = value;
        newNode.Next = null;

        if (last != null) {
          last.Next = newNode;
          newNode.Previous = last;
          last = newNode;
        }
        else {
          first = last = newNode;
          newNode.Previous = null;
        }

        currentCount++;
      }
    }

    public void AddFirst(T value) {
      lock (lockObject) {
        var newNode = nodePool.GetNode();
        newNode.Value = value;
        newNode.Previous = null;

        if (first != null) {
          first.Previous = newNode;
          newNode.Next = first;
          first = newNode;
        }
        else {
          first = last = newNode;
          newNode.Next = null;
        }

        currentCount++;
      }
    }

    /// <summary>
    /// This is a slow operation because it has to find "value" by iterating through the list. Removal
    /// of first and last items is fast.
    /// </summary>
    public void Remove(T value) {
      lock (lockObject) {
        var node = FindByValue(value);
        if (node == null) return;

        // Each end is handled separately; removing the sole node sets both first and last to null
        // through its null Next and Previous links.
        if (node == first) {
          first = node.Next;
        }
        else {
          node.Previous.Next = node.Next;
        }

        if (node == last) {
          last = node.Previous;
        }
        else {
          node.Next.Previous = node.Previous;
        }

        nodePool.ReleaseObject(node);
        currentCount--;
      }
    }

    public void RemoveFirst() {
      lock (lockObject) {
        if (currentCount == 0) return;
        // Releasing before relinking works because ReleaseObject only pushes the node and leaves
        // its Next link intact.
        nodePool.ReleaseObject(first);
        if (last == first) {
          last = first = null;
        }
        else {
          first = first.Next;
          first.Previous = null;
        }

        currentCount--;
      }
    }

    public void RemoveLast() {
      lock (lockObject) {
        if (currentCount == 0) return;
        nodePool.ReleaseObject(last);
        if (last == first) {
          last = first = null;
        }
        else {
          last = last.Previous;
          last.Next = null;
        }

        currentCount--;
      }
    }

    /// <summary>
    /// This is a slow operation because it has to traverse the list to locate item to remove
    /// </summary>
    public bool Contains(T value) {
      lock (lockObject) {
        return FindByValue(value) != null;
      }
    }

    public void Clear() {
      lock (lockObject) {
        var node = first;
        while (node != null) {
          // Reading Next after release relies on the pool leaving node fields untouched.
          nodePool.ReleaseObject(node);
          node = node.Next;
        }
        first = last = null;
        currentCount = 0;
      }
    }

    private ThreadSafeListNode<T> FindByValue(T value) {
      var node = first;
      while (node != null) {
        // With the class constraint this compares references, not Equals, and returns the first
        // match counted from the head.
        if (node.Value == value) return node;
        node = node.Next;
      }

      return null;
    }

    public ThreadSafeListEnumerator<T> GetEnumerator() {
      return new ThreadSafeListEnumerator<T>(this);
    }
  }

  public class OrderedThreadSafeList<T> : ThreadSafeList<T> where T : class , IComparable {
    public void AddSorted(T value) {
      lock (lockObject) {
        var node = nodePool.GetNode();
        node.Value = value;
        node.Next = null;

        var current = first;
        ThreadSafeListNode<T> previous = null;

        // Skips every node whose value compares greater, so the list stays in descending order and
        // a new value goes before existing equal ones; for example, inserting 5 into 9,5,2 yields
        // 9, new 5, old 5, 2.
        while (current != null && current.Value.CompareTo(value) > 0) {
          previous = current;
          current = current.Next;
        }

        node.Next = current;
        node.Previous = previous;

        // A null neighbour means the node became the new last or first; inserting into an empty
        // list sets both.
        if (node.Next != null) {
          node.Next.Previous = node;
        } else {
          last = node;
        }

        if (node.Previous != null) {
          node.Previous.Next = node;
        } else {
          first = node;
        }

        currentCount++;
      }
    }
  }
}
