/*
 * Writes monthly climate tables as semicolon-separated text files, and on first use opens two
 * SQLite connections wrapped in DbHelper objects. The static constructor sizes the shared line
 * arrays and builds both connections through a late-bound ConnectionFactory: one for
 * globaldefinitions.datadir and one for the stnuser2013.sqlite file in globaldefinitions.userdir.
 * StandardOutMon and AlrarioOutMon follow the same steps. Each takes a free VB file number, calls
 * SetBeginEndSign, and writes a header row and a unit row. It then writes rows 0 to 11 and row 12
 * from the monthly arrays in globaldefinitions, followed by a translated legend. Header and legend
 * names are built from ColumnPrefix and the suffix fields, so SetBeginEndSign runs before any of
 * them is read.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using mn7_output.My;
using DORLATRA.Shared;
using DORLATRA.Shared.DataLayer;
using ClimateModel;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace mn7_output
{
	[StandardModule]
	internal static partial class OutPut3
	{
		/// <summary>
		/// Held as object, so every call on it in the static constructor is resolved by name
		/// through NewLateBinding rather than checked at compile time.
		/// </summary>
		private static readonly object factory;

		/// <summary>
		/// Starts as the full path of stnuser2013.sqlite and is replaced by whatever
		/// GetGenericConnection writes back through its argument, if that argument is taken by
		/// reference.
		/// </summary>
		private static readonly object userDb;

		/// <summary>
		/// Wraps the connection returned by the factory's GetConnection.
		/// </summary>
		private static readonly DbHelper dbHelper;

		/// <summary>
		/// Wraps the connection the factory returns for the user database path held in userDb.
		/// </summary>
		private static readonly DbHelper userDbHelper;

		/// <summary>
		/// Header and legend names are ColumnPrefix + a two-letter code + one of the suffix fields
		/// below, e.g. ColumnPrefix + "Gh" + AltHorizontalSuffix for the first data column; the
		/// methods here only read these fields.
		/// </summary>
		private static string ColumnPrefix;

		private static string HorizontalSuffix;

		private static string AltHorizontalSuffix;

		private static string HorizonSuffix2;

		private static string HorizontalTag3;

		private static short hourIndex;

		/// <summary>
		/// HeadLine, UnitLine, LegLine and MonZeile are allocated in the static constructor with 3,
		/// 3, 42 and 13 entries.
		/// </summary>
		private static string[] HeadLine;

		private static string[] UnitLine;

		private static string[] LegLine;

		private static string[] MonZeile;

		private static bool SaveTemp;

		private static string msgtitle;

		/// <summary>
		/// Equals pi/12, i.e. 15 degrees in radians (3.14159265 / 12 ≈ 0.2617994).
		/// </summary>
		private const double FifteenDegreeRadians = 0.261799593;

		/// <summary>
		/// Backing store for a VB static local; cachedLabelsAInit is the StaticLocalInitFlag that
		/// guards its one-time initialization.
		/// </summary>
		[SpecialName]
		private static string[] cachedLabelsA;

		[SpecialName]
		private static StaticLocalInitFlag cachedLabelsAInit;

		/// <summary>
		/// Backing store for a second VB static local, guarded by cachedLabelsBInit in the same
		/// way.
		/// </summary>
		[SpecialName]
		private static string[] cachedLabelsB;

		[SpecialName]
		private static StaticLocalInitFlag cachedLabelsBInit;

		/// <summary>
		/// Runs once before the module is first used. The order matters: the factory must exist
		/// before either late-bound call, and userDb must hold the path before it is packed into
		/// connectionArgs.
		/// </summary>
		static OutPut3()
		{
			HeadLine = new string[3];
			UnitLine = new string[3];
			LegLine = new string[42];
			MonZeile = new string[13];
			factory = new ConnectionFactory(globaldefinitions.datadir);
			userDb = Path.Combine(globaldefinitions.userdir, "stnuser2013.sqlite");
			// GetConnection is invoked by name with no arguments and cast to SQLiteConnection; if
			// that call or cast throws here, the type initializer fails and the whole module
			// becomes unusable.
			dbHelper = new DbHelper((System.Data.SQLite.SQLiteConnection)NewLateBinding.LateGet(factory, null, "GetConnection", new object[0], null, null, null), true);
			object[] connectionArgs = new object[1] { userDb };
			// The late binder sets copyBack[0] to show whether the argument was bound to a
			// by-reference parameter.
			bool[] copyBack = new bool[1] { true };
			object genericConnection = NewLateBinding.LateGet(factory, null, "GetGenericConnection", connectionArgs, null, null, copyBack);
			if (copyBack[0])
			{
				// Stores the possibly updated path; GetObjectValue returns a copy when the value
				// is a boxed value type.
				userDb = RuntimeHelpers.GetObjectValue(connectionArgs[0]);
			}
			userDbHelper = new DbHelper((System.Data.SQLite.SQLiteConnection)genericConnection, true);
		}

		/// <summary>
		/// Writes one monthly table to monsavename. Layout depends on flneigdeg and shf: flneigdeg
		/// &lt;= 0 with shf gives Gh, Dh, horizontal Gh, horizontal Dh, Bn, Ta; flneigdeg &lt;= 0
		/// without shf gives Gh, Dh, Bn, Ta; any positive flneigdeg gives Gh, Dh, Gk, Dk, Bn, Ta,
		/// and shf then only selects whether beam values come from BmhMonth or BmMonth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void StandardOutMon(float flneigdeg, string sname, short stramonindex, short tempindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
		{
			// Integer arithmetic and the (short) casts of the FreeFile and DaysPM results throw
			// OverflowException if a value does not fit; only the month increment is exempted with
			// unchecked.
			checked
			{
				short month;
				// Given a value up front so the catch block can pass it to FileClose even when
				// FreeFile or FileOpen fails.
				short fileNumber = default(short);
				try
				{
					fileNumber = (short)FileSystem.FreeFile();
					// OpenMode.Output creates the file or truncates an existing one.
					FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
					// Must come before the header lines, which read ColumnPrefix and the suffix
					// fields; shhf, shhif and ghmaxf are only passed on here.
					SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
					// Zero or a negative flneigdeg selects the horizontal layouts; any positive
					// value adds the Gk and Dk columns.
					if (flneigdeg <= 0.0)
					{
						if (shf)
						{
							// The first header cell is monname[13], so monname needs at least 14
							// entries; this layout has six columns.
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", ColumnPrefix + "Bn" + HorizontalSuffix, ";", "Ta");
							// Unit row aligned with the header: five radiation columns in kWh/m2,
							// then Ta in C.
							FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
						}
						else
						{
							// Four-column layout: Gh, Dh, Bn and Ta.
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", ColumnPrefix + "Bn" + AltHorizontalSuffix, ";", "Ta");
							FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
						}
					}
					else
					{
						// Six columns regardless of shf.
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", ColumnPrefix + "Gk" + HorizontalSuffix, ";", ColumnPrefix + "Dk" + HorizontalTag3, ";", ColumnPrefix + "Bn" + HorizontalSuffix, ";", "Ta");
						FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
					}
					// Rows for indexes 0 through 11 come from the loop; index 12 is written after
					// it with the same layout.
					month = 0;
					do
					{
						if (flneigdeg <= 0.0)
						{
							if (shf)
							{
								// Each radiation value goes through MathHelpers.UniGX with the
								// month index, stramonindex and that month's day count from
								// DaysPM. Temperature goes through UniTX with tempindex only. With
								// shf, the horizontal columns come from ghhmonth and dhhmonth and
								// the beam column from BmhMonth.
								FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.dhhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
							}
							else
							{
								// Without shf, the beam column is read from BmMonth.
								FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
							}
						}
						else if (shf)
						{
							// Tilted layout with shf: Gk and Dk come from gkmonth and DkMonth, and
							// beam from BmhMonth.
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.gkmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DkMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
						}
						else
						{
							// Same as the branch above, except that beam is read from BmMonth.
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.gkmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DkMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
						}
						// month stays within 0 to 12 here, so the unchecked increment cannot wrap.
						month = (short)unchecked((int)(month + 1));
					}
					while (month <= 11);
					// The index 12 row repeats the loop's branching, so every row in the file has
					// the same column set; DaysPM is also called with 12.
					month = 12;
					if (flneigdeg <= 0.0)
					{
						if (shf)
						{
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.dhhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
						}
						else
						{
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
						}
					}
					else if (shf)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.gkmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DkMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					else
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.gkmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DkMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					// A blank line separates the table from the legend block.
					FileSystem.PrintLine(fileNumber);
					FileSystem.PrintLine(fileNumber, Sprache_output.translateX("Leg_Legende"));
					// All legend texts are translated up front, even though each layout prints
					// only some of them.
					string text = Sprache_output.translateX("chk_Lufttemp");
					string text2 = Sprache_output.translateX("Leg_H_Ghhor");
					string text3 = Sprache_output.translateX("Leg_H_Dhhor");
					string text4 = Sprache_output.translateX("Leg_H_Gh");
					string text5 = Sprache_output.translateX("Leg_H_Dh");
					string text6 = Sprache_output.translateX("Leg_H_Bnhor");
					string text7 = Sprache_output.translateX("Leg_H_Bn");
					string text8 = Sprache_output.translateX("Leg_H_Gkhor");
					string text9 = Sprache_output.translateX("Leg_H_Dkhor");
					string text10 = Sprache_output.translateX("Leg_H_Gk");
					string text11 = Sprache_output.translateX("Leg_H_Dk");
					// Gh and Dh legend entries appear in every layout; the entries after them
					// follow the same branching as the header.
					FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", ";", text4);
					FileSystem.PrintLine(fileNumber, ColumnPrefix + "Dh" + HorizonSuffix2 + ":", ";", text5);
					if (flneigdeg <= 0.0)
					{
						if (shf)
						{
							FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", text2);
							FileSystem.PrintLine(fileNumber, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", text3);
							FileSystem.PrintLine(fileNumber, ColumnPrefix + "Bn" + HorizontalSuffix + ":", ";", text6);
						}
						else
						{
							// Horizontal layout without shf has only the Bn entry beyond Gh and
							// Dh, using the Leg_H_Bn text.
							FileSystem.PrintLine(fileNumber, ColumnPrefix + "Bn" + AltHorizontalSuffix + ":", ";", text7);
						}
					}
					else if (shf)
					{
						// Tilted layout with shf uses the Leg_H_Gkhor, Leg_H_Dkhor and Leg_H_Bnhor
						// texts.
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gk" + HorizontalSuffix + ":", ";", text8);
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Dk" + HorizontalSuffix + ":", ";", text9);
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Bn" + HorizontalSuffix + ":", ";", text6);
					}
					else
					{
						// Tilted layout without shf uses the Leg_H_Gk, Leg_H_Dk and Leg_H_Bn
						// texts.
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gk" + HorizontalSuffix + ":", ";", text10);
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Dk" + HorizontalSuffix + ":", ";", text11);
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Bn" + HorizontalSuffix + ":", ";", text7);
					}
					FileSystem.PrintLine(fileNumber, "Ta:", ";", text);
					// Closing inside the try means a failure while flushing or closing is also
					// handled by the catch below.
					FileSystem.FileClose(fileNumber);
				}
				catch (Exception ex)
				{
					// Records the error in the VB runtime's Err state.
					ProjectData.SetProjectError(ex);
					string message = ex.Message;
					// Releases the file number so that a failed write does not leave the file
					// open.
					FileSystem.FileClose(fileNumber);
					// Callers receive a plain Exception that carries only the message; the
					// original exception type and stack trace are not passed on.
					throw new Exception(message);
				}
			}
		}

		/// <summary>
		/// Writes the same kind of monthly table as StandardOutMon, with the layout chosen by shf
		/// alone. With shf there are six columns (Gh, Dh, horizontal Gh, horizontal Dh, Bn, Ta),
		/// read from ghi, DhMonth, ghhmonth, dhhmonth and BmhMonth. Without shf there are four (Gh,
		/// Dh, Bn, Ta), with beam read from BmMonth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public static void AlrarioOutMon(float flneigdeg, string sname, short stramonindex, short tempindex, bool shf, bool shhf, bool shhif, bool ghmaxf, string monsavename)
		{
			checked
			{
				short month;
				short fileNumber = default(short);
				try
				{
					// File handling is the same as in StandardOutMon: a free number, Output mode
					// truncates an existing file, and the catch closes it.
					fileNumber = (short)FileSystem.FreeFile();
					FileSystem.FileOpen(fileNumber, monsavename, OpenMode.Output);
					// Runs before the headers, which read ColumnPrefix and the suffix fields.
					SetBeginEndSign(stramonindex, shf, shhf, shhif, ghmaxf);
					if (shf)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", ColumnPrefix + "Gh" + HorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizontalTag3, ";", ColumnPrefix + "Bn" + HorizontalSuffix, ";", "Ta");
						FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
					}
					else
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[13], ";", ColumnPrefix + "Gh" + AltHorizontalSuffix, ";", ColumnPrefix + "Dh" + HorizonSuffix2, ";", ColumnPrefix + "Bn" + AltHorizontalSuffix, ";", "Ta");
						FileSystem.PrintLine(fileNumber, "", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[kWh/m2]", ";", "[C]");
					}
					// Unlike StandardOutMon, the unit row is followed by a blank line, a line
					// holding only "-", and another blank line before the month rows.
					FileSystem.PrintLine(fileNumber);
					FileSystem.PrintLine(fileNumber, "-");
					FileSystem.PrintLine(fileNumber);
					// Months 0 to 11 are written in the loop; index 12 is written after it.
					month = 0;
					do
					{
						if (shf)
						{
							// Values pass through UniGX and UniTX with the same arguments as in
							// StandardOutMon.
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.dhhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
						}
						else
						{
							FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
						}
						month = (short)unchecked((int)(month + 1));
					}
					while (month <= 11);
					month = 12;
					// The index 12 row uses the same shf branching as the loop rows.
					if (shf)
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.ghhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.dhhmonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					else
					{
						FileSystem.PrintLine(fileNumber, globaldefinitions.monname[month], ";", MathHelpers.UniGX(globaldefinitions.ghi[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.DhMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniGX(globaldefinitions.BmMonth[month], month, stramonindex, (short)mn_output_calc.DaysPM(month)), ";", MathHelpers.UniTX(globaldefinitions.tti[month], tempindex));
					}
					// A blank line separates the table from the legend.
					FileSystem.PrintLine(fileNumber);
					FileSystem.PrintLine(fileNumber, Sprache_output.translateX("Leg_Legende"));
					// Only the texts for the two horizontal layouts are looked up, because no Gk
					// or Dk columns are written here.
					string text = Sprache_output.translateX("chk_Lufttemp");
					string text2 = Sprache_output.translateX("Leg_H_Ghhor");
					string text3 = Sprache_output.translateX("Leg_H_Dhhor");
					string text4 = Sprache_output.translateX("Leg_H_Gh");
					string text5 = Sprache_output.translateX("Leg_H_Dh");
					string text6 = Sprache_output.translateX("Leg_H_Bnhor");
					string text7 = Sprache_output.translateX("Leg_H_Bn");
					FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + AltHorizontalSuffix + ":", ";", text4);
					FileSystem.PrintLine(fileNumber, ColumnPrefix + "Dh" + HorizonSuffix2 + ":", ";", text5);
					// Legend entries mirror the header that shf selected.
					if (shf)
					{
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Gh" + HorizontalSuffix + ":", ";", text2);
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Dh" + HorizontalTag3 + ":", ";", text3);
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Bn" + HorizontalSuffix + ":", ";", text6);
					}
					else
					{
						FileSystem.PrintLine(fileNumber, ColumnPrefix + "Bn" + AltHorizontalSuffix + ":", ";", text7);
					}
					// Ta closes the legend in both layouts.
					FileSystem.PrintLine(fileNumber, "Ta:", ";", text);
					FileSystem.FileClose(fileNumber);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					string message = ex.Message;
					FileSystem.FileClose(fileNumber);
					// As in StandardOutMon, only the message reaches the caller, wrapped in a new
					// Exception.
					throw new Exception(message);
				}
			}
		}
	}
}
