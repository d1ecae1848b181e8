using System;
using System.Collections.Generic;

namespace PixelEngine {
  /// <summary>
  /// The RandomBucket class lets you create a collection of objects that will
  /// be returned to you in a random order. All objects in the 'pool' are guaranteed to be
  /// selected once before any duplicates are selected.
  /// </summary>
  public class RandomBucket<T> {
    #region Private Members
    /// <summary>
    /// Items not yet drawn this round; each pick moves one into discardList, so every copy is drawn
    /// once before any repeats.
    /// </summary>
    private List<T> chooseList = new List<T>();
    private List<T> discardList = new List<T>();
    private PixRandom random;
    #endregion

    public RandomBucket() : this(new PixRandom()) {

    }

    public IEnumerable<T> AllItems() {
      foreach(var item in chooseList) {
        yield return item;
      }

      foreach(var item in discardList) {
        yield return item;
      }
    }
    
    /// <summary>
    /// Constructs a RandomBucket that uses the given Random instance.
    /// </summary>
    public RandomBucket(PixRandom random) {
      this.random = random;
    }
    
    /// <summary>
    /// Sets a seed value.
    /// </summary>
    public void SetSeed(uint seed) {
      random.SetSeed(seed);
    }

    /// <summary>
    /// Adds an 'item' to the pool of possible selections.
    /// </summary>
    public RandomBucket<T> Add(T value) {
      return Add(value, 1);
    }

    /// <summary>
    /// Adds an 'item' to the pool of possible selections 'number' times.
    /// </summary>
    public RandomBucket<T> Add(T value, int number) {
      // Adding a value several times raises its share of each round, e.g. Add(a, 3) and Add(b, 1)
      // gives a three of every four picks.
      for (int i = 0; i < number; i++) {
        chooseList.Add(value);
      }
      return this;
    }

    /// <summary>
    /// Selects a random item from the pool. Once all unique items have been selected
    /// the pool will be reset. 
    /// </summary>
    public T Choose() {
      // When the round is exhausted the two lists swap, refilling the pool without allocating; an
      // empty bucket still fails at the indexed read below.
      if (chooseList.Count == 0) {
        var tempList = chooseList;
        chooseList = discardList;
        discardList = tempList;
      }

      int index = random.Next(chooseList.Count);
      T item = chooseList[index];
      chooseList.RemoveAt(index);
      discardList.Add(item);      
      return item;
    }

    /// <summary>
    /// Empties the pool. 
    /// </summary>
    public void Clear() {
      chooseList.Clear();
      discardList.Clear();
    }

    /// <summary>
    /// Moves items back into the pool of possible selections.
    /// </summary>
    public void Reset() {
      // Puts drawn items back so the next round can pick all of them again.
      foreach (T item in discardList) {
        chooseList.Add(item);
      }
      discardList.Clear();
    }

    /// <summary>
    /// Returns the number of unique items that will be chosen from before pool resets.
    /// </summary>
    public int ChooseCount() {
      // Counts copies, so a value added several times is counted that many times.
      return chooseList.Count;
    }
    /// <summary>
    /// Returns the total number of items this RandomBucket contains.
    /// </summary>
    public int TotalCount() {
      return chooseList.Count + discardList.Count;
    }
  }

  /// <summary>
  /// The BoolBucket class lets you create a collection of true and false values,
  /// some multiple number of times, that will be returned to you in a random order.
  /// </summary>
  public class BoolBucket : RandomBucket<bool> {
    #region Constructors
    /// <summary>
    /// Constructs a BoolBucket.
    /// </summary>
    public BoolBucket(PixRandom random) :
      base(random) {
      Add(true, 1);
      Add(false, 1);
    }
    #endregion
  }
}
