using System.IO;

namespace PixelEngine
{
  /// <summary>
  /// Files and folders for saved data, with names relative to the storage's own base folder.
  /// </summary>
  public interface IStorageManager
  {
    bool FileExists(string filename);
    void DeleteFile(string filename);
    Stream OpenSaveFile(string filename, bool readOnly, bool truncate);
    bool DirectoryExists(string path);
    void CreateDirectory(string path);
    void DeleteDirectory(string path);
    string[] GetFileNames(string path);
    string[] GetFileNames(string path, string pattern);
    string[] GetDirectoryNames(string path);
    string[] GetDirectoryNames(string path, string pattern);
    void Update(float secondsElapsed);
  }
}
