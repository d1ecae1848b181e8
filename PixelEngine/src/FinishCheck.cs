namespace PixelEngine
{
  /// <summary>
  /// Tells whether the current step of a sequence has finished.
  /// </summary>
  public delegate bool FinishCheck(ScriptedSequence sequence);
}
