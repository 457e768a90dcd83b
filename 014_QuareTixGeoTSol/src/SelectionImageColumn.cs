using System;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol {
  /// <summary>
  /// Shows a fixed image when a predicate or bool property is true, otherwise a blank cell.
  /// </summary>
  public class SelectionImageColumn : SelectionColumn {
    private readonly Image _img;

    public bool HasSolarKeymark {
      get {
        return _hasSolarKeymark;
      }
    }

    public HasSolarSystem HasSolarSystem;

    public IsBivalentSystem IsBivalentSystem;

    private readonly bool _hasSolarKeymark;

    public SelectionImageColumn(Image img) {
      _img = img;
    }

    public override string FormatHeaderTextForOutput() {
      return HeaderText;
    }

    public override object FormatValueForOutput(FbProduct p) {
      // HasSolarSystem takes precedence over IsBivalentSystem, which takes precedence over the
      // bool property.
      if(HasSolarSystem != null) {
        // show image if hasSolarSystem returns true
        if(!HasSolarSystem(p))
          return null;
      }
      else if(IsBivalentSystem != null) {
        // show image if IsBivalentSystem returns true
        if(!IsBivalentSystem(p))
          return null;
      }
      else {
        // show image if current column has true value for specific property (i.e. when it is a Solarworking system)
        if(!((bool)p.GetPropertyValue(ProductPropertyName)))
          return null;
      }

      // scale image to a height of 22 pixels, keeping its aspect ratio
      double height = 22d;
      // Keeps the aspect ratio: a 44x100 image becomes 22x50.
      double width = height / _img.Height * _img.Width;

      // resize image bitmap
      return new Bitmap(_img, new Size(Convert.ToInt32(width), Convert.ToInt32(height)));
    }

    public override DataGridViewColumn GetViewColumn() {
      var result = new DataGridViewImageColumn();
      ApplyDefaultFormattings(result);
      result.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      result.DefaultCellStyle.NullValue = new Bitmap(1, 1);
      result.DefaultCellStyle.Padding = new Padding(1);
      // Overrides the name set from ProductPropertyName, so lookups by name must use the header
      // text.
      result.Name = this.HeaderText;
      return result;
    }

    public override Type DataType {
      get { return typeof(Image); }
    }
  }
}
