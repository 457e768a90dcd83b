/*
 * Location for a design reference year. It is marked as DRY type, reports its WMO identifier from
 * the wmo property, and returns the single BaseDataRange text for all four temperature and
 * radiation period ranges.
 */
namespace Meteonorm.Models
{
    public class LocationDesignReferenceYear : Location
    {
        public LocationDesignReferenceYear()
        {
            type = DllAccess.LocationTypes.DRY;
            dbtype = LocationDBTypes.dry;
        }

        public string wmo { get; set; }
        public string BaseDataRange { get; set; }
        public string DryFilename { get; set; }
        public int DRYtype { get; set; } = 0;

        public override string GetWmo()
        {
            return wmo;
        }

        public override string TemperaturePeriodOneDateRange => BaseDataRange;

        public override string TemperaturePeriodTwoDateRange => BaseDataRange;

        public override string GlobalRadiationPeriodOneDateRange => BaseDataRange;

        public override string GlobalRadiationPeriodTwoDateRange => BaseDataRange;
    }
}
