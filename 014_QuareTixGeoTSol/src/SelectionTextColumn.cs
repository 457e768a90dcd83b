/*
 * Plain text grid column showing the named property's raw value and the header text unchanged;
 * SelectionHeatpumpBAFAColumn builds on it and replaces only the value.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol {
  public class SelectionTextColumn : SelectionColumn {
    public override string FormatHeaderTextForOutput() {
      return HeaderText;
    }

    public override object FormatValueForOutput(FbProduct p) {
      return p.GetPropertyValue(ProductPropertyName);
    }

    public override DataGridViewColumn GetViewColumn() {
      var result = new DataGridViewTextBoxColumn();
      ApplyDefaultFormattings(result);
      return result;
    }

    public override Type DataType {
      get { return typeof (string); }
    }
  }
}
