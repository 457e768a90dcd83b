/*
 * Batch-import location whose constructor sets the batch-mode type, the user-defined database type
 * and a fresh GUID id.
 */
using System;

namespace Meteonorm.Models
{
    public class LocationBatchMode : Location
    {
        public LocationBatchMode()
        {
            type = DllAccess.LocationTypes.BATCHMODE;
            id = Guid.NewGuid().ToString();
            dbtype = LocationDBTypes.userdefined;
        }
    }
}
