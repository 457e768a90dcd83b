/*
 * Sends one tracking record to the statistics SQL Server database, but only when the user's
 * tracking option is on. The data is built and inserted on a background task that the caller
 * neither waits for nor observes. Inside the task, the steps run in order: CreateTrackingData,
 * then the INSERT text, then parameter binding, then execution. Any exception is caught and
 * discarded, so tracking failures never reach the caller.
 */
using System.Threading.Tasks;

namespace QuareTix.GeoTSol.Statistics
{
    public static class StatisticsTracker
    {
        private const string StatisticsConnectionString = "<statistics-connection-string>";

        public static void TrackData(AbstractTrackingData trackingData)
        {
            //Track only, if user wish so
            if (!Preferences.Options.TrackingIstAktiviert)
                return;

            try
            {
                // Track data... using a worker task, fire and forget... 
                Task t = new Task(() =>
                {
                    // Because the values are built inside the task, the model is read on a worker
                    // thread after TrackData has returned.
                    trackingData.CreateTrackingData();

                    using (System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(StatisticsConnectionString))
                    {
                        try
                        {
                            sqlCon.Open();

                            System.Data.SqlClient.SqlCommand sqlCommandInsert = new System.Data.SqlClient.SqlCommand(trackingData.GetSqlCommandInsertInto(), sqlCon);
                            trackingData.GetTrackingData(sqlCommandInsert);

                            sqlCommandInsert.ExecuteNonQuery();

                            sqlCon.Close();
                        }
                        catch
                        {

                        }
                    }
                });

                // Start queues the task on the default scheduler. The task is not stored, so its
                // completion is never checked.
                t.Start();
            }
            catch
            {

            }
        }

    }
}
