/*
 * Holds one assignment of a unit to a quantity within a unit system, as three Guid ids plus a
 * standard flag, and resolves the unit object on demand.
 */
using System;

namespace QuareTix.Common.UnitConversion.Internal {
  public class AssignedUnit {
    private Guid systemId;
    private Guid quantityId;
    private Guid unitId;
    private bool isStandard;

    public Guid SystemId {
      get {
        return systemId;
      }
      set {
        systemId = value;
      }
    }

    public Guid QuantityId {
      get {
        return quantityId;
      }
      set {
        quantityId = value;
      }
    }

    public Guid UnitId {
      get {
        return unitId;
      }
      set {
        unitId = value;
      }
    }

    public bool IsStandard {
      get {
        return isStandard;
      }
      set {
        isStandard = value;
      }
    }

    /// <summary>
    /// Looked up in UnitConvert.Repository on every access, not cached, so it reflects the
    /// repository's current unit for UnitId.
    /// </summary>
    public Unit Unit {
      get {
        return UnitConvert.Repository.GetUnit(UnitId);
      }
    }

    public AssignedUnit(Guid system, Guid quantity, Guid unit, bool isStandard) {
      SystemId = system;
      QuantityId = quantity;
      UnitId = unit;
      IsStandard = isStandard;
    }
  }
}
