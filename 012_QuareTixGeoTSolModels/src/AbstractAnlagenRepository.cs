/*
 * Keeps a catalogue of heat-pump system entries keyed by id and hands callers copies built from
 * those entries. The base constructor calls the abstract CreateAllSystems, so a subclass must fill
 * _allSystems there, and this runs before the subclass constructor body. The filtered
 * AvailableSystems passes every catalogue entry through the subclass's ValidSystem and keeps those
 * it accepts.
 */
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Models
{
    public abstract class AbstractAnlagenRepository
    {
        /// <summary>
        /// Api-Dictionary of all systems available
        /// </summary>
        protected Dictionary<string, WpAnlageInfo> _allSystems;

        public AbstractAnlagenRepository()
        {
            CreateAllSystems();
        }
        
        public abstract void CreateAllSystems();

        public WpAnlageInfo CreateAnlage(string Id, WpAnlage werte)
        {
            // A null id yields null instead of an exception.
            if (Id == null) 
            {
                return null;
            }
            
            // The dictionary indexer throws KeyNotFoundException for an id that was not registered
            // in CreateAllSystems; the result of Copy is changed below, not the stored entry.
            WpAnlageInfo anlage = _allSystems[Id].Copy();
            // A null werte gets the defaults set by the WpAnlage constructor, for example
            // Monovalent operation.
            anlage.Werte = (werte == null) ? new WpAnlage() : werte.Copy();
            
            return anlage;
        }

        public IList<WpAnlageInfo> AvailableSystems()
        {
            return _allSystems.Values.ToList();
        }

        public IEnumerable<WpAnlageInfo> AvailableSystems(QuareTix.GeoTSol.Deklarationen.SystemSelectionFilter filter)
        {
            IList<WpAnlageInfo> returnSystems = AvailableSystems();
            List<WpAnlageInfo> retList = new List<WpAnlageInfo>();
            foreach (WpAnlageInfo s in returnSystems)
            {
                if (ValidSystem(s, filter))
                {
                    retList.Add(s);
                }
            }

            return retList;
        }

        protected abstract bool ValidSystem(WpAnlageInfo system, QuareTix.GeoTSol.Deklarationen.SystemSelectionFilter filter);
    }
}
