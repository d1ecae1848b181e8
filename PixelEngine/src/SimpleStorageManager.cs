/*
 * Maps storage operations onto the local file system, resolving every given name or path with
 * Path.Combine against the base data path passed to the constructor, so a rooted argument replaces
 * the base entirely.
 */
using System.IO;

namespace PixelEngine {
  public class SimpleStorageManager : IStorageManager {
    private string baseDataPath;

    public SimpleStorageManager(string baseDataPath) {
      this.baseDataPath = baseDataPath;
    }
    public bool FileExists(string filename) {
      return File.Exists(Path.Combine(baseDataPath, filename));
    }

    public void DeleteFile(string filename) {
      File.Delete(Path.Combine(baseDataPath, filename));
    }

    /// <summary>
    /// Read-only opens an existing file for reading and throws if it is absent. Truncate uses
    /// FileMode.Create, which empties any existing file. Otherwise OpenOrCreate keeps the existing
    /// bytes, so writing shorter data leaves the old tail in place.
    /// </summary>
    public Stream OpenSaveFile(string filename, bool readOnly, bool truncate) {
      if(readOnly) {
        return File.Open(Path.Combine(baseDataPath, filename), FileMode.Open, FileAccess.Read);
      }
      else {
        if(truncate) {
          return File.Open(Path.Combine(baseDataPath, filename), FileMode.Create);
        }
        else {
          return File.Open(Path.Combine(baseDataPath, filename), FileMode.OpenOrCreate);
        }
      }
    }

    public bool DirectoryExists(string path) {
      return Directory.Exists(Path.Combine(baseDataPath, path));
    }

    public void CreateDirectory(string path) {
      Directory.CreateDirectory(Path.Combine(baseDataPath, path));
    }

    public void DeleteDirectory(string path) {
      // This is non-recursive: Directory.Delete throws if the directory still holds entries.
      Directory.Delete(Path.Combine(baseDataPath, path));
    }

    public string[] GetFileNames(string path) {
      return GetFileNames(path, "*");
    }

    public string[] GetFileNames(string path, string pattern) {
      string[] files = Directory.GetFiles(Path.Combine(baseDataPath, path), pattern);
      if(files == null) {
        return new string[0];
      }
      else {
        for(var i = 0; i < files.Length; i++) {
          // Strips the directory part in place, so callers get bare names relative to the searched
          // folder.
          files[i] = Path.GetFileName(files[i]);
        }

        return files;
      }
    }

    public string[] GetDirectoryNames(string path) {
      return GetDirectoryNames(path, "*");
    }
    
    public string[] GetDirectoryNames(string path, string pattern) {
      string[] folders = Directory.GetDirectories(Path.Combine(baseDataPath, path), pattern);
      if(folders == null) {
        return new string[0];
      }
      else {
        for(var i = 0; i < folders.Length; i++) {
          folders[i] = Path.GetFileName(folders[i]);
        }

        return folders;
      }
    }

    /// <summary>
    /// Nothing needs doing per frame for plain file access.
    /// </summary>
    public void Update(float secondsElapsed) {
    }
  }
}
