namespace QuareTix.Common.UnitConversion
{
    using System;
    using System.Collections.Generic;

    using QuareTix.Common.UnitConversion.Internal;

    /// <summary>
    /// Represents a unit system, such as SI.
    /// </summary>
    public class UnitSystem
    {
        /// <summary>
        /// The internal system.
        /// </summary>
        public static readonly UnitSystem Internes_System = new UnitSystem(new Guid("{63EBA9C9-EA73-4873-BF5E-DDAAA998DEC3}"), "Internes System", false, null);

        /// <summary>
        /// The si groessen.
        /// </summary>
        public static readonly UnitSystem SI_Groessen = new UnitSystem(new Guid("{B0C6F823-6ACA-4EF7-B8E7-D8EAD180A939}"), "SI Größen", false, null);

        /// <summary>
        /// The pv us system.
        /// </summary>
        public static readonly UnitSystem PV_US_System = new UnitSystem(new Guid("{e37728ff-ddfb-45fc-8241-773859933297}"), "PV US System", false, null);

        /// <summary>
        /// The pvsol
        /// </summary>
        public static readonly UnitSystem PVSOL = new UnitSystem(new Guid("{cb24192f-3e4a-4b39-a675-9c9358f8a41c}"), "PVSOL", false, null);

        /// <summary>
        /// The geot sol
        /// </summary>
        public static readonly UnitSystem GeoTSOL = new UnitSystem(new Guid("{5b99b44a-1800-4c2c-90b1-d85f7df5026c}"), "GeoTSOL", false, null);

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public Guid ID { get; private set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [remove allowed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [remove allowed]; otherwise, <c>false</c>.
        /// </value>
        public bool RemoveAllowed { get; private set; }

        /// <summary>
        /// Returns a list of all loaded quantities
        /// </summary>
        /// <returns>List of loaded quantities</returns>
        public IEnumerable<Quantity> Groessen()
        {
            // The result comes from the shared UnitConvert.Repository and covers every quantity,
            // not only those in this system. It fails if the repository has not been assigned.
            return UnitConvert.Repository.GetQuantities();
        }

        /// <summary>
        /// Gets the einheiten.
        /// </summary>
        /// <param name="groesseId">The groesse id.</param>
        public IEnumerable<AssignedUnit> Systemeinheiten(Guid groesseId)
        {
            // Assigned units are looked up by this system's ID together with the quantity ID, so
            // two systems with the same ID would see the same units.
            return UnitConvert.Repository.GetAssignedUnits(ID, groesseId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitSystem" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="removeAllowed">if set to <c>true</c> [remove allowed].</param>
        /// <param name="unitConverterRepository">The unit converter repository.</param>
        public UnitSystem(Guid id, string name, bool removeAllowed, IUnitConverterRepository unitConverterRepository)
        {
            // The ID is the key for every repository lookup about this system, so the predefined
            // instances keep fixed GUIDs.
            this.ID = id;
            this.Name = name;
            // None of the predefined systems above allows removal.
            this.RemoveAllowed = removeAllowed;
        }
    }
}
