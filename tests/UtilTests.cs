using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PixelEngine;
using Xunit;
using Input = UnityEngine.Input;

public class UtilTests
{
  [Fact]
  public void BucketGivesEveryItemOnceARoundInTheSeedsOrder()
  {
    RandomBucket<string> bucket = new RandomBucket<string>();
    bucket.SetSeed(7);
    bucket.Add("a").Add("b", 2).Add("c");
    // With seed 7, one round of four draws hands out a, b twice and c. ChooseCount is then 0 until
    // the next draw refills the bucket and takes one, leaving 3.
    List<string> round = Enumerable.Range(0, 4).Select(i => bucket.Choose()).ToList();
    Assert.Equal(new[] { "a", "b", "b", "c" }, round.OrderBy(item => item));
    Assert.Equal(0, bucket.ChooseCount());
    Assert.Equal(4, bucket.TotalCount());
    bucket.Choose();
    Assert.Equal(3, bucket.ChooseCount());

    // A second bucket with its own PixRandom and the same seed repeats the first round exactly.
    RandomBucket<string> same = new RandomBucket<string>(new PixRandom());
    same.SetSeed(7);
    same.Add("a").Add("b", 2).Add("c");
    Assert.Equal(round, Enumerable.Range(0, 4).Select(i => same.Choose()));

    // After a draw, Reset refills the bucket to its full 4, and Clear then removes every item.
    same.Choose();
    same.Reset();
    Assert.Equal(4, same.ChooseCount());
    same.Clear();
    Assert.Equal(0, same.TotalCount());

    BoolBucket bools = new BoolBucket(new PixRandom());
    // The test expects two draws in a row to differ, whatever the seed.
    Assert.NotEqual(bools.Choose(), bools.Choose());
  }

  [Fact]
  public void StorageWritesReadsAndListsUnderItsBaseFolder()
  {
    string basePath = Directory.CreateTempSubdirectory().FullName;
    IStorageManager storage = new SimpleStorageManager(basePath);
    storage.CreateDirectory("saves");
    using (StreamWriter writer = new StreamWriter(storage.OpenSaveFile("saves/one.txt", false, true)))
      writer.Write("abc");
    // This second open has its last flag false and writes over the start of the existing file
    // without shortening it, so "x" over "abc" reads back as "xbc".
    using (StreamWriter writer = new StreamWriter(storage.OpenSaveFile("saves/one.txt", false, false)))
      writer.Write("x");
    using (StreamReader reader = new StreamReader(storage.OpenSaveFile("saves/one.txt", true, false)))
      Assert.Equal("xbc", reader.ReadToEnd());

    Assert.True(storage.FileExists("saves/one.txt"));
    Assert.Equal(new[] { "one.txt" }, storage.GetFileNames("saves"));
    Assert.Equal(new[] { "saves" }, storage.GetDirectoryNames(""));
    Assert.Throws<FileNotFoundException>(() => storage.OpenSaveFile("saves/none.txt", true, false));
    // A folder that still holds a file cannot be deleted; once the file is gone, it can.
    Assert.Throws<IOException>(() => storage.DeleteDirectory("saves"));
    storage.DeleteFile("saves/one.txt");
    storage.DeleteDirectory("saves");
    Assert.False(storage.DirectoryExists("saves"));
  }

  [Fact]
  public void ListsAddRemoveAndEnumerateInOrder()
  {
    ThreadSafeList<string> list = new ThreadSafeList<string>(1);
    list.AddLast("b");
    list.AddFirst("a");
    list.AddLast("c");
    list.AddLast("d");
    List<string> seen = new List<string>();
    // Removing b during the loop does not break it. The loop still sees a, b, c, d, and b is gone
    // afterwards.
    foreach (string item in list)
    {
      seen.Add(item);
      if (item == "b")
        list.Remove("b");
    }
    Assert.Equal(new[] { "a", "b", "c", "d" }, seen);
    Assert.False(list.Contains("b"));
    // After both ends are dropped, only c is left, as both First and Last.
    list.RemoveFirst();
    list.RemoveLast();
    Assert.Equal("c", list.First.Value);
    Assert.Same(list.First, list.Last);
    Assert.Equal(1, list.CurrentCount);
    list.Clear();
    Assert.Empty(ToList(list));

    // AddSorted keeps the items in descending order, so Last holds the smallest.
    OrderedThreadSafeList<string> ordered = new OrderedThreadSafeList<string>();
    ordered.AddSorted("b");
    ordered.AddSorted("d");
    ordered.AddSorted("a");
    ordered.AddSorted("c");
    Assert.Equal(new[] { "d", "c", "b", "a" }, ToList(ordered));
    Assert.Equal("a", ordered.Last.Value);
  }

  [Fact]
  public void ListsRemoveTheirOnlyItemOnceWhenTwoThreadsRace()
  {
    ThreadSafeList<string> list = new ThreadSafeList<string>();
    list.AddLast("a");
    int wrongCounts = 0;
    using Barrier barrier = new Barrier(2, b =>
    {
      if (list.CurrentCount != 0) wrongCounts++;
      list.Clear();
      list.AddLast("a");
    });
    // In each round, both tasks remove from the same end of a one-item list: the first end on even
    // rounds, the last on odd ones. Only one removal may take the item, so the list must be empty
    // when the barrier's action runs.
    Action race = () =>
    {
      for (int i = 0; i < 200000; i++)
      {
        if (i % 2 == 0) list.RemoveFirst();
        else list.RemoveLast();
        barrier.SignalAndWait();
      }
    };
    Task.WaitAll(Task.Run(race), Task.Run(race));
    Assert.Equal(0, wrongCounts);
  }

  static List<string> ToList(ThreadSafeList<string> list)
  {
    List<string> items = new List<string>();
    foreach (string item in list)
      items.Add(item);
    return items;
  }

  [Fact]
  public void UtilMathHandlesNegativesAndTheShortWayRound()
  {
    // Mod(-1, 5) gives 4, not -1. AppendNumber pads 7 to three digits as 007, and writes a minus
    // sign for -305.
    Assert.Equal(4, PixUtil.Mod(-1, 5));
    Assert.Equal("007", new StringBuilder().AppendNumber(7, 3).ToString());
    Assert.Equal("x-305", new StringBuilder("x").AppendNumber(-305).ToString());
    // Across zero, 0.1 and 6.2 radians are 0.1 + 2π − 6.2 ≈ 0.1832 apart, so the difference from
    // 0.1 to 6.2 is negative. Halfway along that short way is 0.1 − 0.0916 = 0.0084.
    Assert.Equal(-0.1832f, PixUtil.AngularDifference(0.1f, 6.2f), 3);
    Assert.Equal(0.0084f, PixUtil.LerpAngle(0.1f, 6.2f, 0.5f), 3);
    // The segment runs from the origin to (10, 0). The circle at (5, 1) with radius 1.5 crosses
    // it; the one at (12, 0) lies past its end.
    Assert.True(PixUtil.IntersectLineCircle(new Vector2(5, 1), 1.5f, Vector2.Zero, new Vector2(10, 0)));
    Assert.False(PixUtil.IntersectLineCircle(new Vector2(12, 0), 1.5f, Vector2.Zero, new Vector2(10, 0)));
  }

  [Fact]
  public void GamePadSeesPressHoldAndReleaseEdges()
  {
    GamePadManager pad = new GamePadManager();
    // Full right on the stick and half the left trigger both count as pressed on the first update,
    // and only as held on the next.
    Input.SetAxis("Axis Stick Horizontal", 1f);
    Input.SetAxis("Axis Trigger Left", 0.5f);
    pad.Update(0f);
    Assert.True(pad.WasPressed(Buttons.LeftThumbstickRight));
    Assert.True(pad.WasPressed(Buttons.LeftTrigger));
    pad.Update(0f);
    Assert.False(pad.WasPressed(Buttons.LeftThumbstickRight));
    Assert.True(pad.IsDown(Buttons.LeftThumbstickRight));

    // Straight across to the other side is neither a release nor a new press.
    Input.SetAxis("Axis Stick Horizontal", -1f);
    Input.SetAxis("Axis Trigger Left", 0f);
    pad.Update(0f);
    Assert.False(pad.WasReleased(Buttons.LeftThumbstickRight));
    Assert.False(pad.WasPressed(Buttons.LeftThumbstickLeft));
    Assert.True(pad.WasReleased(Buttons.LeftTrigger));
    // Back at 0, the left direction the stick had moved to counts as released.
    Input.SetAxis("Axis Stick Horizontal", 0f);
    pad.Update(0f);
    Assert.True(pad.WasReleased(Buttons.LeftThumbstickLeft));

    // Buttons are read from Input directly, with no Update call. The press shows until NextFrame,
    // after which the button only counts as held; the release shows at once.
    Input.SetButton("Button A", true);
    Assert.True(pad.WasPressed(Buttons.A));
    Input.NextFrame();
    Assert.False(pad.WasPressed(Buttons.A));
    Assert.True(pad.IsDown(Buttons.A));
    Input.SetButton("Button A", false);
    Assert.True(pad.WasReleased(Buttons.A));
    Assert.False(pad.WasPressed(Buttons.DPadUp));
    Input.NextFrame();
  }
}
