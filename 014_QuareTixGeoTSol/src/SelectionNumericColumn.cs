/*
 * Grid column for numeric product values: the value comes from the Calculate delegate or, without
 * one, from the named property, and is converted to GuiUnit, or to Quantity when GuiUnit is null,
 * with Places decimals.
 */
using System;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol {
  public class SelectionNumericColumn : SelectionColumn {
    private Unit _guiUnit;

    private Quantity _quantity;

    private int _places;

    private Func<FbProduct, double> _formatFunc;

    public Unit GuiUnit {
      get {
        return _guiUnit;
      }
      set {
        _guiUnit = value;
      }
    }

    public Quantity Quantity {
      get {
        return _quantity;
      }
      set {
        _quantity = value;
      }
    }

    public int Places {
      get {
        return _places;
      }
      set {
        _places = value;
      }
    }

    public Func<FbProduct, double> Calculate {
      get {
        return _formatFunc;
      }
      set {
        _formatFunc = value;
      }
    }

    public SelectionNumericColumn() {
      GuiUnit = null;
      Quantity = null;
      Places = 0;
      Calculate = null;
    }

    /// <summary>
    /// Builds HeaderText, a line break and the unit symbol in brackets; GuiUnit must be set here,
    /// as its Symbol is read without a null check.
    /// </summary>
    public override string FormatHeaderTextForOutput() {
      return HeaderText + "\n(" + GuiUnit.Symbol + ")";
    }

    public override object GetUnformattedValue(FbProduct p) {
      double result;
      // Without Calculate the property must hold a boxed double: unboxing an int or decimal value
      // throws InvalidCastException.
      if(Calculate != null)
        result = Calculate(p);
      else
        result = (double)p.GetPropertyValue(ProductPropertyName);
      return result;
    }

    public override object FormatValueForOutput(FbProduct p) {
      double num = (double)GetUnformattedValue(p);
      if(GuiUnit != null)
        return UnitConvert.ToUserValueWithDecimalPlaces(num, GuiUnit, Places, null);
      else
        return UnitConvert.ToUserValueWithDecimalPlaces(num, Quantity, Places, null);
    }

    public override DataGridViewColumn GetViewColumn() {
      var result = new DataGridViewTextBoxColumn();
      ApplyDefaultFormattings(result);
      result.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      // Places = 2 gives the format string "F2" for the grid cells.
      result.DefaultCellStyle.Format = String.Format("F{0}", Places);
      return result;
    }

    public override Type DataType {
      get { return typeof (string); }
    }
  }
}
