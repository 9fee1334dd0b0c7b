using System;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace Musin.Tests
{
  /// <summary>
  /// Search, add, reindex and the folders list (jobs 3, 6, 7 and 12) through Indexer.
  /// </summary>
  public class IndexerTests : MusicTree
  {
    #region Search
    [Fact]
    public void FindsExactlyTheAddedFoldersWithMediaFilesByWordPrefixes()
    {
      string rock = Folder("Songs Rock", "a.mp3");
      string jazz = Folder("Songs Jazz", "b.OGG");
      string folk = Folder("Songs Folk", "cover.jpg", "c.flac");
      Folder("Songs Empty", "readme.txt");
      Indexer.Instance.Add(Root);

      // "son" prefixes a word of all three media folders, whatever the case of the extension. The
      // folder holding only readme.txt is left out. Paths sorts ordinally, so the expected order
      // is Folk, Jazz, Rock.
      Assert.Equal(new[] { folk, jazz, rock }, Paths(Indexer.Instance.Find("son")));
      // Every typed word must prefix some word of the name: "roc" keeps only Rock.
      Assert.Equal(new[] { rock }, Paths(Indexer.Instance.Find("son roc")));
    }

    [Fact]
    public void ResultNamesListTheFoldersBelowTheRootWithoutAParentThatTheChildNames()
    {
      Folder("Other/Best", "x.mp3");
      Folder("Artist/Artist - Album", "y.mp3");
      Indexer.Instance.Add(Root);

      // The number and the joined folder names below Root make up ToString, as in "1: Other,
      // Best".
      Assert.Equal("1: Other, Best", Indexer.Instance.Find("best").Single().ToString());
      // The parent "Artist" is dropped because the child's own name already contains it.
      Assert.Equal("Artist - Album", Indexer.Instance.Find("album").Single().Name);
    }

    [Fact]
    public void WordsTypedWithDiacriticsFindAFolderNamedWithThem()
    {
      string horse = Folder("Žlutý kůň", "k.mp3");
      Indexer.Instance.Add(Root);

      // Upper case is matched, but the diacritics are typed as they are in the name.
      Assert.Equal(new[] { horse }, Paths(Indexer.Instance.Find("ŽLUTÝ kůň")));
    }
    #endregion

    #region Add, reindex, save and load
    [Fact]
    public void AddingAParentReplacesItsSubfolderAndASubfolderOfARootIsNotAdded()
    {
      string rock = Folder("Songs Rock", "a.mp3");
      // The subfolder is added first and then replaced by Root. Adding it again afterwards is
      // ignored.
      Indexer.Instance.Add(rock);
      Indexer.Instance.Add(Root);
      Indexer.Instance.Add(rock);

      Assert.Equal(new[] { Root }, Indexer.Instance.RootFolders.Select(r => r.Path).ToArray());
    }

    [Fact]
    public void AddedFoldersAreSavedAndLoadedAgain()
    {
      string best = Folder("Other/Best", "x.mp3");
      Indexer.Instance.Add(Root);
      // Only the in-memory list is emptied, so Load must read back what Add saved to DataFile.
      Indexer.Instance.RootFolders.Clear();

      Indexer.Instance.Load();

      IndexedFolder found = Indexer.Instance.Find("best").Single();
      Assert.Equal(best, found.Path);
      Assert.Equal("Other, Best", found.Name);
    }

    [Fact]
    public void ReindexingFindsAndSavesAFolderCreatedAfterAdding()
    {
      Folder("Songs Rock", "a.mp3");
      Indexer.Instance.Add(Root);
      // The folder is made after Add, so only ReindexFolders can find it.
      string jazz = Folder("Songs Jazz", "b.wma");

      Indexer.Instance.ReindexFolders();

      Assert.Equal(new[] { jazz }, Paths(Indexer.Instance.Find("jazz")));
      Assert.Contains(jazz, File.ReadAllText(DataFile));
    }

    [Fact]
    public void ABrokenFoldersListRaisesLoadError()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
      // The XML is cut off in the middle of an attribute.
      File.WriteAllText(DataFile, "<MusinFolders><Root path=");
      Exception error = null;
      EventHandler<Indexer.LoadErrorOccuredEventArgs> handler = (sender, e) => error = e.Error;
      Indexer.Instance.LoadErrorOccured += handler;
      // Load reports the parse error through LoadErrorOccured instead of throwing, and loads no
      // folders. The handler is removed so that later tests don't write to error.
      Indexer.Instance.Load();
      Indexer.Instance.LoadErrorOccured -= handler;

      Assert.IsType<XmlException>(error);
      Assert.Empty(Indexer.Instance.RootFolders);
    }
    #endregion
  }
}
