/*
 * Collects the differences between a heat pump built from certified data and the matching database
 * heat pump, one entry per differing property. CheckProperty reads a named property by reflection
 * from two objects, compares it by its declared type, appends a KeymarkPropertyDifference with
 * both values as text, and returns the same list so calls can be chained. The one-argument
 * overload compares the two heat pumps given to the constructor. The overload that takes objects
 * compares nested parts such as limits or test points, with a prefix naming them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using QuareTix.Common;

namespace QuareTix.GeoTSol.Database.Wartung
{
	public class KeymarkPropertyDifference
	{
		public string PropertyName { get; set; }
		public string KeymarkValue { get; set; }
		public string DatabaseValue { get; set; }
	}

	/// <summary>
	/// Liste der Abweichungen der Parameter für die Wärmepumpe aus der CSV-Import-Datei von der in der Datenbank rein nach Name vorhandenen Wärmepumpe
	/// </summary>
	public class KeymarkPropertyDifferenceList : List<KeymarkPropertyDifference>
	{
		private readonly FbWaermepumpe _keymarkWp;
		private readonly FbWaermepumpe _datenbankWp;

		/// <summary>
		/// The Keymark side comes first here and in every CheckProperty overload; swapping them
		/// would swap the two value columns.
		/// </summary>
		public KeymarkPropertyDifferenceList(FbWaermepumpe keymarkWp, FbWaermepumpe datenbankWp)
		{
			_keymarkWp = keymarkWp;
			_datenbankWp = datenbankWp;
		}

		public KeymarkPropertyDifferenceList CheckProperty(string name, string messagePrefix = "")
		{
			return CheckProperty(name, _keymarkWp, _datenbankWp, messagePrefix: messagePrefix);
		}

		public KeymarkPropertyDifferenceList CheckProperty(string name, object keymarkObj, object databaseObj, string messagePrefix = "")
		{
			// The property is looked up on the Keymark object's runtime type and then read from
			// the database object, so both must be of a type that has it; for an unknown name
			// pInfo is null.
			var pInfo = keymarkObj.GetType().GetProperty(name);
			var vk = pInfo.GetValue(keymarkObj);
			var vd = pInfo.GetValue(databaseObj);

			if (pInfo.PropertyType == typeof(string))
			{
				var sk = (string)vk;
				var sd = (string)vd;
				// A null string on only one side counts as a
				// difference.
				if (string.Equals(sk, sd) == false)
				{
					AddDifference(messagePrefix, name, sk, sd);
				}
			}
			else if (pInfo.PropertyType == typeof(double))
			{
				var dk = (double)vk;
				var dd = (double)vd;
				// Doubles are not compared with ==; equality is decided by MathHelper with 5
				// significant places.
				if (MathHelper.AreSameWithSignificantPlaces(dk, dd, 5) == false)
				{
					// G17 writes each double with enough digits to round-trip, so the two values
					// stay distinguishable in the output.
					AddDifference(messagePrefix, name, $"{dk:G17}", $"{dd:G17}");
				}
			}
			else if (pInfo.PropertyType == typeof(bool))
			{
				var bk = (bool)vk;
				var bd = (bool)vd;
				if (bk != bd)
				{
					AddDifference(messagePrefix, name, bk.ToString(CultureInfo.InvariantCulture), bd.ToString(CultureInfo.InvariantCulture));
				}
			} 
			else if (pInfo.PropertyType == typeof(int))
			{
				var ik = (int)vk;
				var id = (int)vd;
				if (ik != id)
				{
					AddDifference(messagePrefix, name, ik.ToString(), id.ToString());
				}
			} 
			else if (pInfo.PropertyType == typeof(FbStromversorgung))
			{
				var sk = (FbStromversorgung)vk;
				var sd = (FbStromversorgung)vd;
				if (sk != sd)
				{
					AddDifference(messagePrefix, name, sk.Text(), sd.Text());
				}
			} 
			else if (pInfo.PropertyType == typeof(FbKlimaKategorie))
			{
				var kk = (FbKlimaKategorie)vk;
				var kd = (FbKlimaKategorie)vd;
				if (kk != kd)
				{
					AddDifference(messagePrefix, name, kk.Text(), kd.Text());
				}
			} 
			else if (pInfo.PropertyType == typeof(FbPruefpunktTyp))
			{
				var tk = (FbPruefpunktTyp)vk;
				var td = (FbPruefpunktTyp)vd;
				if (tk != td)
				{
					AddDifference(messagePrefix, name, tk.Text(), td.Text());
				}
			} 
			else if (pInfo.PropertyType == typeof(FbTemperaturKategorie))
			{
				var tk = (FbTemperaturKategorie)vk;
				var td = (FbTemperaturKategorie)vd;
				if (tk != td)
				{
					AddDifference(messagePrefix, name, tk.Text(), td.Text());
				}
			} 
			else if (pInfo.PropertyType == typeof(FbDatasource))
			{
				var tk = (FbDatasource)vk;
				var td = (FbDatasource)vd;
				if (tk != td)
				{
					AddDifference(messagePrefix, name, tk.Text(), td.Text());
				}
			} 
			else
			{
				// Any property type without a branch here throws, so checking a property of a new
				// type needs a new branch.
				throw new NotImplementedException($"Property type for {messagePrefix + name} not implemented: {pInfo.PropertyType}");
			}

			return this;
		}

		private void AddDifference(string messagePrefix, string name, string keymarkValue, string databaseValue)
		{
			// Example: prefix "Prüfpunkt[2].Min" and name "P_Antrieb" give
			// "Prüfpunkt[2].Min.P_Antrieb"; a blank prefix leaves only the name.
			string key = string.IsNullOrWhiteSpace(messagePrefix) ? name : $"{messagePrefix}.{name}";
			Add(new KeymarkPropertyDifference { PropertyName = key, KeymarkValue = keymarkValue, DatabaseValue = databaseValue });
		}
	}
}
