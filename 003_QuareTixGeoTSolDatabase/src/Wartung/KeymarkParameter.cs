/*
 * Internal parameters with explicit values 0 to 29, so the numbers stay fixed if members are
 * reordered; Unknown is 0 and therefore the default.
 */
namespace QuareTix.GeoTSol.Database.Wartung
{
   internal enum KeymarkParameter
   {
      Unknown = 0,
      Title = 1,
      HeatSource = 2,
      Application = 3,
      PowerSupply = 4,
      VES_Type = 5,
      VES_Refrigerant = 6,
      VES_RefrigerantMass = 7,
      EN14511_HeatingOutput = 8,
      EN14511_ElInput = 9,
      EN14511_COP = 10,
      EN14825_P_rated = 11,
      EN14825_T_biv = 12,
      EN14825_TOL = 13,
      /// <summary>
      /// From here on the EN14825 members come in P_TH and COP pairs, P_TH on even and COP on odd
      /// values, from 14 to 27.
      /// </summary>
      EN14825_P_TH_M15 = 14,
      EN14825_COP_M15 = 15,
      EN14825_P_TH_M7 = 16,
      EN14825_COP_M7 = 17,
      EN14825_P_TH_2 = 18,
      EN14825_COP_2 = 19,
      EN14825_P_TH_7 = 20,
      EN14825_COP_7 = 21,
      EN14825_P_TH_12 = 22,
      EN14825_COP_12 = 23,
      EN14825_P_TH_BIV = 24,
      EN14825_COP_BIV = 25,
      EN14825_P_TH_TOL = 26,
      EN14825_COP_TOL = 27,
      EN14825_WTOL = 28,
      EN14825_CDH = 29
   }
}
