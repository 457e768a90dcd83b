/*
 * Prepares the shared settings in globaldefinitions for one results load, then starts the
 * calculation. It sets the tab index and default unit strings and runs check_orientation, then
 * chooses column indices and unit strings by Formattyp. Format 5 reads them instead from the
 * comma-separated user format file, together with the 45 ParamX values. Unless STyp is 6,
 * reset_params runs next, and then one of phppPreCalc_2, phppPreCalc or Calculate2 runs, chosen
 * again by Formattyp. The switch has to finish before that dispatch, since the calculation reads
 * the fields it writes.
 */
namespace mn_mid;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using mnd_70;
using System;

public sealed partial class Chain_algorithms
{

	/// <summary>
	/// Takes no arguments and returns nothing; all input and output goes through static fields of
	/// globaldefinitions. A failure in the calculation step comes back to the caller as a new plain
	/// Exception.
	/// </summary>
	public static void load_result_sub()
	{
		globaldefinitions.man_tab_index = 4;
		// Runs before the switch, so the cases that zero FlAziDeg and FlNeigDeg replace whatever
		// those two fields hold after this call. Cases that leave them alone keep those values.
		check_orientation();
		// Default unit strings for every format. Cases that never assign StraMonEinh, such as 14,
		// 17, 27, 90 and 95, keep "[kWh/m2]". Every case except 3 keeps "[°C]" for TempEinh.
		// Format 5 overwrites both from the file.
		globaldefinitions.StraMonEinh = "[kWh/m2]";
		globaldefinitions.TempEinh = "[°C]";

		// row counts the rows of the user format file and the ParamX slots (format 5 only).
		short row = default(short);
		// The switch reads a local copy of Formattyp. A value that matches no case changes no
		// index, unit or angle field, so those fields keep what they held before this call, apart
		// from the two unit defaults above.
		short Formattyp = globaldefinitions.Formattyp;
		switch (Formattyp)
		{
			case 1:
				{
					// Every fixed case sets the same group of five index fields. Only some of them
					// also zero the two angle fields. Cases 1, 2, 10, 11, 14, 17, 23, 24/36/97,
					// 25, 28, 31 and 98/102 leave the angles untouched.
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 2:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 3:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					// Format 3 is the only case that gives nonzero values to StrahlIndex,
					// TempIndex, WindIndex and DruckIndex, and the only one that changes TempEinh.
					globaldefinitions.StrahlIndex = 3;
					globaldefinitions.TempEinh = "[F]";
					globaldefinitions.TempIndex = 2;
					globaldefinitions.WindIndex = 2;
					globaldefinitions.DruckIndex = 1;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 4:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 5:
				{
					// The using block disposes the parser, and closes the file, when the block
					// ends, even if a read or a conversion throws.
					using (var textFieldParser = new TextFieldParser(globaldefinitions.userformatfile))
					{
						textFieldParser.TextFieldType = FieldType.Delimited;
						// The file itself is always split on commas. Trennz, read from the same
						// file further down, plays no part in parsing this file.
						textFieldParser.SetDelimiters(",");
						// With trimming off, spaces around a field stay in place. Unit strings
						// such as DruckEinh are stored exactly as written between the commas.
						textFieldParser.TrimWhiteSpace = false;

						row = (short)0;
						string[] fields;


						// Rows 1 to 45 fill ParamX[0] through ParamX[44], and the loop exits when
						// row reaches 45, so ParamX needs at least 45 slots.
						do
						{
							// ReadFields returns null once the file ends, so a user format file
							// with fewer than 45 rows makes fields[0] throw. A non-numeric first
							// field makes Conversions.ToInteger throw. Neither is caught here.
							// Only the first field of each of these rows is used.
							fields = textFieldParser.ReadFields();
							globaldefinitions.ParamX[row] = Conversions.ToInteger(fields[0]);
							// checked makes an overflow throw OverflowException instead of
							// wrapping. row stops at 45, far below the limit of short.
							checked { row += (short)1; }
						}
						while (row <= 44);
						// After the loop the parser stands on the 46th row. That row must hold at
						// least 13 fields, or indexing past the end throws
						// IndexOutOfRangeException. Here too, a missing row leaves fields null.
						fields = textFieldParser.ReadFields();
						// Fields 0 to 11 of this row come in pairs: an even position holds a
						// column index converted to short, and the next odd position holds its
						// unit string as read.
						globaldefinitions.TrennIndex = Conversions.ToShort(fields[0]);
						// Trennz is kept as raw text with no conversion. A delimiter typed with
						// spaces around it keeps those spaces, because trimming is off.
						globaldefinitions.Trennz = fields[1];
						// Each Conversions.ToShort throws on text it cannot convert to a number,
						// or on a value outside the range of short. The load then stops part-way,
						// with the earlier fields already assigned.
						globaldefinitions.DruckIndex = Conversions.ToShort(fields[2]);
						globaldefinitions.DruckEinh = fields[3];
						globaldefinitions.StrahlIndex = Conversions.ToShort(fields[4]);
						globaldefinitions.StrahlEinh = fields[5];
						globaldefinitions.StraMonIndex = Conversions.ToShort(fields[6]);
						globaldefinitions.StraMonEinh = fields[7];
						globaldefinitions.TempIndex = Conversions.ToShort(fields[8]);
						globaldefinitions.TempEinh = fields[9];
						globaldefinitions.WindIndex = Conversions.ToShort(fields[10]);
						globaldefinitions.WindEinh = fields[11];
						// chkKopfzeilen is the last field this row needs. Any fields after
						// position 12 are ignored.
						globaldefinitions.chkKopfzeilen = Conversions.ToShort(fields[12]);
					}
					// useranz counts the ParamX slots 0 to 44 that hold a value above zero. For
					// example, if only ParamX[0] = 3 and ParamX[7] = 12 are positive, useranz ends
					// at 2. Zero and negative entries are not counted, wherever they appear.
					globaldefinitions.useranz = 0;
					// row is reused as the slot index and must start again at 0, since the reading
					// loop left it at 45.
					row = 0;
					do
					{
						// Each slot is cast to int before the comparison, so the test works on the
						// integer value whatever the element type of ParamX is.
						if ((int)globaldefinitions.ParamX[row] > 0)
						{
							checked { globaldefinitions.useranz += 1; }
						}
						checked { row += (short)1; }
					}
					while (row <= 44);
					break;
				}

			case 6:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 7:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 8:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 9:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 10:
				{
					globaldefinitions.StraMonIndex = 1;
					globaldefinitions.StraMonEinh = "[MJ/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 11:
				{
					globaldefinitions.StraMonIndex = 1;
					globaldefinitions.StraMonEinh = "[MJ/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 12:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 13:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 14:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 15:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 16:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 17:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 18:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 19:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 20:
				{
					// Formats 20, 91 to 94, 100 and 101 change nothing in the switch. Every index
					// and angle field keeps its earlier value; only the two unit defaults set
					// above apply.
					break;
				}

			case 21:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 22:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 23:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 24:
			// Formats 24, 36 and 97 share one setup here. They are also the three formats sent to
			// the phppPreCalc routines below instead of Calculate2.
			case 36:
			case 97:
				{
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 25:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 26:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 27:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 28:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 29:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 30:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 31:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 32:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 33:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 34:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 35:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 37:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 38:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 90:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 91:
				{
					break;
				}

			case 92:
				{
					break;
				}

			case 93:
				{
					break;
				}

			case 94:
				{
					break;
				}

			case 95:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 96:
				{
					globaldefinitions.StraMonIndex = 0;
					globaldefinitions.StraMonEinh = "[W/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 98:
			case 102:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					break;
				}

			case 99:
				{
					globaldefinitions.StraMonIndex = 4;
					globaldefinitions.StraMonEinh = "[kWh/m2]";
					globaldefinitions.StrahlIndex = 0;
					globaldefinitions.TempIndex = 0;
					globaldefinitions.WindIndex = 0;
					globaldefinitions.DruckIndex = 0;
					globaldefinitions.FlAziDeg = 0f;
					globaldefinitions.FlNeigDeg = 0f;
					break;
				}

			case 100:
				{
					break;
				}

			case 101:
				{
					break;
				}
		}

		// Only the calculation step is inside the try. Exceptions from check_orientation, the
		// switch or the user format file reach the caller unchanged.
		try
		{
			// reset_params is skipped only when STyp is 6. For any other STyp it runs before each
			// calculation routine.
			if (globaldefinitions.STyp != 6)
			{
				reset_params();
			}
			// The same local is passed unchanged to whichever of the three routines runs.
			string param365 = "";
			// The single | evaluates all three comparisons. This gives the same result as || here,
			// because none of them has a side effect.
			if (globaldefinitions.Formattyp == 24 | globaldefinitions.Formattyp == 36 | globaldefinitions.Formattyp == 97)
			{
				// Within the PHPP group, only 97 uses phppPreCalc_2; 24 and 36 use phppPreCalc.
				if (globaldefinitions.Formattyp == 97)
				{
					OutPut.phppPreCalc_2(param365);
				}
				else
				{
					OutPut.phppPreCalc(param365);
				}

			}
			else
			{
				// Every other Formattyp reaches Calculate2, including format 5, the formats that
				// skip the switch setup, and values that match no case.
				Calculate2(param365);
			}
		}
		catch (Exception ex)
		{
			// SetProjectError records the exception for the Visual Basic runtime error state
			// before the new exception is thrown.
			ProjectData.SetProjectError(ex);
			Exception ee = ex;
			// The new Exception carries only the message text. The original type, stack trace and
			// any inner exception are not attached, so a caller can catch only Exception here.
			throw new Exception(ee.Message);
		}
	}
}
