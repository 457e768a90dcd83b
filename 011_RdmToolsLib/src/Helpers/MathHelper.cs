/*
 * Rounds to a step of 1/precision with banker's rounding, so precision 100 keeps two decimals.
 */
using System;

namespace RdmTools.Lib.Helpers
{
  public class MathHelper
  {
    public double Round(double val, int precision)
    {
      return Math.Round(val * precision, MidpointRounding.ToEven) / precision;
    }
  }
}
