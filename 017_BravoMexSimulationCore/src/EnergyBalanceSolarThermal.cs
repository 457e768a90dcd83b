/*
 * Runs the balance sub-components of this component once per time step. Initialise sorts the
 * sub-components into a meteo list and a tank list. SimulateTimeStep returns Waiting until every
 * port of every zone is available, then balances all meteo zones before all tank zones, passing
 * the step size only to the tank zones.
 */
using System.Collections.Generic;
using System.Linq;

namespace BravoMex.Simulation.Core
{
    public class EnergyBalanceSolarThermal : Component
    {
        private List<BilanzzoneMeteo> blzMeteoList;
        private List<BilanzzoneTank> blzTankList;
        private bool AllBilanzzonenAvailable()
        {
            // Aggregate with a non-short-circuit & calls AllPortsAvailable on every zone even
            // after one is false. An empty list yields true.
            bool resultBzMeteo = blzMeteoList.Aggregate(true, (current, blzMeteo) => current & blzMeteo.AllPortsAvailable());
            bool resultBzTank = blzTankList.Aggregate(true, (current, blzTank) => current & blzTank.AllPortsAvailable());

            return resultBzMeteo && resultBzTank;
        }

        public EnergyBalanceSolarThermal(string name, SimulationInfo info) : base(name, info)
        {
            blzMeteoList = new List<BilanzzoneMeteo>();
            blzTankList = new List<BilanzzoneTank>();
        }

        public override SimulationStatus SimulateTimeStep(ref double? requestedStepSize, ref double? requestedNextStepSize)
        {
            SimulationStatus result = SimulationStatus.Waiting;

            // Returns Waiting before any zone is balanced, so a step never balances only some
            // zones.
            if (!AllBilanzzonenAvailable())
                return result;

            foreach (BilanzzoneMeteo blzMeteo in blzMeteoList)
                blzMeteo.Bilanzieren();

            foreach (BilanzzoneTank blzTank in blzTankList)
                blzTank.Bilanzieren(info.StepSize);


            result = SimulationStatus.Success;
            return result;
        }

        public override void Initialise()
        {
            base.Initialise();

            foreach (SubComponent subComponent in SubComponents)
            {
                // This is an exact type match, so subclasses of either zone type are not
                // collected, and other sub-components are ignored.
                if (subComponent.GetType() == typeof(BilanzzoneMeteo))
                    blzMeteoList.Add((BilanzzoneMeteo)subComponent);

                if (subComponent.GetType() == typeof(BilanzzoneTank))
                    blzTankList.Add((BilanzzoneTank)subComponent);
            }
        }
    }
}
