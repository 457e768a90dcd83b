/*
 * Defines the application's numeric error codes, tells which of them count as errors, and offers a
 * way to show an error box and end the process with a given code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol
{
    public static class ExceptionHelper
    {
        public const int ECODE_NO_ERROR = 0;
        public const int ECODE_UNKNOWN_ERROR = -1;
        public const int ECODE_CANT_CREATE_FAVORITES_FILE = -101;
        public const int ECODE_FOLDER_OF_INSTALLATION_NOT_FOUND = -102;
        public const int ECODE_CONFIGFILE_MISSING_OR_CORRUPT = -103;
        public const int ECODE_FOLDER_OF_METEOSYN_NOT_FOUND = -104;

        private static readonly int[] InternalExceptionCodes = 
        {
            ECODE_CANT_CREATE_FAVORITES_FILE,
            ECODE_FOLDER_OF_INSTALLATION_NOT_FOUND,
            ECODE_CONFIGFILE_MISSING_OR_CORRUPT,
            ECODE_FOLDER_OF_METEOSYN_NOT_FOUND
        };

        public static bool IsInternalError(int errorCode)
        {
            // A membership test: the four codes are distinct, so a match counts exactly once; 0,
            // -1 and any other value give false.
            return InternalExceptionCodes.Where(code => code == errorCode).Count() == 1;
        }

        public static bool IsError(int errorCode)
        {
            return IsInternalError(errorCode) || errorCode == ECODE_UNKNOWN_ERROR;
        }

        public static void ExitOnError(string message, int exitCode)
        {
            SimpleMessageBox.Show(message, Deklarationen.Properties.Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);

            // Runs once the message box is closed and ends the process, so the method does not
            // return to its caller.
            Environment.Exit(exitCode);
        }
    }
}
