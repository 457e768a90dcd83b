/*
 * Loads a heat-pump product into a limits editing frame, reads the user's edits back into the
 * product, and validates them. ShowProduct turns the stored flow rates into display numbers by
 * multiplying them with a factor chosen by product class. ReadProduct divides by the same factor,
 * so a value that is shown and then read back unchanged comes back equal. The operating-limit
 * points are a list of source/sink temperature pairs: ShowProduct shows them in six fixed rows,
 * and ReadProduct rebuilds the list from those rows. SetDefaultEinsatzgrenzen and
 * VolumenstroemeGenerierenRequest fill in preset values for the user.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;


namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Presenter for one heat-pump product; it shares _product, _databaseMaintenanceMode and the
    /// Page contract with its base class.
    /// </summary>
    public class EinsatzgrenzenWaermepumpeFramePresenter : ProductFramePresenter
    {
        private readonly IEinsatzgrenzenWaermepumpeFrame _einsatzgrenzenWaermepumpeFrame;
        /// <summary>
        /// Built once over the same product instance, so its checks see whatever ReadProduct last
        /// wrote.
        /// </summary>
        private readonly EinsatzgrenzenWaermepumpeFrameValidator _validator;

        /// <summary>
        /// Casts on every access; any product that is not an FbWaermepumpe throws
        /// InvalidCastException here and in the constructor.
        /// </summary>
        private FbWaermepumpe _waermepumpe => (FbWaermepumpe)_product;

        public EinsatzgrenzenWaermepumpeFramePresenter(
            FbProduct product, FbProductGroup group, System.Collections.Generic.IList<FbCompany> companies, bool isMaintenanceMode)
            : base(product, group, companies, isMaintenanceMode)
        {
            // The frame is created here and wired back to this presenter, so one frame always
            // belongs to exactly one presenter.
            this._einsatzgrenzenWaermepumpeFrame = new EinsatzgrenzenWaermepumpeFrame();
            this._einsatzgrenzenWaermepumpeFrame.SetPresenter(this);
            this._validator = new EinsatzgrenzenWaermepumpeFrameValidator((FbWaermepumpe)product);
        }

        public override UserControl Page => (UserControl)_einsatzgrenzenWaermepumpeFrame;

        public override void ViewOpening()
        {
            // The frame is editable only for user-defined products or in database maintenance
            // mode.
            _einsatzgrenzenWaermepumpeFrame.Editable = _product.UserDefined || _databaseMaintenanceMode;
        }

        public override void ShowProduct()
        {
            // All frame writes below sit between SuspendEvents and ResumeEvents; an unknown
            // product class throws before ResumeEvents is reached.
            _einsatzgrenzenWaermepumpeFrame.SuspendEvents();

            string vpUnit;
            double vpFactor;

            // The source flow unit depends on the class: Earth2Water and BrineWater use a factor
            // of 3,600,000 with the litre-per-hour label, and Air2Water uses 3,600 with the
            // cubic-metre-per-hour label.
            if (_waermepumpe.ProductClass == FbProductClass.Earth2Water || _waermepumpe.ProductClass == FbProductClass.BrineWater)
            {
                vpUnit = global::ProductTypesResources.L_Hour;
                vpFactor = 1000d * 3600d;
            }
            else if (_waermepumpe.ProductClass == FbProductClass.Air2Water)
            {
                vpUnit = global::ProductTypesResources.M3_Hour;
                vpFactor = 3600d;
            }
            else
            {
                throw new ArgumentOutOfRangeException($"EinsatzgrenzenWaermepumpeFramePresenter: Unknown {_waermepumpe}");
            }

            _einsatzgrenzenWaermepumpeFrame.VpNennQuelle = (_waermepumpe.VpQuelleNenn * vpFactor).ToString("#,0", CultureInfo.CurrentCulture);
            // Sink flows always use the litre-per-hour factor whatever the class; for example,
            // 0.0005 becomes 1,800.
            _einsatzgrenzenWaermepumpeFrame.VpMaxSenke = (_waermepumpe.VpSenkeMax * 3600d * 1000d).ToString("#,0", CultureInfo.CurrentCulture);
            _einsatzgrenzenWaermepumpeFrame.VpNennSenke = (_waermepumpe.VpSenkeNenn * 3600d * 1000d).ToString("#,0", CultureInfo.CurrentCulture);
            _einsatzgrenzenWaermepumpeFrame.VpMinSenke = (_waermepumpe.VpSenkeMin * 3600d * 1000d).ToString("#,0", CultureInfo.CurrentCulture);
            _einsatzgrenzenWaermepumpeFrame.VpNennQuelle_Unit = vpUnit;
            _einsatzgrenzenWaermepumpeFrame.VpMaxSenke_Unit = global::ProductTypesResources.L_Hour;
            _einsatzgrenzenWaermepumpeFrame.VpNennSenke_Unit = global::ProductTypesResources.L_Hour;
            _einsatzgrenzenWaermepumpeFrame.VpMinSenke_Unit = global::ProductTypesResources.L_Hour;
            // Validity flags come from the validator's checks of the stored values, not from the
            // text just placed in the frame.
            _einsatzgrenzenWaermepumpeFrame.VpNennQuelle_Valid = _validator.CheckVpNennQuelle();
            _einsatzgrenzenWaermepumpeFrame.VpMaxSenke_Valid = _validator.CheckVpMaxSenke();
            _einsatzgrenzenWaermepumpeFrame.VpNennSenke_Valid = _validator.CheckVpNennSenke();
            _einsatzgrenzenWaermepumpeFrame.VpMinSenke_Valid = _validator.CheckVpMinSenke();
            // One flag covers all the points together, and each point also gets its own range
            // flags in the loop below.
            _einsatzgrenzenWaermepumpeFrame.EinsatzTemperaturenValid = EinsatzgrenzenCheck.TemperaturenLinksHerumKonvexesPolygon(_waermepumpe.Einsatzgrenzen);
            _einsatzgrenzenWaermepumpeFrame.NrEinsatzgrenzen = _waermepumpe.Einsatzgrenzen.Count;

            // Frame rows are numbered from 1, not 0.
            int einsatzgrenzenIdx = 1;

            foreach (FbEinsatzgrenze einsatzgrenze in _waermepumpe.Einsatzgrenzen)
            {
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzQuelle(einsatzgrenzenIdx, einsatzgrenze.T_GrenzQuelle.ToString("#,0.0", CultureInfo.CurrentCulture));
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzSenke(einsatzgrenzenIdx, einsatzgrenze.T_GrenzSenke.ToString("#,0.0", CultureInfo.CurrentCulture));

                _einsatzgrenzenWaermepumpeFrame.SetTGrenzQuelle_Valid(einsatzgrenzenIdx, CheckTemeratureRange(einsatzgrenze.T_GrenzQuelle));
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzSenke_Valid(einsatzgrenzenIdx, CheckTemeratureRange(einsatzgrenze.T_GrenzSenke));

                einsatzgrenzenIdx++;
            }

            // Rows after the last point are blanked and marked valid, so a shorter list leaves no
            // stale rows behind.
            while (einsatzgrenzenIdx <= 6)
            {
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzQuelle(einsatzgrenzenIdx, string.Empty);
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzSenke(einsatzgrenzenIdx, string.Empty);
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzQuelle_Valid(einsatzgrenzenIdx, true);
                _einsatzgrenzenWaermepumpeFrame.SetTGrenzSenke_Valid(einsatzgrenzenIdx, true);

                einsatzgrenzenIdx++;
            }

            _einsatzgrenzenWaermepumpeFrame.ResumeEvents();
        }

        /// <summary>
        /// Inverse of ShowProduct: it parses the frame text and divides by the same class factor.
        /// </summary>
        public override void ReadProduct()
        {
            double vpFactor;

            if (_waermepumpe.ProductClass == FbProductClass.Earth2Water || _waermepumpe.ProductClass == FbProductClass.BrineWater)
            {
                vpFactor = 1000d * 3600d;
            }
            else if (_waermepumpe.ProductClass == FbProductClass.Air2Water)
            {
                vpFactor = 3600d;
            }
            else
            {
                throw new ArgumentOutOfRangeException($"EinsatzgrenzenWaermepumpeFramePresenter: Unknown {_waermepumpe.ToString()}");
            }

            // The fallback is the current value already in display units, so empty or unparsable
            // text leaves the stored value as it was once divided back.
            _waermepumpe.VpSenkeMax = ConvertToDouble(_einsatzgrenzenWaermepumpeFrame.VpMaxSenke, _waermepumpe.VpSenkeMax * 1000d * 3600d) / 1000d / 3600d;
            _waermepumpe.VpSenkeMin = ConvertToDouble(_einsatzgrenzenWaermepumpeFrame.VpMinSenke, _waermepumpe.VpSenkeMin * 1000d * 3600d) / 1000d / 3600d;
            _waermepumpe.VpQuelleNenn = ConvertToDouble(_einsatzgrenzenWaermepumpeFrame.VpNennQuelle, _waermepumpe.VpQuelleNenn * vpFactor) / vpFactor;
            _waermepumpe.VpSenkeNenn = ConvertToDouble(_einsatzgrenzenWaermepumpeFrame.VpNennSenke, _waermepumpe.VpSenkeNenn * 1000d * 3600d) / 1000d / 3600d;

            // The list is rebuilt from scratch, so rows beyond NrEinsatzgrenzen are dropped.
            _waermepumpe.Einsatzgrenzen.Clear();

            // Empty or unparsable temperatures become 0.0, not the previous value.
            for (int einsatzgrenzenIdx = 1; einsatzgrenzenIdx <= _einsatzgrenzenWaermepumpeFrame.NrEinsatzgrenzen; einsatzgrenzenIdx++)
            {
                FbEinsatzgrenze einsatzgrenze = new FbEinsatzgrenze
                {
                    Idx = einsatzgrenzenIdx,
                    T_GrenzQuelle = ConvertToDouble(_einsatzgrenzenWaermepumpeFrame.GetTGrenzQuelle(einsatzgrenzenIdx), 0.0d),
                    T_GrenzSenke = ConvertToDouble(_einsatzgrenzenWaermepumpeFrame.GetTGrenzSenke(einsatzgrenzenIdx), 0.0d)
                };

                // The name is built from the parsed doubles formatted with the current culture,
                // the same way as in AddEinsatzgrenz.
                einsatzgrenze.Name = $"Tq={einsatzgrenze.T_GrenzQuelle}, Ts={einsatzgrenze.T_GrenzSenke}";
                einsatzgrenze.WaermepumpeID = _waermepumpe.ID;

                _waermepumpe.Einsatzgrenzen.Add(einsatzgrenze);
            }
        }

        /// <summary>
        /// With &amp;=, every check below still runs after an earlier one fails, and the result is
        /// true only if all of them pass.
        /// </summary>
        public override bool Validate()
        {
            bool valid = true;

            valid &= _validator.Check();

            foreach (FbEinsatzgrenze einsatzgrenze in _waermepumpe.Einsatzgrenzen)
            {
                valid &= CheckTemeratureRange(einsatzgrenze.T_GrenzQuelle);
                valid &= CheckTemeratureRange(einsatzgrenze.T_GrenzSenke);
            }

            // Checks the whole set of points as a polygon, in addition to the per-point ranges
            // above.
            valid &= EinsatzgrenzenCheck.TemperaturenLinksHerumKonvexesPolygon(_waermepumpe.Einsatzgrenzen);

            return valid;
        }

        /// <summary>
        /// Open interval: -100 and +100 fail, while -99.9 and 99.9 pass.
        /// </summary>
        private bool CheckTemeratureRange(double value) => value > -100d && value < + 100d;

        /// <summary>
        /// Parses with NumberStyles.Number in the current culture, so group separators such as
        /// those written by "#,0" are accepted. Null, empty or unparsable text returns
        /// defaultValue.
        /// </summary>
        private double ConvertToDouble(string text, double defaultValue)
        {
            if (string.IsNullOrEmpty(text))
            {
                return defaultValue;
            }

            double value;
            return double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Replaces all points with a class-specific preset and then redraws the frame; any other
        /// class throws after the list is already cleared.
        /// </summary>
        public void SetDefaultEinsatzgrenzen()
        {
            _waermepumpe.Einsatzgrenzen.Clear();

            if (_waermepumpe.ProductClass == FbProductClass.Air2Water)
            {
                // Air2Water gets six points, which fills every frame row. Earth2Water gets five
                // and BrineWater gets four.
                AddEinsatzgrenz(0, -20d, 25d);
                AddEinsatzgrenz(1, +20d, 25d);
                AddEinsatzgrenz(2, 30d, 35d);
                AddEinsatzgrenz(3, 30d, 60d);
                AddEinsatzgrenz(4, 5d, 60d);
                AddEinsatzgrenz(5, -20d, 50d);
            }

            else if (_waermepumpe.ProductClass == FbProductClass.Earth2Water)
            {
                AddEinsatzgrenz(0, -5d, 25d);
                AddEinsatzgrenz(1, +20d, 25d);
                AddEinsatzgrenz(2, +20d, 60d);
                AddEinsatzgrenz(3, +5d, 60d);
                AddEinsatzgrenz(4, -5d, 55d);
            }

            else if (_waermepumpe.ProductClass == FbProductClass.BrineWater)
            {
                // These four pairs form a rectangle in the source/sink plane: source 3 to 20 and
                // sink 25 to 60.
                AddEinsatzgrenz(0, 3d, 25d);
                AddEinsatzgrenz(1, +20d, 25d);
                AddEinsatzgrenz(2, +20d, 60d);
                AddEinsatzgrenz(3, 3d, 60d);
            }

            else
            {
                throw new ArgumentException($"EinsatzgrenzenWaermepumpeFramePresenter.SetDefaultEinsatzgrenzen(): Unknown {_waermepumpe?.GetType()}");
            }

            // Needed because the preset changes only the product; the frame shows it only after
            // this call.
            ShowProduct();
        }

        /// <summary>
        /// Presets are numbered from 0 here, while ReadProduct numbers rows from 1.
        /// </summary>
        private void AddEinsatzgrenz(int idx, double t_grenzQuelle, double t_grenzSenke)
        {
            FbEinsatzgrenze einsatzgrenze = new FbEinsatzgrenze
            {
                Idx = idx,
                T_GrenzQuelle = t_grenzQuelle,
                T_GrenzSenke = t_grenzSenke
            };

            einsatzgrenze.Name = $"Tq={einsatzgrenze.T_GrenzQuelle}, Ts={einsatzgrenze.T_GrenzSenke}";
            einsatzgrenze.WaermepumpeID = _waermepumpe.ID;

            _waermepumpe.Einsatzgrenzen.Add(einsatzgrenze);
        }

        //
        // [GeoTSol-955] Wenn [Debug-Mode], dann kann der Anwender mit Doppelklick auf die Quelle-Volumestrom-Einheit
        // auf die Volumenströme/Spreizungen ausgehend von der Nennheizleistung (Cell-Wert) und der elektrischen Nennleistung (Unit-Wert)
        // setzen. Typischerweise für für neuanzulegende Typen (=> „Umgebungswärme“).
        // VpSenke = Ph / rho / cp / Δt,
        // Annahme: Δt_Sd = 5 K => VpSenkeMax = 1.2 * VpSenke, VpSenkeMin = 0,5 * VpSenke
        //
        public void VolumenstroemeGenerierenRequest()
        {
            // Does nothing unless debug mode is on.
            if (!DebugMode.IsActive)
                return;

            // The source side is sized from heating output minus electrical input. For example,
            // 10,000 and 2,500 give 7,500.
            double ph = _waermepumpe.Nennheizleistung - _waermepumpe.ElektrischeNennleistung;

            switch (_waermepumpe.ProductClass)
            {

            case FbProductClass.Air2Water:
                // With ph 7,500 this gives about 0.8245, shown as about 2,968 per hour.
                _waermepumpe.VpQuelleNenn = ph / 1005d / 1.293 / 7d;
                // A heating output of 10,000 gives about 0.000482, shown as about 1,735 l/h; the
                // sink formula is the same for all three classes.
                _waermepumpe.VpSenkeNenn = _waermepumpe.Nennheizleistung / 4180d / 993d / 5d;
                // Min and max are derived from the nominal value, here about 867 and 2,082 l/h.
                _waermepumpe.VpSenkeMin = _waermepumpe.VpSenkeNenn * 0.5d;
                _waermepumpe.VpSenkeMax = _waermepumpe.VpSenkeNenn * 1.2d;
                break;
            case FbProductClass.BrineWater:
                _waermepumpe.VpQuelleNenn = ph / 4180d / 993d / 4d;
                _waermepumpe.VpSenkeNenn = _waermepumpe.Nennheizleistung / 4180d / 993d / 5d;
                _waermepumpe.VpSenkeMin = _waermepumpe.VpSenkeNenn * 0.5d;
                _waermepumpe.VpSenkeMax = _waermepumpe.VpSenkeNenn * 1.2d;
                break;
            // Other classes fall through the switch unchanged, and the frame is not refreshed by
            // this method.
            case FbProductClass.Earth2Water:
                _waermepumpe.VpQuelleNenn = ph / 4180d / 993d / 3.65d;
                _waermepumpe.VpSenkeNenn = _waermepumpe.Nennheizleistung / 4180d / 993d / 5d;				
                _waermepumpe.VpSenkeMin = _waermepumpe.VpSenkeNenn * 0.5d;
                _waermepumpe.VpSenkeMax = _waermepumpe.VpSenkeNenn * 1.2d;
                break;

            }
        }
    }
}
