/*
 * Builds its own frame and moves values between the frame and an FbWaermepumpe product.
 * ViewOpening creates one row per test point, and ShowProduct and ReadProduct then use the same
 * enumeration order as row indexes. The product keeps power in W and the page shows kW. The
 * generation step, which runs only in debug mode, derives the other points from the nominal point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QuareTix.GeoTSol.Database;
using FbCompany = QuareTix.GeoTSol.Database.FbCompany;
using FbProduct = QuareTix.GeoTSol.Database.FbProduct;
using FbProductGroup = QuareTix.GeoTSol.Database.FbProductGroup;
using UserControl = System.Windows.Forms.UserControl;

namespace QuareTix.GeoTSol
{
	public class PruefpunkteWaermepumpeFramePresenter : ProductFramePresenter
	{
		private readonly IPruefpunkteWaermepumpeFrame _view;

		private FbWaermepumpe Waermepumpe
		{
			// The cast throws if the product is not an FbWaermepumpe.
			get { return (FbWaermepumpe)_product; }
		}

		public PruefpunkteWaermepumpeFramePresenter(FbProduct product, FbProductGroup group, IList<FbCompany> companies, bool isMaintenanceMode)
			: base(product, group, companies, isMaintenanceMode)
		{
			_view = new PruefpunkteWaermepumpeFrame();
			// The frame gets this presenter back so its handlers can call it.
			_view.SetPresenter(this);
		}

		public override UserControl Page
		{
			get { return (UserControl)_view; }
		}

		public override bool Validate()
		{
			var valid = true;
			foreach (var p in Waermepumpe.Pruefpunkte)
			{
				// Converts W to kW before the check; for example 12000 W becomes 12, which is
				// valid.
				var Q = p.Heizleistung / 1000;
				var Pel = p.Antriebsleistung / 1000;
				valid &= IsValueValid(Q);
				valid &= IsValueValid(Pel);
			}
			return valid;
		}

		public override void ViewOpening()
		{
			//aufräumen
			_view.ClearPruefpunkte();

			foreach (var p in Waermepumpe.Pruefpunkte)
			{
				_view.AddPruefpunkt(Waermepumpe.GetPruefpunktName(p));
			}
		}

		public override void ShowProduct()
		{
			// Rows are editable only for user-defined products or in maintenance mode.
			_view.Editable = _product.UserDefined || _databaseMaintenanceMode;

			_view.BAFAListe = Waermepumpe.FromBafaListe;
            _view.Inverter = Waermepumpe.HatInverter;
		    _view.HeizstabLeistung = Waermepumpe.HeizstabElLeistung.ToString("f0", CultureInfo.CurrentCulture);
            

		    var i = 0;
			foreach (var p in Waermepumpe.Pruefpunkte)
			{
				var Q = p.Heizleistung / 1000;
				var Pel = p.Antriebsleistung / 1000;
				// COP is shown as 0 below 0.01 kW Pel. For example, Q 10 and Pel 2.5 give 4.00.
				var COP = Pel >= 0.01 ? Q / Pel : 0;
				_view.ShowPruefpunkt(i, Q.ToString("f2", CultureInfo.CurrentCulture), UnitsHelper.HeatingLoad, IsValueValid(Q), Pel.ToString("f2", CultureInfo.CurrentCulture), UnitsHelper.Power, IsValueValid(Pel), COP.ToString("f2", CultureInfo.CurrentCulture), p.Nennleistungspunkt);
				i++;
			}
		}

		public override void ReadProduct()
		{
			Waermepumpe.FromBafaListe = _view.BAFAListe;
            Waermepumpe.HatInverter = _view.Inverter;
            Waermepumpe.HeizstabElLeistung = ParseDoubleSafe(_view.HeizstabLeistung, Waermepumpe.HeizstabElLeistung);

		    var i = 0;
			foreach (var p in Waermepumpe.Pruefpunkte)
			{
				string Qtext, Qunit, COPtext;
				_view.ReadPruefpunkt(i, out Qtext, out Qunit, out COPtext);

				// Falls back to the current value in kW, so unparsable text leaves Q unchanged.
				// For example, 12.5 kW is stored as 12500 W.
				var Q = ParseDoubleSafe(Qtext, p.Heizleistung / 1000) * 1000;
				p.Heizleistung = Q;

				var COP = ParseDoubleSafe(COPtext, 0);
                // Pel is derived from the new Q; for example 12500 W at COP 5 gives 2500 W. A COP
                // of 0 leaves Pel as it was.
                if (COP != 0)
                    p.Antriebsleistung = p.Heizleistung / COP;

				i++;   
			}
		}

		private static bool IsValueValid(double d)
		{
			// Both bounds are exclusive, in kW.
			return (d > 0) && (d < 1000);
		}

		private static double ParseDoubleSafe(string text, double def)
		{
			if (string.IsNullOrEmpty(text))
				return def;
			double d;
			if (!double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
				return def;
			return d;
		}

		private double GuetegradFromCopAndTemp(double Tq, double Ts, double cop)
		{
			var carnot = CarnotFromTemp(Tq, Ts);

			return cop / carnot;
		}

		private double CarnotFromTemp(double Tq, double Ts)
		{
			// Carnot COP from Celsius temperatures; for example Tq 0 and Ts 35 give 308.15 / 35,
			// about 8.80.
			return (Ts + 273.15) / (Ts - Tq);
		}

		public void PruefpunkteGenerierenRequest()
		{
		    // Outside debug mode nothing is changed.
		    if (!DebugMode.IsActive)
		    {
				return;
		    }

			var refPoint = Waermepumpe.GetNennleistungsPruefpunkt();

			var refGuetegrad = GuetegradFromCopAndTemp(refPoint.T_InQuelle, refPoint.T_OutSenke, refPoint.COP);
			for (var i = 0; i < Waermepumpe.Pruefpunkte.Count; i++)
			{
				var p = Waermepumpe.Pruefpunkte[i];
				if(p.Nennleistungspunkt) continue;
				if(!_view.PruefpunktGenerieren(i)) continue;

				var carnot = CarnotFromTemp(p.T_InQuelle, p.T_OutSenke);

				p.Antriebsleistung = refPoint.Antriebsleistung;
				// Each generated point takes the reference Pel and scales it by the point's Carnot
				// COP and the reference efficiency. For example, 2000 W × 6 × 0.5 gives 6000 W.
				p.Heizleistung = p.Antriebsleistung * (carnot * refGuetegrad);
			}
		}
	}
}
