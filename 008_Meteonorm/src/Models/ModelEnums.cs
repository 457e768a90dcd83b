using System.ComponentModel;

namespace Meteonorm.Models
{
    /// <summary>
    /// Result of the licence check and of the licensing service; the service's "errorcode" field
    /// is cast to it, 0 meaning OK. The last five are the program's own.
    /// </summary>
    public enum LicenseErrorCodes
    {
        Ok = 0,
        InvalidSerial = 1,
        InactiveSerial = 2,
        AlreadyInUseSerial = 3,
        LockedSerial = 4,
        LicenseExpired = 5,
        MissingSerial = 100,
        PreviousVersion = 101,
        OnlineCheckFailed = 102,
        ServerError = 103,
        UnknownError = 104,
    }

    /// <summary>
    /// Licence type, as Serial.GetLicenseType reads it from a serial (0 is no valid serial).
    /// </summary>
    public enum LicenseType
    {
        Full = 1,
        Demo = 2,
        Tutorial = 3,
        Horicatcher = 4,
    }

    /// <summary>
    /// Extra options of a licence, sent as numbers by the licensing service.
    /// </summary>
    public enum LicenseOptions
    {
        [Description("Internal use (no location limit)")]
        SelratorInternal = 1,
        [Description("SIA 2028 design reference years (part 1)")]
        Sia2028P1 = 2,
        [Description("SIA 2028 design reference years (all)")]
        Sia2028P3 = 3,
    }

    public enum CalculationTaskState
    {
        New,
        Calculating,
        Done,
        Canceled,
    }

    /// <summary>
    /// Columns of imported monthly data: year, global and diffuse radiation, air and dew point
    /// temperature, wind speed, precipitation and its days, extremes of the hourly and daily temperature.
    /// </summary>
    public enum ImportedDataHeaders
    {
        y,
        gh,
        dh,
        tt,
        td,
        ff,
        rr,
        rd,
        thmin,
        thmax,
        tddmin,
        tddmax,
    }

    /// <summary>
    /// Unit of monthly radiation; the number is the unit index of the custom format file.
    /// </summary>
    public enum UnitMonthlyValues
    {
        [Description("W/m2")]
        Wm2 = 0,
        [Description("MJ/m2")]
        MJm2 = 1,
        [Description("kWh/m2 day")]
        kWhm2daily = 3,
        [Description("kWh/m2")]
        kWhm2monthly = 4,
    }

    public enum UnitTemperature
    {
        [Description("°C")]
        celcius = 0,
        [Description("F")]
        farenheit = 2,
    }

    public enum UnitHourlyValues
    {
        [Description("W/m2")]
        Wm2 = 0,
    }

    public enum UnitWind
    {
        [Description("m/s")]
        ms = 0,
    }

    public enum UnitAirPressure
    {
        [Description("hPa")]
        hPa = 0,
    }

    /// <summary>
    /// Whether the custom format file is written with its header lines.
    /// </summary>
    public enum Headers
    {
        none = 0,
        withHeaders = 1,
    }

    /// <summary>
    /// Column separator of a custom format.
    /// </summary>
    public enum Hyphen
    {
        tab = 0,
        semicolon = 1,
        commata = 2,
        freeEntry = 3,
    }

    /// <summary>
    /// Kind of a location in the location database (column Stypdb of the stations).
    /// </summary>
    public enum LocationDBTypes
    {
        stationwithglobalradiation = 1,
        stationwithoutglobalradiation = 2,
        city = 3,
        dry = 4,
        userdefined = 5,
    }

    /// <summary>
    /// Source of a station's radiation data (column src of dorlatra0xt_gh).
    /// </summary>
    public enum LocationDataSource
    {
        none = 0,
        ground = 1,
        satellite = 2,
    }

    /// <summary>
    /// The data source of one weather station: its WMO number and the last year of its data.
    /// </summary>
    public class StationDataSource
    {
        public double Wmo { get; set; }
        public double Year { get; set; }
        public LocationDataSource DataSource { get; set; }
    }
}
