/*
 * Holds one row of display values for a month or for the year. Setters store the raw value and
 * getters round it on each read: radiation values to whole numbers, and ta, td and FF to one
 * decimal. A null value stays null.
 */
using System;

namespace Meteonorm.Models
{
    public class InterestingParametersHolder
    {
        /// <summary>
        /// The backing fields keep the unrounded values, so rounding never builds up across
        /// repeated reads and writes.
        /// </summary>
        private float? _gh;
        private float? _ghhor;
        private float? _gk;
        private float? _gkhor;
        private float? _dh;
        private float? _dhh;
        private float? _bn;
        private float? _bnh;
        private float? _ta;
        private float? _td;
        private float? _ff;

        public float? gh
        {
            // Math.Round rounds midpoints to the even number by default, so 123.5 reads back as
            // 124, 122.5 as 122, and 123.6 as 124.
            get { return _gh.HasValue ? (float?)Math.Round(_gh.Value) : null; }
            set { _gh = value; }
        }

        public float? ghhor
        {
            get { return _ghhor.HasValue ? (float?)Math.Round(_ghhor.Value) : null; }
            set { _ghhor = value; }
        }

        public float? gk
        {
            get { return _gk.HasValue ? (float?)Math.Round(_gk.Value) : null; }
            set { _gk = value; }
        }

        public float? gkhor
        {
            get { return _gkhor.HasValue ? (float?)Math.Round(_gkhor.Value) : null; }
            set { _gkhor = value; }
        }

        public float? dh
        {
            get { return _dh.HasValue ? (float?)Math.Round(_dh.Value) : null; }
            set { _dh = value; }
        }

        public float? dhh
        {
            get { return _dhh.HasValue ? (float?)Math.Round(_dhh.Value) : null; }
            set { _dhh = value; }
        }

        public float? bn
        {
            get { return _bn.HasValue ? (float?)Math.Round(_bn.Value) : null; }
            set { _bn = value; }
        }

        public float? bnh
        {
            get { return _bnh.HasValue ? (float?)Math.Round(_bnh.Value) : null; }
            set { _bnh = value; }
        }

        public float? ta
        {
            // Rounds to one decimal, so 12.34 reads back as 12.3.
            get { return _ta.HasValue ? (float?)Math.Round(_ta.Value, 1) : null; }
            set { _ta = value; }
        }

        public float? td
        {
            get { return _td.HasValue ? (float?)Math.Round(_td.Value, 1) : null; }
            set { _td = value; }
        }

        public float? FF
        {
            get { return _ff.HasValue ? (float?)Math.Round(_ff.Value, 1) : null; }
            set { _ff = value; }
        }
    }
}
