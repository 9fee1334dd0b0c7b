/*
 * Walks one directory tree and keeps every folder that directly holds a file with a listed audio
 * extension, then builds a search index over those folders' paths. Reindex runs the walk and then
 * CreateIndex, while Indexer.Load fills IndexedFolders itself and calls CreateIndex. Paths are
 * lowercased, listed accents are stripped, and the text is split into runs of ASCII letters. Every
 * prefix of three or more letters maps to the folders that contain it. Find splits a query the
 * same way and keeps only folders matching all of its indexed words.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;

namespace Musin
{
  public class RootFolder
  {
    /// <summary>
    /// Tests only the end of a file name, in any letter case. It is applied to each folder's
    /// top-level files only.
    /// </summary>
    public static Regex MediaFileRegex = new Regex(@"[.](mp3|mpc|flac|mpp|wma|ogg)$", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
    private static Regex SplitToWordsRegex = new Regex("[a-z]+", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
    /// <summary>
    /// Maps lowercase accented letters to plain ones, and callers lowercase text before the lookup.
    /// Any other non-ASCII letter stays and later splits a word in two.
    /// </summary>
    private static Dictionary<char, char> DiaToNormal = new Dictionary<char, char>();

    static RootFolder()
    {
      DiaToNormal.Add('á', 'a');
      DiaToNormal.Add('ä', 'a');
      DiaToNormal.Add('č', 'c');
      DiaToNormal.Add('ď', 'd');
      DiaToNormal.Add('é', 'e');
      DiaToNormal.Add('ě', 'e');
      DiaToNormal.Add('í', 'i');
      DiaToNormal.Add('ĺ', 'l');
      DiaToNormal.Add('ľ', 'l');
      DiaToNormal.Add('ň', 'n');
      DiaToNormal.Add('ó', 'o');
      DiaToNormal.Add('ô', 'o');
      DiaToNormal.Add('ŕ', 'r');
      DiaToNormal.Add('ř', 'r');
      DiaToNormal.Add('š', 's');
      DiaToNormal.Add('ť', 't');
      DiaToNormal.Add('ú', 'u');
      DiaToNormal.Add('ů', 'u');
      DiaToNormal.Add('ý', 'y');
      DiaToNormal.Add('ž', 'z');
    }

    private string path;
    /// <summary>
    /// Maps each word prefix to the folders whose path contains it; the inner dictionary serves as
    /// a set and its bool carries nothing. It stays null until CreateIndex runs, so Find must not
    /// be called before then.
    /// </summary>
    private Dictionary<string, Dictionary<IndexedFolder, bool>> index;
    private List<IndexedFolder> indexedFolders = new List<IndexedFolder>();

    public RootFolder(string path)
    {
      this.path = path;
    }

    /// <summary>
    /// adresar rootu
    /// </summary>
    public string Path
    {
      get { return path; }
    }
      
    /// <summary>
    /// seznam indexovanych slozek
    /// </summary>
    public List<IndexedFolder> IndexedFolders
    {
      get { return indexedFolders; }
    }

    /// <summary>
    /// prindexuje znovu vsechny slozky (pouzito v rescanu)
    /// </summary>
    public void Reindex()
    {
      // A new list replaces the old one, so a reference taken earlier from IndexedFolders keeps
      // the old folders.
      indexedFolders = new List<IndexedFolder>();
      IndexFolder(path);
      CreateIndex();
    }

    public List<IndexedFolder> Find(string input)
    {
      // Null means no input word was found in the index. An empty list means the found words share
      // no folder.
      List<IndexedFolder> retval = null;
      foreach (Match m in SplitToWordsRegex.Matches(RemoveDia(input.ToLower())))
      {
        string s = RemoveDia(m.Value.ToLower());
        // Words missing from the index, including any shorter than three letters, are skipped
        // rather than emptying the result. For "air xyzq", only "air" filters.
        if (index.ContainsKey(s))
        {
          Dictionary<IndexedFolder, bool> d = index[s];
          if (retval == null)
          {
            retval = new List<IndexedFolder>();
            retval.AddRange(d.Keys);
          }
          else
          {
            // Each later word narrows the list to folders that are also in its set. Going
            // backwards keeps RemoveAt from skipping entries.
            for (int i = retval.Count - 1; i >= 0; i--)
            {
              if (!d.ContainsKey(retval[i]))
                retval.RemoveAt(i);
            }
          }
        }
      }
      return retval;
    }

    /// <summary>
    /// vytvori hudebni index
    /// </summary>
    public void CreateIndex()
    {
      index = new Dictionary<string, Dictionary<IndexedFolder, bool>>();
      foreach (IndexedFolder folder in indexedFolders)
      {
        // The whole path is indexed, root part included, so every folder under f:\music also
        // matches "music".
        string path = RemoveDia(folder.Path.ToLower());
        foreach (Match m in SplitToWordsRegex.Matches(path))
        {
          string s = m.Value.ToLower();
          // Adds the word and each shorter prefix down to three letters: "airtrash" gives
          // airtrash, airtras, airtra, airtr, airt and air. One- and two-letter words are never
          // indexed.
          while (s.Length > 2)
          {
            Dictionary<IndexedFolder, bool> dic;
            if (index.ContainsKey(s))
              dic = index[s];
            else
            {
              dic = new Dictionary<IndexedFolder, bool>();
              index.Add(s, dic);
            }
            // A folder whose path repeats a prefix is stored once for it.
            if (!dic.ContainsKey(folder))
              dic.Add(folder, true);
            s = s.Substring(0, s.Length - 1);
          }
        }
      }
    }

    /// <summary>
    /// projde zadanou slozku, zjisti jestli obsahuje hudebni soubory a pokud ano, prida ji do indexu
    /// </summary>
    /// <param name="folder"></param>
    private void IndexFolder(string folder)
    {
      bool hasFiles = false;
      try
      {
        string[] files = Directory.GetFiles(folder, "*.*", SearchOption.TopDirectoryOnly);
        for (int i = 0; i < files.Length; i++)
        {
          if (MediaFileRegex.IsMatch(files[i]))
          {
            hasFiles = true;
            break;
          }
        }
      }
      catch (Exception)
      {
        // If a folder's files cannot be listed, neither that folder nor anything below it is
        // indexed.
        return;
      }
      if (hasFiles)
      {
        // Each folder is added before its subfolders are walked, so the list is depth-first with
        // parents ahead of children.
        AddFolder(folder);
      }
      try
      {
        string[] folders = Directory.GetDirectories(folder);
        for (int i = 0; i < folders.Length; i++)
        {
          if (folders[i] != ".." && folders[i] != ".")
          {
            IndexFolder(folders[i]);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// prida do indexu
    /// </summary>
    /// <param name="path">cesta</param>
    private void AddFolder(string path)
    {
      // The display name is built from the path relative to this root.
      IndexedFolder folder = new IndexedFolder(this, path);
      indexedFolders.Add(folder);
    }

    /// <summary>
    /// odstrani z retezce diakritiku
    /// </summary>
    /// <param name="folderName"></param>
    /// <returns></returns>
    private string RemoveDia(string folderName)
    {
      StringBuilder sb = new StringBuilder(folderName.Length);
      foreach (char c in folderName)
      {
        if (DiaToNormal.ContainsKey(c))
          sb.Append(DiaToNormal[c]);
        else
          sb.Append(c);
      }
      return sb.ToString();
    }

    public override string ToString()
    {
      return path;
    }
  }
}
