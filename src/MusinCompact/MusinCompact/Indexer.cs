/*
 * Keeps the application-wide list of root folders, lets callers add, rescan and search them, and
 * persists them to an XML file in the machine-wide application data directory. Add and
 * ReindexFolders change the in-memory roots and then call Save. Load rebuilds roots from the file
 * without walking the disk, and builds each root's search index from the stored folders. Find
 * sends a query to every root and joins the hits. Save and Load catch every exception and report
 * it through SaveErrorOccured or LoadErrorOccured, so handlers should be attached before either is
 * called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;
using System.Runtime.CompilerServices;

namespace Musin
{
  public class Indexer
  {
    #region singleton
    /// <summary>
    /// Created once when the type is initialized; the private constructor keeps other code from
    /// making a second instance, so all callers share one root list.
    /// </summary>
    private static readonly Indexer instance = new Indexer();
    private Indexer()
    {
    }
    public static Indexer Instance
    {
      get
      {
        return instance;
      }
    }
    #endregion singleton

    #region veřejné proměnné
    /// <summary>
    /// Callers get the live list, so changes made through the property skip Add's prefix rules and
    /// are not written until Save runs.
    /// </summary>
    private List<RootFolder> rootFolders = new List<RootFolder>();
    public List<RootFolder> RootFolders
    {
      get
      {
        return rootFolders;
      }
    }
    #endregion veřejné proměnné

    #region veřejné metody
    public void Add(string folder)
    {
      // The loop goes backwards so removing an entry does not skip the next one. The checks are
      // plain case-insensitive string prefixes. With root f:\music\rock present, Add(f:\music)
      // removes it and adds f:\music. With root f:\music present, Add(f:\music\rock\live) returns
      // with no change and no save. Adding a path equal to an existing root removes the old one
      // and rescans it.
      for (int i = rootFolders.Count - 1; i >= 0; i--)
      {
        RootFolder r = rootFolders[i];
        if (r.Path.StartsWith(folder, StringComparison.CurrentCultureIgnoreCase))
        {
          rootFolders.Remove(r);
        }
        else if (folder.StartsWith(r.Path, StringComparison.CurrentCultureIgnoreCase))
        {
          return;
        }
      }
      // The new root is scanned from disk and indexed at once, then the whole list is written out.
      RootFolder f = new RootFolder(folder);
      rootFolders.Add(f);
      f.Reindex();
      Save();
    }

    public List<IndexedFolder> Find(string input)
    {
      List<IndexedFolder> retval = new List<IndexedFolder>();
      foreach (var rf in rootFolders)
      {
        // A root returns null when no word of the input is in its index, and such a root adds
        // nothing. Hits from different roots are concatenated in root order.
        List<IndexedFolder> list = rf.Find(input);
        if (list != null)
          retval.AddRange(list);
      }
      return retval;
    }

    /// <summary>
    /// reindexuje hudebni slozky
    /// </summary>
    public void ReindexFolders()
    {
      foreach (var dir in rootFolders)
      {
        dir.Reindex();
      }
      // Saved once, after every root has been rescanned.
      Save();
    }
    #endregion veřejné metody

    #region serializace
    /// <summary>
    /// uloží indexované složky
    /// </summary>
    public void Save()
    {
      try
      {
        // Load builds this same path. The folder is created on the first save.
        string appdata = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Bramedor Software", "Musin");
        string configFile = Path.Combine(appdata, "MusinFolders.xml");
        if (!Directory.Exists(appdata))
          Directory.CreateDirectory(appdata);
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Encoding = System.Text.Encoding.UTF8;
        // Writes one Root element per root with a path attribute. Inside it goes one Folder
        // element per indexed folder, with a path attribute and the display name as text. Load
        // expects exactly this shape.
        using (XmlWriter writer = XmlWriter.Create(configFile, settings))
        {
          writer.WriteStartDocument();
          writer.WriteStartElement("MusinFolders");
          foreach (RootFolder d in rootFolders)
          {
            writer.WriteStartElement("Root");
            writer.WriteAttributeString("path", d.Path);
            foreach (IndexedFolder id in d.IndexedFolders)
            {
              writer.WriteStartElement("Folder");
              writer.WriteAttributeString("path", id.Path);
              writer.WriteValue(id.Name);
              writer.WriteEndElement();
            }
            writer.WriteEndElement();
          }
          writer.WriteEndElement();
          writer.WriteEndDocument();
        }
      }
      catch (Exception ex)
      {
        // A failure here becomes an event instead of an exception, and with no handler attached it
        // is lost.
        OnSaveErrorOccured(new SaveErrorOccuredEventArgs(ex));
      }
    }

    /// <summary>
    /// nacte indexovane slozky, pokud soubor existuje
    /// </summary>
    public void Load()
    {
      try
      {
        string appdata = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Bramedor Software", "Musin");
        string configFile = Path.Combine(appdata, "MusinFolders.xml");
        if (File.Exists(configFile))
        {
          XmlDocument doc = new XmlDocument();
          // With no resolver, loading cannot pull in external entities or DTD files.
          doc.XmlResolver = null;
          doc.Load(configFile);
          // Every child of the document element is read as a root, and every child of that as a
          // folder. A node without a path attribute throws and ends the load, and roots read
          // before it stay in the list.
          foreach (XmlNode node in doc.DocumentElement.ChildNodes)
          {
            string root = node.Attributes["path"].Value;
            RootFolder f = new RootFolder(root);
            foreach (XmlNode n in node.ChildNodes)
            {
              string path = n.Attributes["path"].Value;
              // The stored display name is used as is, so ConstructName does not run again and the
              // folders are not checked against the disk.
              string name = n.InnerText;
              IndexedFolder i = new IndexedFolder(f, path, name);
              f.IndexedFolders.Add(i);
            }
            // Builds the search index from the loaded folders so Find works without a rescan.
            // Roots are appended to the existing list rather than replacing it.
            f.CreateIndex();
            rootFolders.Add(f);
          }
        }
      }
      catch (Exception ex)
      {
        OnLoadErrorOccured(new LoadErrorOccuredEventArgs(ex));
      }
    }
    #endregion serializace

    #region eventy

    #region SaveError
    /// <summary>
    /// Argumenty události při selhání uložení.
    /// </summary>
    public class SaveErrorOccuredEventArgs : EventArgs
    {
      private Exception error;

      /// <summary>
      /// Inicializace nové instance. Parametry odpovídají vlastnostem objektu.
      /// </summary>
      /// <param name="error"></param>
      public SaveErrorOccuredEventArgs(Exception error)
      {
        this.error = error;
      }

      /// <summary>
      /// Selhání operace, které vyvolalo událost
      /// </summary>
      public Exception Error
      {
        get
        {
          return error;
        }
      }
    }

    /// <summary>
    /// Událost oznamující selhání uložení.
    /// </summary>
    public event EventHandler<SaveErrorOccuredEventArgs> SaveErrorOccured;

    /// <summary>
    /// Vyvolá událost SaveErrorOccured.
    /// </summary>
    /// <param name="e">Argumenty události</param>
    protected virtual void OnSaveErrorOccured(SaveErrorOccuredEventArgs e)
    {
      // The delegate is copied to a local so a handler removed after the null check cannot lead to
      // calling null.
      var evt = SaveErrorOccured;
      if (evt != null)
        evt(this, e);
    }
    #endregion

    #region LoadError
    /// <summary>
    /// Argumenty události při selhání načtení.
    /// </summary>
    public class LoadErrorOccuredEventArgs : EventArgs
    {
      private Exception error;

      /// <summary>
      /// Inicializace nové instance. Parametry odpovídají vlastnostem objektu.
      /// </summary>
      /// <param name="error"></param>
      public LoadErrorOccuredEventArgs(Exception error)
      {
        this.error = error;
      }

      /// <summary>
      /// Selhání operace, které vyvolalo událost
      /// </summary>
      public Exception Error
      {
        get
        {
          return error;
        }
      }
    }

    /// <summary>
    /// Událost oznamující selhání načtení.
    /// </summary>
    public event EventHandler<LoadErrorOccuredEventArgs> LoadErrorOccured;

    /// <summary>
    /// Vyvolá událost LoadErrorOccured.
    /// </summary>
    /// <param name="e">Argumenty události</param>
    protected virtual void OnLoadErrorOccured(LoadErrorOccuredEventArgs e)
    {
      // Same local copy as in OnSaveErrorOccured.
      var evt = LoadErrorOccured;
      if (evt != null)
        evt(this, e);
    }
    #endregion
    #endregion eventy
  }
}
