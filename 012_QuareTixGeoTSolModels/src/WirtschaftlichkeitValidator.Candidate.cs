/*
 * Holds the Wirtschaftlichkeit object that this validator's checks read, and sets the page id that
 * this validator reports as 12.
 */
using System;
using FluentValidation;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    public partial class WirtschaftlichkeitValidator : ModelItemValidator<Wirtschaftlichkeit>, IModelCheckable
    {
        #region Parameter

        /// <summary>
        /// Only this class can read the value; callers assign it before calling any check.
        /// </summary>
        public Wirtschaftlichkeit Candidate { private get; set; }

        #endregion

        #region Properties

        protected override Int32 _pageId
        {
            get { return 12; }
        }

        #endregion
    }
}
