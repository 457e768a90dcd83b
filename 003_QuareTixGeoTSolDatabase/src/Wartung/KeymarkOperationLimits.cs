using QuareTix.Common;
using QuareTix.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Database.Wartung
{
	/// <summary>
	/// Einsatzgrenzen der importierten Keymark-Wasserwärmepumpe
	/// </summary>
	public class KeymarkOperationLimits : List<FbEinsatzgrenze>
	{
		/// <summary>
		/// These static fields are public and writable, so any change applies to all instances.
		/// </summary>
		public static int MinQuellenTemperatur = -35;
		public static int MaxSenkenTemperatur = 100;

		private readonly FbProductClass _waermepumpenTyp;

		/// <summary>
		/// Erzeugt die Einsatzgrenzen mit Standardeinsatzgrenzen für den angegebenen Waermepumpentyp
		/// </summary>
		/// <param name="productClass"></param>
		public KeymarkOperationLimits(FbProductClass productClass)
		{
			_waermepumpenTyp = productClass;
			SetDefaultValues();
		}

		/// <summary>
		/// Standardwerte für den Wärmepumpentyp setzen
		/// </summary>
		private void SetDefaultValues()
		{
			// Clear first so that the defaults fully replace any earlier list.
			Clear();
			switch (_waermepumpenTyp)
			{
				// Each polygon in source/sink degrees, for example air from -20 to 35 and sink
				// from 24 up to 65.
				case FbProductClass.LuftWasserWaermepumpe:
					Add(-20, 24);
					Add( 20, 24);
					Add( 35, 65);
					Add(  5, 65);
					Add(-20, 50);
					break;
				case FbProductClass.SoleWasserWaermepumpe:
					Add( -5, 24);
					Add( 20, 24);
					Add( 20, 60);
					Add(  5, 60);
					Add( -5, 55);
					break;
				// Water-water has only four corners; other product classes keep an empty list.
				case FbProductClass.WasserWasserWaermepumpe:
					Add(  3, 60);
					Add(  3, 24);
					Add( 20, 24);
					Add( 20, 60);
					break;
			}
		}


		
		/// <summary>
		/// Einsatzgrenze am Ende der Liste anfügen
		/// </summary>
		/// <param name="e"></param>
		private new void Add(FbEinsatzgrenze e)
		{
			base.Add(e);
		}

		/// <summary>
		/// Einsatzgrenze an der passenden Stelle in der Liste einfügen in Abhängigkeit von der Form des resultierenden konvexen Polygons, egal in welcher Reihenfolge die Einsatzgrenzen zugegeben werden.<br></br>
		/// Die Liste der Einsatzgrenze muss in dieser Form halbwegs sortiert bleiben!
		/// </summary>
		/// <param name="einsatzgrenze"></param>
		public bool Insert(FbEinsatzgrenze einsatzgrenze)
		{
			var neuerPunkt = new Point2D(einsatzgrenze.T_InQuelleCelsius, einsatzgrenze.T_OutSenkeCelsius);
			// A corner that is already present is refused, so the polygon never holds duplicate
			// points.
			if (this.Any(e => new Point2D(e.T_InQuelleCelsius, e.T_OutSenkeCelsius).Equals(neuerPunkt)))
			{
				// Punkt bereits vorhanden, da ist nichts zu machen!
				return false;
			}

			// Copy of the current points, because Insert(i + 1, ...) changes the list while the
			// search is still running.
			var bestandsPunkte = this.Select(e => new Point2D(e.T_InQuelleCelsius, e.T_OutSenkeCelsius)).ToList();

			// Ziel: einzufügende Punkt ist anhhand des konvexen Polygons in einem dreifach-Durchlauf in der vorhandenen Liste tatsächlich ein Bestandspunkt!
			// Danach wird der neue Punkt 1 Position hinter dem Anfangspunkt des Dreifach-Durchlaufs in die Liste eingefügt!
			for (var i = 0; i < Count; i++)
			{
				var p1 = bestandsPunkte[i];									// "Anfangspunkt" des Dreier-Durchlaufs
				var p2 = bestandsPunkte[(i + 1) % Count];					// 2. Punkt des Dreier-Durchlaufs
				var prevP = bestandsPunkte[((i - 1 + Count) % Count)];
				var nextP = bestandsPunkte[((i + 2) % Count)];
				if (WinkelKonvexGegenUhrzeigersinn(prevP, p1, neuerPunkt) && 
					WinkelKonvexGegenUhrzeigersinn(p1, neuerPunkt, p2) &&
					WinkelKonvexGegenUhrzeigersinn(neuerPunkt, p2, nextP))
				{
					// Stops at the first edge that fits, so with several fitting edges the lowest
					// index wins.
					Insert(i + 1, einsatzgrenze);
					return true;
				}
			}

			// nicht gefunden - warum auch immer!
			return false;
		}

		/// <summary>
		/// Gibt <c>true</c> zurück, wenn im Bereich A->B->C ein gegen den Uhrzeigersinn konvexer Winkel besteht.
		/// </summary>
		/// <param name="A"></param>
		/// <param name="B"></param>
		/// <param name="C"></param>
		/// <returns></returns>
		private bool WinkelKonvexGegenUhrzeigersinn(Point2D A, Point2D B, Point2D C)
		{
			// Edge vectors A->B and B->C; their cross product gives the turning direction at B.
			Vector2D a = new Vector2D(B.X - A.X, B.Y - A.Y);
			Vector2D b = new Vector2D(C.X - B.X, C.Y - B.Y);

			double crossProduct = a.Cross(b);

			// Für konvexe Polygone im Uhrzeigersinn ist der Kreuzproduktwert positiv
			//
			//	Die Drehrichtung lässt sich anhand des Vorzeichens des Kreuzproduktwerts bestimmen. Ein positiver Kreuzproduktwert deutet auf eine Drehung im Uhrzeigersinn hin, während ein negativer Kreuzproduktwert eine Drehung gegen den Uhrzeigersinn anzeigt. Wenn der Kreuzproduktwert null ist, handelt es sich um einen geraden Eckpunkt, ohne eine Drehrichtung
			return crossProduct > 0;
		}

		private void Add(int T_Quelle, int T_Senke)
		{
			var einsatzgrenze = new FbEinsatzgrenze
			{
				T_InQuelleCelsius = T_Quelle,
				T_OutSenkeCelsius = T_Senke
			};
			Add(einsatzgrenze);
		}

		/// <summary>
		/// Maximaler Wert der Senkentemperatur im gesamten Einsatzgrenzen-Definitionsraum
		/// </summary>
		public int MaxTQuelle
		{
			// Despite its name this reads and sets the largest sink temperature, not a source
			// temperature.
			get => this.Max(x => x.T_OutSenkeCelsius);
			set
			{
				// All corners at the current maximum move together, so a flat top edge stays flat.
				var upperLimit = this.Max(x => x.T_OutSenkeCelsius);
				this.Where(p => p.T_OutSenkeCelsius == upperLimit)
					.ToList()
					.ForEach(p => p.T_OutSenkeCelsius = value);
			}
		}

		/// <summary>
		/// Minimaler Wert der Quellentemperatur im gesamten Einsatzgrenzen-Definitionsraum
		/// </summary>
		public int MinTQuelle
		{
			get => this.Min(x => x.T_InQuelleCelsius);
			set
			{
				// All corners at the current minimum move together, so a vertical left edge stays
				// vertical.
				var lowerLimit = this.Min(x => x.T_InQuelleCelsius);
				this.Where(p => p.T_InQuelleCelsius == lowerLimit)
					.ToList()
					.ForEach(p => p.T_InQuelleCelsius = value);
			}
		}
	}
}
