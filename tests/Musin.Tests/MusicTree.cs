using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Musin.Tests
{
  /// <summary>
  /// A music folder tree that a test makes; the user's MusinFolders.xml is kept aside meanwhile.
  /// </summary>
  public class MusicTree : IDisposable
  {
    /// <summary>
    /// This is the saved folders list that Indexer writes; IndexerTests reads it back after
    /// reindexing.
    /// </summary>
    public static readonly string DataFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Bramedor Software", "Musin", "MusinFolders.xml");
    /// <summary>
    /// A fresh random name keeps each test's tree apart, and Dispose deletes it.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "musin-" + Guid.NewGuid().ToString("N"));
    private readonly byte[] savedData;

    public MusicTree()
    {
      if (File.Exists(DataFile))
      {
        // The user's list is kept as raw bytes and removed, so every test starts with no saved
        // list.
        savedData = File.ReadAllBytes(DataFile);
        File.Delete(DataFile);
      }
      // Indexer.Instance is shared by every test, as is the data file, so test parallelization is
      // off for the assembly.
      Indexer.Instance.RootFolders.Clear();
      Directory.CreateDirectory(Root);
    }

    /// <summary>
    /// makes a folder below the root with the named (empty) files and returns its path
    /// </summary>
    public string Folder(string relative, params string[] files)
    {
      // Callers write paths with '/', which is turned into this platform's separator.
      string path = Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar));
      Directory.CreateDirectory(path);
      foreach (string file in files)
        File.WriteAllText(Path.Combine(path, file), "");
      return path;
    }

    /// <summary>
    /// binds the private members that the program's events and timers call
    /// </summary>
    public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, Private).GetValue(owner);
    }

    public static string[] Paths(List<IndexedFolder> folders)
    {
      // An ordinal sort makes the expected arrays independent of Find's order and of the culture.
      return folders.Select(f => f.Path).OrderBy(p => p, StringComparer.Ordinal).ToArray();
    }

    public virtual void Dispose()
    {
      Indexer.Instance.RootFolders.Clear();
      Directory.Delete(Root, true);
      // Put the user's list back. If there was none, remove the one the test wrote.
      if (savedData != null)
        File.WriteAllBytes(DataFile, savedData);
      else if (File.Exists(DataFile))
        File.Delete(DataFile);
    }
  }
}
