namespace PixelEngine
{
  /// <summary>
  /// One way out of an InputDialog: its text, shown under the contents, and the named button that
  /// also chooses it.
  /// </summary>
  public class DialogInput
  {
    #region Properties
    public string Text { get; set; }
    public string ButtonName { get; set; }
    public bool CloseOnInput { get; set; }
    #endregion // Properties
  }
}
