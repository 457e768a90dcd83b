/*
 * Represents a dimension as a list of integer factors indexed by the seven constants below. It is
 * parsed from and written to delimited text and compared by value over the factor sequence.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QuareTix.Common.UnitConversion.Internal {
  public class Dimension {
    public const int DimensionCount = 7;
    private readonly IList<int> factors;
    public const int Laenge = 0;
    public const int Masse = 1;
    public const int Zeit = 2;
    public const int Stromstaerke = 3;
    public const int Temperatur = 4;
    public const int Stoffmenge = 5;
    public const int Lichtstaerke = 6;

    public Dimension(string text, char delimiter) {
      factors = new List<int>(DimensionCount);
      Parse(text, delimiter);
    }

    /// <summary>
    /// Copies any number of values. The indexer and ToString assume there are at least seven.
    /// </summary>
    public Dimension(IEnumerable<int> faktoren) {
      factors = new List<int>(faktoren);
    }

    public int this[int i] {
      get {
        return factors[i];
      }
    }

    /// <summary>
    /// Reads exactly the first DimensionCount parts. Extra parts are ignored, fewer throw
    /// IndexOutOfRangeException, and a part that is not an integer makes int.Parse throw.
    /// </summary>
    private void Parse(string text, char delimiter) {
      string[] parts = text.Split(delimiter);
      for (int index = 0; index < DimensionCount; index++) {
        factors.Add(int.Parse(parts[index], CultureInfo.InvariantCulture));
      }
    }

    public string ToString(char delimiter) {
      StringBuilder builder = new StringBuilder();
      for (int index = 0; index < DimensionCount; index++) {
        builder.Append(factors[index]);
        // Index 6 is the last slot, so no delimiter follows it: [1,0,-2,0,0,0,0] with ',' gives
        // "1,0,-2,0,0,0,0".
        if (index < 6) {
          builder.Append(delimiter);
        }
      }

      return builder.ToString();
    }

    public bool Equals(Dimension other) {
      if (other == null) {
        return false;
      }

      if (ReferenceEquals(this, other)) {
        return true;
      }

      return other.factors.SequenceEqual(factors);
    }

    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }

      if (ReferenceEquals(this, obj)) {
        return true;
      }

      // Requires the exact type, so an instance of a subclass never equals a Dimension through
      // this overload.
      if (obj.GetType() != typeof(Dimension)) {
        return false;
      }

      return Equals((Dimension)obj);
    }

    /// <summary>
    /// Combines every factor in order, so two Dimensions with equal sequences, which Equals treats
    /// as equal, always get the same hash.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 17;
        foreach (int factor in factors) {
          hash = hash * 31 + factor;
        }

        return hash;
      }
    }
  }
}
