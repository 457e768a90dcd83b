/*
 * Keeps favourite product Guids in a list mirrored to the XML file at
 * Preferences.DatabaseFavoritesFullPath: the constructor loads it, and Add, Remove and RemoveAll
 * each rewrite the whole file through Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol {
  public class Favorites {
    private readonly List<Guid> _favorites;

    public Favorites() {
      _favorites = new List<Guid>();
      Load();
    }

    public void Load() {
      XDocument xml = XDocument.Load(Preferences.DatabaseFavoritesFullPath);

      // Cleared first, so a reload replaces the list rather than appending to it; if the root
      // check below throws, the list is left empty.
      _favorites.Clear();

      if(xml.Root == null)
        throw new Exception(Resources.RS_ExceptionFavoritenDateiHatKeinGueltigesFormat);

      // create Guid out of xml elements and add to favorites
      foreach(var node in xml.Root.Nodes()) {
        // Reads the Id attribute of every element two levels below the root, which matches the
        // Favorites/Products/Product layout that Save writes; element names are not checked.
        var favorites = ((XElement)node).Elements().Select(xmlFav => new Guid(xmlFav.Attribute("Id").Value));
        _favorites.AddRange(favorites);
      }
    }

    public void Save() {
      var doc = new XDocument();
      var root = new XElement("Favorites");
      doc.Add(root);
      var products = new XElement("Products");
      root.Add(products);

      // AddXmlElement skips Guids already written, so an id added twice is stored only once in the
      // file.
      foreach(var id in _favorites)
        AddXmlElement(id, products);

      // save xml document with favorite products in favorite folder
      doc.Save(Preferences.DatabaseFavoritesFullPath);
    }

    private void AddXmlElement(Guid id, XElement favorites) {
      // check if fav already exists
      if(favorites.Elements().Where(elem => id.Equals(new Guid(elem.Attribute("Id").Value))).FirstOrDefault() != null)
        return;

      // create favorite product xml
      favorites.Add(new XElement("Product", new XAttribute("Id", id), new XAttribute("CompanyName", ""), new XAttribute("ProductName", "")));
    }

    public void Add(Guid id) {
      _favorites.Add(id);
      Save();
    }

    public void Remove(Guid id) {
      _favorites.Remove(id);
      Save();
    }

    public void RemoveAll() {
      _favorites.Clear();
      Save();
    }

    public bool Contains(Guid id) {
      return _favorites.Contains(id);
    }
  }
}
