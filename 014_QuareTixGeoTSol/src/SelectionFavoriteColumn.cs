using System;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol {
  /// <summary>
  /// Shows a favourite icon for products whose ID is in the shared Favorites list.
  /// </summary>
  public class SelectionFavoriteColumn : SelectionColumn {
    private Favorites _favorites;

    private readonly Image _favImg;

    public SelectionFavoriteColumn(Favorites favorites) {
      _favorites = favorites;
      _favImg = Resources.favoriten;
    }

    public override string FormatHeaderTextForOutput() {
      return HeaderText;
    }

    /// <summary>
    /// A new 22x22 bitmap is made for each favourite cell.
    /// </summary>
    public override object FormatValueForOutput(FbProduct p) {
      // no favorite, return null
      if(!(_favorites.Contains(p.ID)))
        return null;

      // favorite -> return image size of 22x22
      return new Bitmap(_favImg, new Size(22, 22));
    }

    public override DataGridViewColumn GetViewColumn() {
      var result = new DataGridViewImageColumn();
      ApplyDefaultFormattings(result);
      result.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      // A 1x1 bitmap replaces the default missing-image icon for non-favourites.
      result.DefaultCellStyle.NullValue = new Bitmap(1, 1);
      result.DefaultCellStyle.Padding = new Padding(1);
      // as wide as a favourite's 22x22 image, so the star can be set where none is shown yet
      result.MinimumWidth = 24;
      return result;
    }

    public override Type DataType {
      get { return typeof (Image); }
    }
  }
}
