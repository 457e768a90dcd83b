/*
 * Numeric error codes for the calculation. Each code appears once under a descriptive name and
 * again under an alias with the same value, so both naming schemes compare equal and cast to the
 * same int.
 */
namespace DORLATRA.Shared
{
    public enum DllErrorCodes
    {
        /// <summary>
        /// Zero means success, and codes 1 to 13 cover failures in interpolating or generating
        /// single weather variables.
        /// </summary>
        NoError = 0,
        InterpolationNotPossible = 1,
        GenerationOfDailyValuesForGhNotPossible = 2,
        GenerationOfHourlyValuesForGhNotPossible = 3,
        GenerationOfMinuteValuesForGhNotPossible = 4,
        GenerationOfDhNotPossible = 5,
        GenerationOfTaNotPossible = 6,
        GenerationOfFfNotPossible = 7,
        GenerationOfRrNotPossible = 8,
        GenerationOfTdNotPossible = 9,
        GenerationOfGLongNotPossible = 10,
        GenerationOfSdNotPossible = 11,
        ClimateDataNotFound = 12,
        WrongGuid = 13,
        /// <summary>
        /// Codes from 101 upward cover station lookup, monthly variability, hourly import files and
        /// database access. 100 is kept for generic failures and 199 for a missing licence.
        /// </summary>
        UnknownWmo = 101,
        CalculationOfVariableMonthlyTaNotPossible = 102,
        CalculationOfVariableMonthlyGaNotPossible = 103,
        NoTmy3DatasetFound = 104,
        HourlyImportFileInvalid = 105,
        IncorrigibleTimezoneInHourlyImportFIle = 106,
        InterpolationGhNotPossible = 107,
        InterpolationGhSatNotPossible = 108,
        InterpolationTaNotPossible = 109,
        NoDbAccess = 110,
        NoLicenseFound = 199,

        // the names DllAccess (DLLException) uses for the same codes
        NoDataInterpolate = InterpolationNotPossible,
        /// <summary>
        /// Because each alias shares its value, Enum.ToString or a cast from an int yields only one
        /// name per number, and which name of the pair it yields is not guaranteed.
        /// </summary>
        NoGenerateRG = GenerationOfDailyValuesForGhNotPossible,
        NoGenerateRGHourly = GenerationOfHourlyValuesForGhNotPossible,
        NoGenerateRGMinut = GenerationOfMinuteValuesForGhNotPossible,
        NoGenerateDiffuseRad = GenerationOfDhNotPossible,
        NoGenerateTemp = GenerationOfTaNotPossible,
        NoGenerateWindSpeed = GenerationOfFfNotPossible,
        NoGeneratePrecip = GenerationOfRrNotPossible,
        NoGenerateHumidity = GenerationOfTdNotPossible,
        NoGenerateLongwave = GenerationOfGLongNotPossible,
        NoGenerateSunshine = GenerationOfSdNotPossible,
        NoInterpolationLocations = ClimateDataNotFound,
        WMOnumberUnknown = UnknownWmo,
        NoVarMonthTemp = CalculationOfVariableMonthlyTaNotPossible,
        NoVarMonthRad = CalculationOfVariableMonthlyGaNotPossible,
        TMY3NotFound = NoTmy3DatasetFound,
        NoValidImportTemporal = HourlyImportFileInvalid,
        WrongTZNoValidImportTemporal = IncorrigibleTimezoneInHourlyImportFIle,
        NoInterpolateGlob = InterpolationGhNotPossible,
        NsRgMNoInterpolateGlob = InterpolationGhSatNotPossible,
        NoInterpolateTemp = InterpolationTaNotPossible,
        CouldNotAccessDatabase = NoDbAccess,
        /// <summary>Any other failure of the calculation (no number of its own above).</summary>
        OtherCommonError = 100
    };
}
