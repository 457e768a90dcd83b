namespace QuareTix.Common.UnitConversion.Internal
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Source of units, quantities and the units assigned to them per unit system.
    /// </summary>
    public interface IUnitConverterRepository
    {
        Unit GetUnit(string name);

        Unit GetUnit(Guid id);

        Unit GetStandardUnit(Guid systemId, Guid quantityId);

        IEnumerable<Quantity> GetQuantities();

        IEnumerable<AssignedUnit> GetAssignedUnits(Guid systemId, Guid quantityId);
    }

    /// <summary>
    /// Storage of the unit tables (one file per implementation).
    /// </summary>
    internal interface IDataAccess
    {
        void Init(string fileName);

        Dictionary<Guid, Unit> LoadUnits();

        void SaveUnits(IDictionary<Guid, Unit> units);

        Dictionary<Guid, Quantity> LoadQuantities();

        void SaveQuantities(IDictionary<Guid, Quantity> quantities);

        IDictionary<Guid, UnitSystem> LoadSystems(IUnitConverterRepository repository);

        void SaveSystems(IDictionary<Guid, UnitSystem> systems);

        IList<AssignedUnit> LoadAssignedUnits(IUnitConverterRepository repository);

        void SaveAssignedUnits(IList<AssignedUnit> assignedUnits);
    }
}
