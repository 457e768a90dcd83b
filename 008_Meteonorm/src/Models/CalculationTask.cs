/*
 * Describes one queued calculation: the location ID and settings, fixed at construction, plus a
 * State that starts at New and an ErrorMessage that the queue sets on failure.
 */
namespace Meteonorm.Models
{
    public class CalculationTask
    {
        public string LocationID { get; private set; }
        public DataSettings Settings { get; private set; }
        public CalculationTaskState State { get; set; }
        public string ErrorMessage { get; set; }

        public CalculationTask(Location currentLocation, DataSettings currentSettings)
        {
            LocationID = currentLocation.uniqueID;
            Settings = currentSettings;
            State = CalculationTaskState.New;
        }
    }
}
