using System;
using System.Text;

namespace Musin
{
  /// <summary>
  /// indexovana slozka obsahujici alespon jeden hudebni soubor
  /// </summary>
  public class IndexedFolder
  {
    private string path;
    private string name;
    private RootFolder root;
    private int index;

    public IndexedFolder(RootFolder root, string path)
    {
      this.root = root;
      this.path = path;
      name = ConstructName(root, path);
    }

    public IndexedFolder(RootFolder root, string path, string name)
    {
      this.root = root;
      this.path = path;
      this.name = name;
    }

    
    /// <summary>
    /// z ceho se odvozuje
    /// </summary>
    public RootFolder Root
    {
      get { return root; }
    }
    
    /// <summary>
    /// adresar
    /// </summary>
    public string Path
    {
      get { return path; }
    }

    /// <summary>
    /// jmeno adresare pro zobrazeni uzivateli
    /// </summary>
    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// index v dane kolekci
    /// </summary>
    public int Index
    {
      get
      {
        return index;
      }
      set
      {
        index = value;
      }
    }

    /// <summary>
    /// z cesty odvodi jmeno pro zobrazeni
    /// napr cesta: f:\music\foo\bar\airtrash z rootu: f:\music -> foo, bar, airtrash
    /// </summary>
    /// <param name="root">root</param>
    /// <param name="path">cesta</param>
    /// <returns></returns>
    private string ConstructName(RootFolder root, string path)
    {
      path = path.Substring(root.Path.Length);
      path = path.Trim(System.IO.Path.DirectorySeparatorChar);
      if (path.Length == 0)
        return root.Path;

      string[] folders = path.Split(System.IO.Path.DirectorySeparatorChar);
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < folders.Length - 1; i++)
      {
        if (!folders[i + 1].ToLower().Contains(folders[i].ToLower()))
        {
          if (sb.Length > 0)
            sb.Append(", ");
          sb.Append(folders[i]);
        }
      }
      if (sb.Length > 0)
        sb.Append(", ");
      sb.Append(folders[folders.Length - 1]);
      return sb.ToString();
    }

    public override string ToString()
    {
      return (index + 1).ToString() + ": " + name;
    }
  }
}
