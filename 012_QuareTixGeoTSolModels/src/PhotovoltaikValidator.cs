/*
 * Checks the tilt and orientation of a Photovoltaik against range rules that the constructor
 * registers, and files the results under the PV page. A caller assigns Candidate first, because
 * the single-value checks and Check all read it. Check runs the tilt check and then the
 * orientation check, passing the caller's message list.
 */
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using FluentValidation;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Validierer für eine Instanz von <see cref="Photovoltaik"/>.
    /// </summary>
    public class PhotovoltaikValidator : ModelItemValidator<Photovoltaik>, IModelCheckable
    {
        /// <summary>
        /// Only this validator reads the candidate, since the getter is private.
        /// </summary>
        private Photovoltaik _candidate;

        /// <summary>
        /// Prüft den <see cref="Photovoltaik.Aufstellwinkel"/>.
        /// </summary>
        /// <returns>Fehlervalidierung.</returns>
        public bool CheckAufstellwinkel() => CheckValue(Candidate, x => x.Aufstellwinkel, null);
        /// <summary>
        /// Prüft die <see cref="Photovoltaik.Ausrichtung"/>.
        /// </summary>
        /// <returns>Fehlervalidierung.</returns>
        public bool CheckAusrichtung() => CheckValue(Candidate, x => x.Ausrichtung, null);
        protected override int _pageId => (int)StatusMessage.Page.PV;
        /// <summary>
        /// Aktueller Kandidat, welcher geprüft wird.
        /// </summary>
        public Photovoltaik Candidate { private get => _candidate; set => _candidate = value; }
        /// <summary>
        /// Erzeugt einen neuen Validierer.
        /// </summary>
        public PhotovoltaikValidator()
        {
            // Tilt must lie between 0 and 90 inclusive; for example, 90 passes and 90.1 fails.
            RuleFor(x => x.Aufstellwinkel)
                .GreaterThanOrEqualTo(0d, "°", Resources.RS_KollektorkreisAufstellwinkelGroesserGleich)
                .LessThanOrEqualTo(90d, "°", Resources.RS_KollektorkreisAufstellwinkelKleinerAls);
            // Orientation is half-open: 0 passes and 360 fails.
            RuleFor(x => x.Ausrichtung)
                .GreaterThanOrEqualTo(0d, "°", Resources.RS_KollektorkreisAusrichtungGroesserGleich)
                .LessThan(360d, "°", Resources.RS_KollektorkreisAusrichtungKleinerAls);
        }
        public void Check(List<StatusMessage> messages)
        {
            var aufstellwinkelKandidat = this.Candidate;
            // Tilt is checked first, then orientation; both use the same candidate.
            base.CheckValue(aufstellwinkelKandidat, x => x.Aufstellwinkel, messages);
            var ausrichtungKandidat = Candidate;
            CheckValue(ausrichtungKandidat, x => x.Ausrichtung, messages);
        }
    }
}
