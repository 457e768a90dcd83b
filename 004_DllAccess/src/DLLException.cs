/*
 * Defines the exception raised for engine error codes; its Message maps each listed DllErrorCodes
 * value to fixed English text. The constructors set the code in a protected field, and subclasses
 * such as TMY3Exception set it themselves and add their own data.
 */
using System;
using DORLATRA.Shared;

namespace DllAccess
{
    [Serializable()]
    public class DLLException : System.Exception
    {
        /// <summary>
        /// Zero is the default value, so the parameterless constructor yields the "No error" text.
        /// </summary>
        protected DllErrorCodes ErrorCode = 0;
        /// <summary>
        /// Message ignores any text from the base exception and is rebuilt from ErrorCode on each
        /// read.
        /// </summary>
        public override string Message
        {
            get
            {
                string returnString = "";
                switch (ErrorCode)
                {
                    case 0:
                        returnString = "No error";
                        break;
                    case DllErrorCodes.NoDataInterpolate:
                        returnString = "Interpolation not possible";
                        break;
                    case DllErrorCodes.NoGenerateRG:
                        returnString = "Generation of daily values for global radiation not possible";
                        break;
                    case DllErrorCodes.NoGenerateRGHourly:
                        returnString = "Generation of hourly values for global radiation not possible";
                        break;
                    case DllErrorCodes.NoGenerateRGMinut:
                        returnString = "Generation of minute values for global radiation not possible";
                        break;
                    case DllErrorCodes.NoGenerateDiffuseRad:
                        returnString = "Generation of diffuse radiation not possible";
                        break;
                    case DllErrorCodes.NoGenerateTemp:
                        returnString = "Generation of temperature not possible";
                        break;
                    case DllErrorCodes.NoGenerateWindSpeed:
                        returnString = "Generation of windspeed not possible";
                        break;
                    case DllErrorCodes.NoGeneratePrecip:
                        returnString = "Generation of precipitation not possible";
                        break;
                    case DllErrorCodes.NoGenerateHumidity:
                        returnString = "Generation of humidity not possible";
                        break;
                    case DllErrorCodes.NoGenerateLongwave:
                        returnString = "Generation of longwave radiation not possible";
                        break;                              
                    case DllErrorCodes.NoGenerateSunshine:
                        returnString = "Generation of sunshine duration not possible";
                        break;
                    case DllErrorCodes.NoInterpolationLocations:
                        returnString = "Climate data not found";
                        break;
                    case DllErrorCodes.WMOnumberUnknown:
                        returnString = "WMO number unknown";
                        break;
                    case DllErrorCodes.NoVarMonthTemp:
                        returnString = "Calculation of variable monthly values for temperature not possible";
                        break;
                    case DllErrorCodes.NoVarMonthRad:
                        returnString = "Calculation of variable monthly values for global radiation not possible";
                        break;
                    case DllErrorCodes.OtherCommonError:
                        returnString = "No TMY3 dataset found.";
                        break;
                    case DllErrorCodes.NoValidImportTemporal:
                        returnString = "Hourly values import file is invalid";
                        break;
                    case DllErrorCodes.WrongTZNoValidImportTemporal:
                        returnString = "Incorrect and incorrigible timezone in the hourly values import file";
                        break;
                    case DllErrorCodes.NoInterpolateGlob:
                        returnString = "Interpolation of global radiation not possible";
                        break;
                    case DllErrorCodes.NsRgMNoInterpolateGlob:
                        returnString = "Interpolation based on satellite data not possible (for Gh)";
                        break;
                    case DllErrorCodes.NoInterpolateTemp:
                        returnString = "Interpolation of temperature not possible";
                        break;                    
                    case DllErrorCodes.CouldNotAccessDatabase:
                        returnString = "Not able to access Database";
                        break;
                    default:
                        // Unlisted codes land here. string.Format prints the enum member name when
                        // the value is defined and the plain number otherwise, so a cast from 99
                        // with no such member gives "Unknown error (Code 99) occured."
                        returnString = string.Format("Unknown error (Code {0}) occured.", ErrorCode);
                        break;
                }
                return returnString;
            }
        }

        public DLLException()
        {
        }
        /// <summary>
        /// Stores the typed code without checking that the Message switch lists it.
        /// </summary>
        public DLLException(DllErrorCodes errorCode)
        {
            this.ErrorCode = errorCode;        
        }
        /// <summary>
        /// Any int is cast without checking, so values outside the enum still build an exception
        /// and are reported through the default branch.
        /// </summary>
        public DLLException(int errorCode)
        {
            this.ErrorCode = (DllErrorCodes)errorCode;
        }
    }

    /// <summary>
    /// Carries the WMO value that was passed in and exposes an address built from it.
    /// </summary>
    public class TMY3Exception : DLLException
    {
        protected string WMO;
        public string Url
        {
            get
            {
                // The WMO string is inserted unchanged between the fixed prefix and suffix; a null
                // value becomes an empty segment.
                return string.Format("https://tmy3.example/tmy3/{0}ndry3.rdm", this.WMO);
            }
        }

        /// <summary>
        /// Uses the parameterless base constructor and then overwrites ErrorCode with TMY3NotFound.
        /// </summary>
        public TMY3Exception(string wmo) : base()
        {
            this.ErrorCode = DllErrorCodes.TMY3NotFound;
            this.WMO = wmo;
        }
    }
}
