/*
 * Grid column that shows a product property as a checkbox: the raw value is passed through
 * unchanged and DataType reports bool, so the property is expected to hold a bool.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol {
  public class SelectionCheckboxColumn : SelectionColumn {
    public override string FormatHeaderTextForOutput() {
      return HeaderText;
    }

    public override object FormatValueForOutput(FbProduct p) {
      return p.GetPropertyValue(ProductPropertyName);
    }

    public override DataGridViewColumn GetViewColumn() {
      var result = new DataGridViewCheckBoxColumn();
      ApplyDefaultFormattings(result);
      return result;
    }

    public override Type DataType {
      get { return typeof (bool); }
    }
  }
}
