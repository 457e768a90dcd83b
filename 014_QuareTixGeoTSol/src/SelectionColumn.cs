/*
 * Base for the columns of the product selection grid: each names a product property read through
 * FbProduct.GetPropertyValue. Subclasses supply header and value formatting, the grid column type
 * and DataType, and call ApplyDefaultFormattings before their own alignment or format changes.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol {
  public abstract class SelectionColumn {
    public const string IdColumn = "ID";

    public const string NameColumn = "Name";

    private string _headerText;

    private bool _visible;

    private bool _searchable;

    private bool _fillsRemainingSpace;

    private SortOrder _sortDirection;

    private string _productPropertyName;

    /// <summary>
    /// Defaults: empty header, bound to the Id property, hidden, not searchable and sized to its
    /// cells; SortDirection keeps SortOrder.None, the enum's zero value.
    /// </summary>
    protected SelectionColumn() {
      _headerText = Resources.RS_EmptyString;
      _productPropertyName = "Id";
      _visible = false;
      _searchable = false;
      _fillsRemainingSpace = false;
    }

    public string HeaderText {
      get {
        return _headerText;
      }
      set {
        _headerText = value;
      }
    }

    public bool Visible {
      get {
        return _visible;
      }
      set {
        _visible = value;
      }
    }

    public bool Searchable {
      get {
        return _searchable;
      }
      set {
        _searchable = value;
      }
    }

    public bool FillsRemainingSpace {
      get {
        return _fillsRemainingSpace;
      }
      set {
        _fillsRemainingSpace = value;
      }
    }

    public SortOrder SortDirection {
      get {
        return _sortDirection;
      }
      set {
        _sortDirection = value;
      }
    }

    public string ProductPropertyName {
      get {
        return _productPropertyName;
      }
      set {
        _productPropertyName = value;
      }
    }

    public abstract string FormatHeaderTextForOutput();

    /// <summary>
    /// Raw property value without unit conversion; SelectionNumericColumn overrides it to apply its
    /// Calculate delegate.
    /// </summary>
    public virtual object GetUnformattedValue(FbProduct p) {
      return p.GetPropertyValue(ProductPropertyName);
    }

    public abstract object FormatValueForOutput(FbProduct p);

    public abstract DataGridViewColumn GetViewColumn();

    /// <summary>
    /// Name and DataPropertyName both come from ProductPropertyName, so a data-bound grid fills the
    /// column from the source field of that name; Tag keeps this SelectionColumn so code holding
    /// the grid column can get back to its settings.
    /// </summary>
    protected void ApplyDefaultFormattings(DataGridViewColumn column) {
      column.HeaderText = FormatHeaderTextForOutput();
      column.Name = ProductPropertyName;
      column.DataPropertyName = ProductPropertyName;
      column.Tag = this;
      column.AutoSizeMode = FillsRemainingSpace ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.AllCells;
      column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
    }

    public abstract Type DataType { get; }
  }
}
