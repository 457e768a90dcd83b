using System;

namespace QuareTix.GeoTSol.Simulation
{
    /// <summary>
    /// A new instance starts with ECODE_NO_ERROR, so it counts as valid until Code is set.
    /// </summary>
    public class TSolReturnState
    {
        /// <summary>
        /// Message of error message
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Error code
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// invlid Object with Code != TSolErrorCodes.ECODE_NO_ERROR
        /// </summary>
        public bool IsValid { get { return Code == TSolErrorCodes.ECODE_NO_ERROR; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public TSolReturnState()
        {
            Code = TSolErrorCodes.ECODE_NO_ERROR;
        }
    }
}
