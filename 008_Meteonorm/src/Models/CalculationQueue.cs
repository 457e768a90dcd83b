/*
 * Runs location calculations one at a time on a single BackgroundWorker. EnqueueList adds one task
 * per location. StartCranking takes the first New task, captures its location and the app-state
 * inputs, and runs the calculation on the worker. The completion handler raises the completed or
 * failed event and the queue-changed event, then calls StartCranking again, so the chain continues
 * until no New task remains. Tasks are never removed from the queue; their State records progress.
 */
using DllAccess;
using DORLATRA.Shared.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using System.Windows;

namespace Meteonorm.Models
{
    public class CalculationQueue
    {
        private readonly Queue<CalculationTask> _queue = new Queue<CalculationTask>();
        private readonly BackgroundWorker _worker = new BackgroundWorker();

        public event CalculationQueueEventHandler CalculationCompleted;
        public event CalculationQueueEventHandler CalculationFailed;
        public event CalculationQueueGeneralEventHandler CalculationQueueChanged;

        public delegate void CalculationQueueEventHandler(CalculationTask task);
        public delegate void CalculationQueueGeneralEventHandler();

        public CalculationQueue()
        {
            // Runs once after each worker run, and on the UI thread when the worker was started
            // there. StartCranking is called even when the result is not a task, and that call
            // drives the next task.
            _worker.RunWorkerCompleted += (s, args) =>
            {
                if (args.Result is CalculationTask task)
                {
                    if (task.ErrorMessage != null)
                    {
                        CalculationFailed(task);
                    }
                    else
                    {
                        CalculationCompleted(task);
                    }
                    CalculationQueueChanged();
                }
                StartCranking();
            };
        }

        public void EnqueueList(IEnumerable<Location> myLocations, DataSettings settings)
        {
            foreach (Location location in myLocations)
            {
                // Each location counts as not calculated until its own task succeeds.
                location.Data.IsCalculated = false;
                var task = new CalculationTask(location, settings);
                _queue.Enqueue(task);
            }
        }

        public void EmptyQueue()
        {
            foreach (var task in _queue)
            {
                // Canceled tasks stay in the queue but no longer count as pending, so
                // StartCranking stops. A task that is already running is still set to Done by the
                // worker's finally block.
                if (task != null && task.State != CalculationTaskState.Done)
                {
                    task.State = CalculationTaskState.Canceled;
                }
            }
            CalculationQueueChanged();
        }

        public bool IsCalculating()
        {
            return _queue.Any(myTask => myTask != null && (myTask.State == CalculationTaskState.Calculating || myTask.State == CalculationTaskState.New));
        }

        /// <summary>
        /// Fetches the next task in line.
        /// </summary>
        /// <returns>Calculation task for the calculation.</returns>
        public CalculationTask FetchNextTask()
        {
            // First throws when no New task exists, so callers must check HasPendingTasks
            // beforehand, as StartCranking does.
            return _queue.First(myTask => myTask != null && myTask.State == CalculationTaskState.New);
        }

        /// <summary>
        /// Has Pending tasks?
        /// </summary>
        /// <returns>True if has pending tasks.</returns>
        private bool HasPendingTasks()
        {
            return _queue.Any(myTask => myTask != null && myTask.State == CalculationTaskState.New);
        }

        /// <summary>
        /// Processes all queued up tasks
        /// </summary>
        public void StartCranking()
        {
            if (!HasPendingTasks()) { return; }

            var currentTask = FetchNextTask();
            // Inputs are read from the application state here, before the worker starts, and the
            // lambda below uses these captured values.
            App app = (App)Application.Current;
            Location myLocation = app.State.FindLocation(currentTask.LocationID);
            var localOutputformatsParameters = app.State.CustomFormatsParameters;
            var aeronetStations = app.State.AeronetStations;
            // The flag counts the selected locations, not the tasks in the queue.
            bool multipleLocationsInQueue = app.State.SelectedLocations.Count > 1;

            _worker.DoWork += (s, args) =>
            {
                // The state is checked again on the worker because the task may have been canceled
                // after it was picked.
                if (currentTask.State == CalculationTaskState.New)
                {
                    currentTask.State = CalculationTaskState.Calculating;
                    try
                    {
                        Dlllayer.Calculate(myLocation, currentTask.Settings, multipleLocationsInQueue, localOutputformatsParameters, aeronetStations);
                        myLocation.Data.IsCalculated = true;
                    }
                    catch (Exception exc)
                    {
                        Logger.Exception(exc);
                        // A failure leaves an empty result on the location and the message on the
                        // task, which makes the completion handler raise CalculationFailed.
                        myLocation.CalculationResult = new DLLResult();
                        currentTask.ErrorMessage = exc.Message;
                    }
                    finally
                    {
                        currentTask.State = CalculationTaskState.Done;
                    }
                }

                args.Result = currentTask;
            };

            // When the worker is still busy nothing starts here; the completion handler's own
            // StartCranking call picks up the next New task.
            if (!_worker.IsBusy)
            {
                _worker.RunWorkerAsync();
            }
        }

        public void Abort()
        {
            EmptyQueue();
        }
    }
}
