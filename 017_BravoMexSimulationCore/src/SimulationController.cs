/*
 * Runs a time-stepped simulation of a plant's components and connections from the time
 * controller's current time until its stop time. Simulate first prepares the plant. Then, for each
 * step, DoSimulateTimeStep and ParseComponentBehindTime let every component behind the end of the
 * step simulate; the step is retried smaller while a component requests a reduction, and
 * components requesting iteration go to Iteration, which snapshots states and re-runs the others
 * until the requester ends its iteration. After a completed step every connection must hold a new
 * value, time advances, results are logged, pause and stop are honoured and the step size is
 * raised again. The methods share fields for the stop flag, suggested step size, requested log
 * step and the first-step flag with its execution-ordered component list. PrepareForSimulation
 * must run before the loop, and the finally block closes result streams and calls Destroy on the
 * recorded components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BravoMex.Simulation.Core
{
    /// <summary>
    /// Handles the actual simulation
    /// </summary>
    public class SimulationController
    {
        /// <summary>
        /// Pairs a component with the time from which it still has to be simulated; an entry whose
        /// NextSimulation is below the controller's EndOfStepTime is still behind in the current
        /// step and is picked up again.
        /// </summary>
        private class SimulatedComponent
        {
            public readonly Component Component;
            /// <summary>
            /// Set to EndOfStepTime when the component finishes the step with Success, or through
            /// the name-matched copy-back after Iteration.
            /// </summary>
            public double NextSimulation = 0.0;

            /// <summary>
            /// Takes the component and its starting time; Simulate passes the controller time read
            /// just after preparation.
            /// </summary>
            public SimulatedComponent(Component component, double nextSimulation)
            {
                Component = component;
                NextSimulation = nextSimulation;
            }
        }

        /// <summary>
        /// The delegate for the time step
        /// </summary>
        internal SimStepDelegate StepDelegate = () => { };


        /// <summary>
        /// Set when a component returns StopSimulation; every loop checks it and unwinds with false
        /// so Simulate can log and return.
        /// </summary>
        private bool stopByControllingComponent = false;

        /// <summary>
        /// Path were the results are logged to
        /// </summary>
        public string ResultPath;

        /// <summary>
        /// Maximum number of iterations per time step
        /// </summary>
        private int maxIterations = 10;

        /// <summary>
        /// The time interval until the next log point
        /// </summary>
        private double? nextLogStep = null;

        /// <summary>
        /// False until the first outer step has run through DoSimulateTimeStep. While false, each
        /// component that runs is appended to simulatedComponents, which fixes the execution order
        /// reused in later steps. Iteration forces it true temporarily so nested passes neither
        /// record nor reorder.
        /// </summary>
        private bool firstSimulatedPlant;

        /// <summary>
        /// List of components which have already been simulated
        /// </summary>
        private List<SimulatedComponent> simulatedComponents;

        /// <summary>
        /// Log step requested by the component simulated last
        /// </summary>
        private double? componentLogStep = null;

        /// <summary>
        /// Step size suggested by a component for the next step reduction
        /// </summary>
        private double? suggestedStepSize = null;

        /// <summary>
        /// Simulates the components of the plant until the stop time of its time controller
        /// </summary>
        /// <param name="plant"></param>
        public void Simulate(Plant plant)
        {
            var time = Environment.TickCount;
            PrepareForSimulation(plant);
            try
            {
                // Every entry starts at the controller time set by Initialise, so all components
                // are behind the first end of step.
                var comps = new List<SimulatedComponent>();
                foreach (var component in PlantUnderSimulation.Components)
                    comps.Add(new SimulatedComponent(component, CurrentTimeController.Time));

                logging.WriteHeadersToResultsFile();

                // Accumulators of elapsed Environment.TickCount milliseconds, one per phase of the
                // step loop, filled in the order of the indices used below.
                var SimulateTime = new double[]
                {
                    0.0, //Component simulation
                    0.0, //Step Reduction
                    0.0, //Stop simulation
                    0.0,
                    0.0, //Connection checking
                    0.0, //Preparation
                    0.0, //Logging
                    0.0, // PostWhile
                };
                // Both arrays are indexed by a component's position in the list; dbTime collects
                // the milliseconds each position spends inside SimulateTimeStep.
                var conNames = new string[comps.Count];
                var dbTime = new double[comps.Count];
                for (var i = 0; i < comps.Count; i++)
                {
                    conNames[i] = comps.ElementAt(i).Component.Name;
                    dbTime[i] = 0;
                }
                // Profiling counters; ParseComponentBehindTime adds its sub-phase timings to the
                // first three.
                _localtime = new long[5];
                _localtime[0] = 0;
                _localtime[1] = 0;
                _localtime[2] = 0;
                _localtime[3] = 0;
                _localtime[4] = 0;
                do
                {
                    var time1111 = Environment.TickCount;
                    foreach (var k in comps)
                    {
                        k.Component.ResetCounter();
                    }
                    SimulateTime[0] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;
                    // Returns true when a component requested a time step reduction. comps goes by
                    // ref because, during the first step, ParseComponentBehindTime may replace it
                    // with the list in execution order.
                    var loop = DoSimulateTimeStep(ref comps, dbTime);
                    // During the first step the list may have been reordered, so the names are
                    // refreshed to match the new positions.
                    if (!firstSimulatedPlant)
                    {
                        for (var i = 0; i < comps.Count; i++)
                        {
                            conNames[i] = comps.ElementAt(i).Component.Name;
                        }
                    }
                    firstSimulatedPlant = true;
                    SimulateTime[1] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;
                    // A component asked to stop: the plant is flagged, the current state is logged
                    // and the method returns, while the finally block still closes streams and
                    // destroys components.
                    if (stopByControllingComponent)
                    {
                        PlantUnderSimulation.Info.SimulationStoppedByComponent = true;
                        logging.Logging();
                        return;
                    }
                    SimulateTime[2] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;
                    // TimeStep reduction
                    while (loop)
                    {
                        // Copy of the list before the retry, restored if the retry needs yet
                        // another reduction, since the retry may replace comps.
                        var simulatedComponentsTemp =
                            new List<SimulatedComponent>(comps);

                        // Disable Connections
                        foreach (var connection in PlantUnderSimulation.Connections)
                        {
                            // Reset Connection
                            connection.Reset();
                            // Every connection is reset before the smaller step, so all inputs are
                            // produced again instead of reusing values from the rejected attempt.
                            connection.PrepareForNextStep();
                        }

                        // Wenn eine Komponente bereits simuliert wurde, die Referenz löschen
                        foreach (var componentsList in comps)
                        {
                            // Only components still behind the current end of step get Reset(0);
                            // those already advanced to the end of step keep their state.
                            if (componentsList.NextSimulation < CurrentTimeController.EndOfStepTime)
                            {
                                componentsList.Component.Reset(0);
                            }
                        }

                        // Cleared so the retry collects fresh log-step requests from the
                        // components.
                        nextLogStep = null;

                        // Wenn nur ein teil der Simulationsschritte verkleinert werden soll...
                        // Wenn ganzer Schritt verkleinert wird
                        if (suggestedStepSize.HasValue)
                        {
                            // A suggested size is consumed here and cleared so it does not steer a
                            // later reduction; nextLogStep then holds the log interval for the
                            // step-size raise after the step.
                            nextLogStep = CurrentTimeController.LogInterval;
                            CurrentTimeController.ReduceStepSize(suggestedStepSize.Value);
                            suggestedStepSize = null;
                        }
                        else
                        {
                            // Without a suggestion the controller applies its own reduction.
                            CurrentTimeController.ReduceStepSize();
                        }

                        // The reduction loop only ends once a full step completes without a
                        // reduction request, or through an exception or stop.
                        loop = DoSimulateTimeStep(ref comps, dbTime);

                        if (loop)
                        {
                            comps = new List<SimulatedComponent>(simulatedComponentsTemp);
                        }
                    }
                    SimulateTime[3] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;
                    // Check if simulation must be stopped by a component
                    if (stopByControllingComponent)
                    {
                        // A component may also stop the run during a reduced-step retry, so the
                        // flag is checked again.
                        PlantUnderSimulation.Info.SimulationStoppedByComponent = true;
                        logging.Logging();
                        return;
                    }
                    SimulateTime[4] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;
                    // Each connection must have received a new value in this step; a missing one
                    // raises SimulationStateException naming the connection and the current time.
                    foreach (var connection in PlantUnderSimulation.Connections)
                    {
                        if (!connection.NewValueAvailable)
                            throw new SimulationStateException("Component " + connection.Name + " has not produced an output at " +
                                                          CurrentTimeController.Time + "seconds");
                        connection.PrepareForNextStep();
                    }
                    SimulateTime[5] += Environment.TickCount - time1111;
                    // Time advances only after the step is complete and all connections have been
                    // checked.
                    time1111 = Environment.TickCount;
                    // Increase time
                    CurrentTimeController.TimePlusOneTimeStep();

                    // With LogAllTimes every step is logged; otherwise only times on the log grid
                    // from StartTime and the final time are logged. Example: StartTime 0 and
                    // LogInterval 900 log at 900 and 1800 but not at 2000.
                    if (PlantUnderSimulation.Info.SimLoggingInfo.LogAllTimes)
                    {
                        logging.Logging();

                        // DoAfterStep returning true means the plant's Stop flag is set, so the
                        // run ends after this log.
                        if (DoAfterStep())
                        {
                            return;
                        }
                    }
                    else
                    {
                        // StartTimeReached is signalled only when time lands exactly on StartTime.
                        if (CurrentTimeController.Time == CurrentTimeController.StartTime)
                            CurrentTimeController.StartTimeReached();
                        if (CurrentTimeController.Time > CurrentTimeController.StartTime)
                        {
                            if ((CurrentTimeController.Time - CurrentTimeController.StartTime) % CurrentTimeController.LogInterval == 0.0 ||
                                CurrentTimeController.Time >= CurrentTimeController.StopTime)
                                logging.Logging();
                        }

                        if (DoAfterStep())
                        {
                            return;
                        }
                    }
                    SimulateTime[6] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;
                    // Change time step
                    if (comps.All(k => k.NextSimulation <= CurrentTimeController.Time))
                    {
                        // Once every component has caught up with the current time, the step is
                        // raised toward the log interval.
                        CurrentTimeController.RaiseStepSize(CurrentTimeController.LogInterval);
                    }
                    else if (nextLogStep == null)
                    {
                        // With no pending log step, the step is raised to the gap up to the
                        // earliest component time ahead, capped at 7200 seconds. Example: Time
                        // 3600 with one component at 4500 gives a gap of 900. The out argument
                        // writes the field, not the local of the same name.
                        var nextLogStep = CurrentTimeController.Time + 2 * 3600;

                        foreach (var k in comps)
                        {
                            if (k.NextSimulation < nextLogStep && k.NextSimulation > CurrentTimeController.Time)
                                nextLogStep = k.NextSimulation;
                        }

                        CurrentTimeController.RaiseStepSize(out this.nextLogStep, nextLogStep - CurrentTimeController.Time);
                    }
                    else
                    {
                        // Step size in the last time step reduced...
                        // time spand between component time and next logging time
                        var nextStep = nextLogStep.Value;

                        // time span until the next logging status
                        var timeToLog = CurrentTimeController.Time + 2 * 3600;

                        // After a reduced step, the step becomes the smaller of the pending log
                        // step and the gap to the earliest component ahead. Example: pending 300
                        // and a component at Time+600 give RaiseStepSize(300).
                        foreach (var k in comps)
                        {
                            if (k.NextSimulation < timeToLog && k.NextSimulation > CurrentTimeController.Time)
                                timeToLog = k.NextSimulation;
                        }

                        // if step reduced smaller... 
                        nextStep = Math.Min(nextStep, (timeToLog - CurrentTimeController.Time));

                        CurrentTimeController.RaiseStepSize(nextStep);

                        // Cleared so the next step starts without a pending log-step limit.
                        nextLogStep = null;
                    }
                    SimulateTime[7] += Environment.TickCount - time1111;
                    time1111 = Environment.TickCount;

                } while (CurrentTimeController.Time < CurrentTimeController.StopTime);
            }
            finally
            {
                // Logging-Stream muss geschlossen werden
                logging.CloseFileStreams();
                // Destroy()-Methode für alle simulierten Komponenten aufrufen

                foreach (var simulatedComponent in simulatedComponents)
                {
                    // Only components recorded during the first step are in this list.
                    simulatedComponent.Component.Destroy();
                }
            }
        }

        /// <summary>
        /// Created in PrepareForSimulation, or in CheckIfLoggerExists when no logger exists yet.
        /// </summary>
        internal LoggingController logging;

        /// <summary>
        /// Sets the plant and time controller fields that all other methods read, resets the shared
        /// flags and list, and opens result streams. It must run before the step loop reads
        /// components or time.
        /// </summary>
        private void PrepareForSimulation(Plant plant)
        {
            // PlantUnderSimulation setzen
            PlantUnderSimulation = plant;
            firstSimulatedPlant = false;

            // Erstelle Liste der bereits simulierten Komponenten
            simulatedComponents = new List<SimulatedComponent>();
            // Setze Flag: SimulationStopped
            stopByControllingComponent = false;
            // Für Simulation alle Verbindungen anpassen

            CurrentTimeController = plant.Info.timeInfos;

            // Setze TimeController-Part auf Startzeit
            CurrentTimeController.Initialise();

            // Connections are initialised before components, and both after the time controller
            // has been set to its start.
            foreach (var connection in PlantUnderSimulation.Connections)
            {
                connection.Initialise();
            }

            foreach (var comp in PlantUnderSimulation.Components)
            {
                comp.Initialise();
            }

            // Logging
            logging = new LoggingController(PlantUnderSimulation, CurrentTimeController, ResultPath);

            // Streams are opened here and closed in the finally block of Simulate.
            logging.PrepareResultFileStreams();
        }

        /// <summary>
        /// Creates a logger only when none exists. Before the first Simulate call the time
        /// controller field still holds its default null and is passed as it is.
        /// </summary>
        public void CheckIfLoggerExists(Plant plant)
        {
            if (logging == null)
                logging = new LoggingController(plant, CurrentTimeController, ResultPath);
        }

        /// <summary>
        /// Blocks in one-second sleeps while the plant is paused and not stopped, then runs
        /// StepDelegate and reports whether a stop was requested.
        /// </summary>
        private bool DoAfterStep()
        {
            while (PlantUnderSimulation.Info.Pause && !PlantUnderSimulation.Info.Stop)
                System.Threading.Thread.Sleep(1000);

            StepDelegate();

            return PlantUnderSimulation.Info.Stop;
        }

        /// <summary>
        /// Simulates one time step
        /// </summary>
        /// <param name="simulatedComponentsTemp"></param>
        /// <returns></returns>
        private bool DoSimulateTimeStep(ref List<SimulatedComponent> simulatedComponentsTemp, double[] dbTime)
        {
            // Both lists persist across the passes of one step; components listed in either are
            // skipped by ParseComponentBehindTime until handled.
            var needsIteration = new List<Component>();
            var needsTimeStepReduction = new List<Component>();

            // as long as components have not reached the end of the step
            while (simulatedComponentsTemp.Any(k => k.NextSimulation < CurrentTimeController.EndOfStepTime) && !stopByControllingComponent)
            {
                var iterate = true;
                // The number of passes is bounded by 50 per component. Example: four components
                // allow 200 passes before the step is declared stuck.
                var prevIteration = simulatedComponentsTemp.Count * 50;
                var iteration = 0;
                while (iterate && iteration < prevIteration)
                {
                    iterate = ParseComponentBehindTime(ref simulatedComponentsTemp, ref needsIteration,
                            ref needsTimeStepReduction, dbTime);
                    iteration++;
                    if (stopByControllingComponent) return false;
                }
                // A reduction request returns at once, so Simulate can shrink the step and retry.
                if (needsTimeStepReduction.Any()) return true;
                // The pass limit was hit with components still progressing, so the step is aborted
                // with the status of every component still behind.
                if (iteration == prevIteration)
                {
                    var sb = new StringBuilder();
                    sb.Append("Time could not evolve as corret simulation status has not been defined with " +
                          prevIteration + " iterations with current time " + CurrentTimeController.Time +
                          " and time increment " + CurrentTimeController.StepSize + ". Status of components were: ");
                    foreach (var comp in simulatedComponentsTemp)
                    {
                        if (comp.NextSimulation < CurrentTimeController.EndOfStepTime)
                        {
                            sb.Append(comp.Component.Name + " with simulation status " + comp?.ToString() + ". ");
                        }
                    }
                    throw new SimulationException(sb.ToString());
                }
                else if (simulatedComponentsTemp.Any(k => k.NextSimulation < CurrentTimeController.EndOfStepTime) && needsTimeStepReduction.Count == 0 && needsIteration.Count == 0 && !stopByControllingComponent)
                {
                    // No pass made progress, yet components remain behind and none requested
                    // iteration or reduction, so time cannot advance.
                    var sb = new StringBuilder();
                    sb.Append("Time could not evolve. It has not been indicated which component is not updating its status for time " + CurrentTimeController.Time +
                          " and time increment " + CurrentTimeController.StepSize + ". Status of components were: ");
                    foreach (var comp in simulatedComponentsTemp.Where(k => k.NextSimulation < CurrentTimeController.EndOfStepTime))
                    {
                        sb.Append(comp.Component.Name + " with simulation status " + comp.Component?.ToString() + ". ");
                    }
                    throw new SimulationException(sb.ToString());
                }
                // Iterationsverfahren ausführen
                foreach (var componentInstance in needsIteration)
                {
                    // Components handed to the iteration are those still behind and not themselves
                    // waiting for iteration.
                    var doInIteration = new List<SimulatedComponent>();
                    foreach (var cmp in simulatedComponentsTemp)
                    {
                        if (cmp.NextSimulation < CurrentTimeController.EndOfStepTime &&
                            !needsIteration.Contains(cmp.Component))
                            doInIteration.Add(cmp);
                    }
                    // Iteration may add a finished entry for the requester to doInIteration, which
                    // is how the requester's time reaches the outer list below.
                    Iteration(componentInstance, ref doInIteration, dbTime);
                    if (stopByControllingComponent) return false;
                    foreach (var comp in doInIteration)
                    {
                        // Entries are matched by Component.Name and the first match wins, so the
                        // copy-back relies on distinct component names.
                        foreach (var com in simulatedComponentsTemp)
                        {
                            if (comp.Component.Name.Equals(com.Component.Name))
                            {
                                com.NextSimulation = comp.NextSimulation;
                                break;
                            }
                        }
                    }
                }
                // Cleared so requesters that ended with EndIterationProcessAndStep are simulated
                // again in the next pass.
                needsIteration.Clear();
            }
            return false;
        }

        /// <summary>
        /// Simulates one time step of the given components
        /// </summary>
        /// <param name="components"></param>
        /// <param name="needsTimeStepReduction"></param>
        /// <param name="needsIteration"></param>
        /// <returns></returns>
        private bool ParseComponentBehindTime(ref List<SimulatedComponent> components, ref List<Component> needsIteration, ref List<Component> needsTimeStepReduction, double[] dbTime)
        {
            // Despite its name, this becomes true as soon as any one component returns Success,
            // Step or RequestTimeStepReduction; false means this pass made no progress.
            var allComponentsParsedWithoutProblem = false;

            // Position in the list, used to index dbTime.
            var index = -1;
            foreach (var component in components)
            {
                var tick7 = Environment.TickCount;
                var instance = component.Component;

                var time = component.NextSimulation;
                index++;
                _localtime[0] += Environment.TickCount - tick7;

                tick7 = Environment.TickCount;
                // A component is simulated only while it is behind the end of step and not waiting
                // for iteration or reduction.
                if (CurrentTimeController.BeforeEndOfStep(time) &&
                    !needsIteration.Contains(instance) &&
                    !needsTimeStepReduction.Contains(instance))
                {
                    // Cleared before each call so only a log step requested by this component is
                    // considered.
                    componentLogStep = null;
                    _localtime[1] += Environment.TickCount - tick7;

                    tick7 = Environment.TickCount;

                    long time1234 = Environment.TickCount;
                    // suggestedStepSize is shared by ref, so a later component in the same pass
                    // can overwrite a suggestion made by an earlier one.
                    var returnValue = instance.SimulateTimeStep(ref suggestedStepSize, ref componentLogStep);
                    dbTime[index] += Environment.TickCount - time1234;

                    _localtime[2] += Environment.TickCount - tick7;
                    tick7 = Environment.TickCount;


                    if (componentLogStep != null)
                    {
                        // Keeps the smallest log step requested. Example: requests 600 then 300
                        // leave nextLogStep at 300.
                        if ((componentLogStep < nextLogStep) || (nextLogStep == null))
                        {
                            nextLogStep = componentLogStep;
                        }
                    }

                    switch (returnValue)
                    {
                        // Die Simulation
                        // der Komponten wurde erfolgreich durchgeführt
                        case SimulationStatus.Success:
                            // Simulationszeit für nächsten Step eintragen
                            component.NextSimulation = CurrentTimeController.EndOfStepTime;
                            // During the first step each component is recorded once, in the order
                            // it first ran successfully.
                            if (!firstSimulatedPlant)
                            {
                                if (!simulatedComponents.Contains(component))
                                    simulatedComponents.Add(component);
                            }

                            allComponentsParsedWithoutProblem = true;
                            break;
                        // Die Komponente darf noch einen Step weitersimulieren
                        case SimulationStatus.Step:
                            // Step leaves NextSimulation unchanged, so the component stays behind
                            // and is called again in a later pass.
                            if (!firstSimulatedPlant)
                            {
                                if (!simulatedComponents.Contains(component))
                                    simulatedComponents.Add(component);
                            }
                            allComponentsParsedWithoutProblem = true;
                            break;
                        // Ein TimeStepReduction ist von der Komponente gefordert
                        case SimulationStatus.RequestTimeStepReduction:
                            // Aktuelle Komponente in Liste der TimeStep-Reducer schreiben
                            needsTimeStepReduction.Add(instance);
                            // Counts as progress so the caller's loop ends the pass and
                            // DoSimulateTimeStep returns the reduction request.
                            allComponentsParsedWithoutProblem = true;
                            // At the minimum step size, the exception is thrown only when
                            // exception handling is enabled for SimulationException; otherwise the
                            // step is accepted at its current size.
                            if (!CurrentTimeController.CanReduceStepSize)
                            {
                                var exc = new SimulationException(
                                    "Component " + instance.Name + " requested a reduction of the time step below the defined minimum of " + CurrentTimeController.MinStepSize +
                                    ". Time: " + CurrentTimeController.Time + " StepSize: " + CurrentTimeController.StepSize);
                                if (ExceptionHandling.DoExceptionHandling(typeof(SimulationException)))
                                    throw exc;
                                // Without exception handling the step is accepted at the minimum size.
                                needsTimeStepReduction.Remove(instance);
                                component.NextSimulation = CurrentTimeController.EndOfStepTime;
                                if (!firstSimulatedPlant && !simulatedComponents.Contains(component))
                                    simulatedComponents.Add(component);
                            }
                            break;
                        // Die Komponente fordert eine Iteration
                        case SimulationStatus.RequestIteration:
                            // Komponente in Liste der Iterationskandidaten schreiben
                            needsIteration.Add(instance);
                            break;
                        case SimulationStatus.EndIterationProcessAndStep:
                        case SimulationStatus.EndIterationProcessAndSuccess:
                            new SimulationException("Component " + instance.Name + " sets unnecessary status, time: " + CurrentTimeController.Time + " time increment: " + CurrentTimeController.StepSize);
                            break;
                        // Stop ends the pass at once; components later in the list are not
                        // simulated.
                        case SimulationStatus.StopSimulation:
                            stopByControllingComponent = true;
                            return false;
                    }
                }
            }


            // When a first-step pass made no progress, any component not yet recorded is appended
            // to simulatedComponents and the caller's list is replaced by a copy of it. Example:
            // if A requested iteration while B and C succeeded, the order becomes B, C, A. The
            // entries are the same objects, so their times carry over.
            if (!allComponentsParsedWithoutProblem && !firstSimulatedPlant)
            {
                foreach (var component in components)
                {
                    if (!simulatedComponents.Contains(component))
                        simulatedComponents.Add(component);
                }

                var temp = new List<SimulatedComponent>();
                foreach (var component in simulatedComponents)
                {
                    temp.Add(component);
                }
                components = temp;
            }


            return allComponentsParsedWithoutProblem;
        }

        /// <summary>
        /// Bereitet die iteration auf die Iteratio des Timesteps vor
        /// Danach muss die MethodierungsStatuses der Komponenten SimulateTimeStep()-Methode erneut aufgerufen werden
        /// </summary>
        /// <param name="component"></param>
        /// <param name="simulatedComponents"></param>
        private bool Iteration(Component component, ref List<SimulatedComponent> simulatedComponents, double[] dbTime)
        {
            // Nested passes run with the flag forced true, so they neither record components nor
            // reorder the list whose positions index simContents and simTimes.
            var firstSimulatedPlantBackup = firstSimulatedPlant;
            firstSimulatedPlant = true;
            // Remember component states
            var contents = component.RememberState();

            // Alle Verbindungen von IterationsPortX zurücksetzen
            var connectionsToEmpty =
                PlantUnderSimulation.Connections.Where(c => !c.NewValueAvailable).ToList();

            // Snapshots of every other component's state and time, by position, used to roll back
            // each time the requester does not converge.
            var simContents = simulatedComponents.Select(catp => catp.Component.RememberState()).ToList();
            var simTimes = simulatedComponents.Select(catp => catp.NextSimulation).ToList();
            // Prepare Iterationport
            foreach (var iterationPort in component.IterationPorts)
            {
                iterationPort.PrepareConnectionForIteration();
            }

            // Each round runs passes until no progress, resolves nested iteration requests the
            // same way as DoSimulateTimeStep, then asks the requester whether the result
            // converged.
            var finished = false;
            var iterationLoop = 1;

            var needsIteration = new List<Component>();

            do
            {
                needsIteration.Clear();
                // De facto der LoadFlow-Vorgang

                var needsTimeStepReduction = new List<Component>();
                bool loop;
                do
                {
                    loop = ParseComponentBehindTime(ref simulatedComponents, ref needsIteration, ref needsTimeStepReduction, dbTime);
                    if (stopByControllingComponent) return false;
                } while (loop);

                // Inside an iteration a step reduction cannot be honoured, so it ends the
                // simulation with an exception.
                if (needsTimeStepReduction.Count > 0)
                {
                    throw new SimulationException("Component requested iteration reqest and step reducation");
                }

                foreach (var componentInstance in needsIteration)
                {
                    var doInIteration = new List<SimulatedComponent>();
                    foreach (var cmp in simulatedComponents)
                    {
                        if (cmp.NextSimulation < CurrentTimeController.EndOfStepTime &&
                            !needsIteration.Contains(cmp.Component))
                            doInIteration.Add(cmp);
                    }
                    Iteration(componentInstance, ref doInIteration, dbTime);
                    if (stopByControllingComponent) return false;
                    foreach (var comp in doInIteration)
                    {
                        foreach (var com in simulatedComponents)
                        {
                            if (comp.Component.Name.Equals(com.Component.Name))
                            {
                                com.NextSimulation = comp.NextSimulation;
                                break;
                            }
                        }
                    }
                }
                needsIteration.Clear();

                var returnValue = component.SimulateTimeStep(ref suggestedStepSize, ref componentLogStep);

                if (componentLogStep != null)
                {
                    if ((componentLogStep < nextLogStep) || (nextLogStep == null))
                    {
                        nextLogStep = componentLogStep;
                    }
                }

                // Step means not yet converged: the other components, the requester and the
                // emptied connections are rolled back and the iteration ports prepared again
                // before the next round.
                if (returnValue == SimulationStatus.Step)
                {
                    var components_temp = new List<SimulatedComponent>();
                    var j = 0;
                    foreach (var cup in simulatedComponents)
                    {
                        components_temp.Add(cup);
                        cup.Component.Reset(simContents[j]);
                        cup.NextSimulation = simTimes[j];
                        j++;
                    }
                    simulatedComponents = components_temp;

                    component.Reset(contents);

                    foreach (var con in connectionsToEmpty)
                        con.EmptyValue();

                    foreach (var iterationPort in component.IterationPorts)
                    {
                        iterationPort.PrepareConnectionForIteration();
                    }

                    iterationLoop++;
                    // The counter starts at 1, so the ninth unconverged round reaches
                    // maxIterations (10) and throws.
                    if (iterationLoop == maxIterations)
                        throw new SimulationException("No convergence at " + CurrentTimeController.Time.ToString());
                }
                else if (returnValue == SimulationStatus.EndIterationProcessAndStep)
                {
                    // The requester is not marked finished, so it remains behind and runs again in
                    // the caller's next pass.
                    finished = true;
                }
                else if (returnValue == SimulationStatus.EndIterationProcessAndSuccess)
                {
                    // The new entry carries EndOfStepTime; the caller copies it by name onto the
                    // requester's entry in its own list.
                    simulatedComponents.Add(new SimulatedComponent(component, CurrentTimeController.EndOfStepTime));
                    finished = true;
                }
                else if (returnValue == SimulationStatus.StopSimulation)
                {
                    stopByControllingComponent = true;
                    return false;
                }
                else if (returnValue == SimulationStatus.RequestTimeStepReduction)
                {
                    var exc =
                        new SimulationException("Component " + component.Name + " requested a reduction of the time step below the defined minimum of " + CurrentTimeController.MinStepSize +
                                                        ". Time: " + CurrentTimeController.Time + " StepSize: " + CurrentTimeController.StepSize);
                    // Without the exception, the iteration ends and the current result is kept.
                    if (ExceptionHandling.DoExceptionHandling(typeof(SimulationException)))
                        throw exc;
                    finished = true;
                }
                else if (returnValue == SimulationStatus.Undefined)
                {
                    var exc =
                        new SimulationStateException("Component " + component.Name + " requested undefined simulation status. Time: " + CurrentTimeController.Time + " StepSize: " + CurrentTimeController.StepSize);
                    // Without the exception, the loop runs another round without restoring states
                    // or counting toward maxIterations.
                    if (ExceptionHandling.DoExceptionHandling(typeof(SimulationStateException)))
                        throw exc;
                }
                else if (returnValue == SimulationStatus.RequestIteration)
                {
                    throw new SimulationException("Component " + component.Name + " requested iteration in iteration time: " + CurrentTimeController.Time + "StepSize: " + CurrentTimeController.StepSize);
                }
            } while (!finished);
            // The caller's first-step flag is restored after a finished iteration.
            firstSimulatedPlant = firstSimulatedPlantBackup;
            return false;
        }


        /// <summary>
        /// Both are set by PrepareForSimulation and read by every other method.
        /// </summary>
        private Plant PlantUnderSimulation;
        private TimeController CurrentTimeController;
        private long[] _localtime;
    }
}
