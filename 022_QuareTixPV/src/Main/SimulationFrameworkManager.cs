using System;
using System.Globalization;
using System.IO;
using System.Linq;
using BravoMex.PV.Main;
using BravoMex.Simulation.Core;

namespace QuareTix.PV.Main.Simulation
{
    /// <summary>
    /// Runs a plant with the simulation core's SimulationController and hands out the logged
    /// result table. The table is kept in memory.
    /// </summary>
    public class SimulationFrameworkManager
    {
        private Plant plant;
        private SimulationController controller;
        private double logInterval;

        /// <summary>Takes the plant and sets its times and logging switches.</summary>
        public void LoadSystem(Plant plant, SimulationInfos simulationInfos)
        {
            this.plant = plant;
            logInterval = simulationInfos.logInterval;
            plant.Info.SetTimeControler(simulationInfos.CreateTimeController());
            plant.Info.SimLoggingInfo.LogAllTimes = Convert.ToBoolean(simulationInfos.Options[SimulationInfoOption.LOG_ALL_TIMES], CultureInfo.InvariantCulture);
            plant.Info.SimLoggingInfo.LogToDisc = false;
        }

        /// <summary>Logs the port or state variable loggingName of component componentName.</summary>
        public void SetLogging(string componentName, string loggingName)
        {
            Component component = plant.GetComponentByName(componentName);
            Port port = component.TryToGetPort(loggingName);
            if (port != null)
                port.LogThis = true;
            else
                component.GetStateVariable(loggingName).LogThis = true;
        }

        public void StartSimulation()
        {
            // Without disk logging the path only names the table kept in memory.
            controller = new SimulationController { ResultPath = Path.Combine(Path.GetTempPath(), "pv-simulation-results.csv") };
            controller.Simulate(plant);
        }

        /// <summary>Writes the result table (names, units, one row per log point; ';'-separated).</summary>
        public void SaveResultsAsFile(string path)
        {
            File.WriteAllLines(path, controller.logging.GetFirstResultLines(int.MaxValue));
        }

        /// <summary>
        /// The logged series of component componentName named resultName: a port or state
        /// variable of that name, else the logged port whose quantity has that name (e.g.
        /// "Leistung"), else the component's logged output port. A power ("Leistung", W) comes back
        /// as the energy of each logging step (J), the unit of the program's energy results.
        /// </summary>
        public double[] ReturnResultValues(string resultName, string componentName)
        {
            Component component = plant.GetComponentByName(componentName);
            string column = resultName;
            if (component.TryToGetPort(resultName) == null && component.TryToGetStateVariable(resultName) == null)
            {
                var logged = component.AllPorts().Where(p => p.LogThis).ToList();
                column = (logged.FirstOrDefault(p => p.Context.Name == resultName)
                          ?? logged.Single(p => p.Classification == PortClassification.Output)).Name;
            }
            controller.logging.ReturnResult(componentName, column, out double[] values, out string unit);
            return resultName == "Leistung" ? values.Select(v => v * logInterval).ToArray() : values;
        }
    }
}
