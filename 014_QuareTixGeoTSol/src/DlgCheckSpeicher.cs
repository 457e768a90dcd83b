/*
 * Runs consistency checks and bulk corrections over storage-tank products from FbDataModule, each
 * started by a button on this form. Every handler first calls GetProducts, which builds the
 * product list from the class check boxes and the hidden-products box, resets the progress counter
 * and clears the output label. The handler then loops over _Products, calls ShowProgress for each
 * product and writes its findings through the Log overloads into that label. For each product,
 * _First makes the product's name appear only once, above its indented details. Correcting
 * handlers record each change in the product's Description via Modified and then save it with
 * UpdateProduct.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol;
public class DlgCheckSpeicher : Form
{
    #region Private Member

    /// <summary>
    /// Filled only by GetProducts; the handlers dereference it with ! because each of them calls
    /// GetProducts first.
    /// </summary>
    private List<FbSpeicher>? _Products;
    /// <summary>
    /// Set true at the start of each product and cleared by the first message about it, so the
    /// product's name is logged once at level 1 before its level-2 details.
    /// </summary>
    private bool _First;

    /// <summary>
    /// _Index is the 1-based number of the next product to show; ShowProgress prints it against
    /// _Max and then advances it, and GetProducts resets both.
    /// </summary>
    private int _Index;
    private int _Max;

    private IContainer? components = null;
    private Button BTBeenden;
    private Button BTCheckCnt;
    private Panel PNMessage;
    private Button BTCopy;
    private Label LBProgress;
    private Label LBCounter;
    private CheckBox CBAlle;
    private TableLayoutPanel TLPCommands;
    private Button BTSetVorgaben;
    private Label LBAnzahl;
    private CheckBox RBSolar;
    private CheckBox RBEinschichtig;
    private CheckBox RBZweischichtig;
    private CheckBox RBMehrschichtig;
    private CheckBox RBWWEinschichtig;
    private CheckBox RBWWZweischichtig;
    /// <summary>
    /// Output label inside the scrolling panel; because the field is named MessageBox, that name
    /// inside this class means this label, not the Windows Forms dialog class.
    /// </summary>
    private Label MessageBox;
    private Label LBNachheizung;
    private Button BTCheckNachheizer;
    private Button BTShiftUpperHeat;
    private Label LBAuslauf;
    private Button BTTestAuslauf;
    private Button BTKorrAuslauf;

    #endregion Private Member

    #region Initialisierung

    public DlgCheckSpeicher()
    {
        InitializeComponent();
    }

    //***************************************************************************************************************
    /// <summary> Initialisiert die Form beim Programmstart. </summary>
    private void InitForm(object _, EventArgs a)
    {
        // Runs on Load, so every product class and hidden products are selected by default until
        // the user unticks them.
        RBEinschichtig.Checked = true;
        RBZweischichtig.Checked = true;
        RBMehrschichtig.Checked = true;
        RBWWEinschichtig.Checked = true;
        RBWWZweischichtig.Checked = true;
        RBSolar.Checked = true;
        CBAlle.Checked = true;
    }

    #endregion Initialisierung

    #region Prüfung

    //***************************************************************************************************************
    /// <summary> Beendet das Programm. </summary>
    private void OnBeendenClick(object _, EventArgs a)
    {
        Close();
    }

    private void GetProducts()
    {
        // The ticked class boxes form the filter; if none is ticked, the list stays empty and
        // every handler loops over nothing.
        var Classes = new List<FbProductClass>();
        if (RBEinschichtig.Checked) Classes.Add(FbProductClass.PuffereinschichtSandwich);
        if (RBZweischichtig.Checked) Classes.Add(FbProductClass.PuffermehrschichtSandwich);
        if (RBMehrschichtig.Checked) Classes.Add(FbProductClass.PuffermehrschichtSchicht);
        if (RBWWEinschichtig.Checked) Classes.Add(FbProductClass.WWeinschichtSandwich);
        if (RBWWZweischichtig.Checked) Classes.Add(FbProductClass.WWmehrschichtSandwich);
        if (RBSolar.Checked) Classes.Add(FbProductClass.Solaranlage);

        // Every product of the water group is fetched and cast to FbSpeicher; the cast throws
        // during enumeration if any returned item is not one.
        var Products = FbDataModule.GetProducts(FbProductGroup.Water,
          null).Cast<FbSpeicher>();

        // Count() enumerates the query once just to size the list, and the foreach enumerates it
        // again.
        _Products = new List<FbSpeicher>(Products.Count());
        // A product is kept when its class is selected and it is either visible or CBAlle lets
        // hidden products through as well.
        foreach (var Product in Products)
            if ((Product.Visible || CBAlle.Checked) &&
              Classes.Contains(Product.ProductClass))
                _Products.Add(Product);

        _Index = 1;
        _Max = _Products.Count;

        // Clears earlier output, so each run starts a fresh log.
        MessageBox.Text = string.Empty;
    }

    /// <summary>
    /// Returns whether the product has exactly cnt sensors; on a mismatch it logs the name header
    /// once, then the actual and expected counts through a resource format string.
    /// </summary>
    private bool CheckFuehlercnt(FbSpeicher TST, int cnt)
    {
        if (TST.Fuehler.Count != cnt)
        {
            if (_First)
            {
                _First = false;
                Log(1, TST.Hersteller + " " + TST.Name);
            }

            Log(2, string.Format(Strings.TJGrsA9xbuu,
              TST.Fuehler.Count, cnt));

            return false;
        }

        return true;
    }

    /// <summary>
    /// Same check as CheckFuehlercnt, applied to the number of connections.
    /// </summary>
    private bool CheckAnschlußcnt(FbSpeicher TST, int cnt)
    {
        if (TST.Anschluesse.Count != cnt)
        {
            if (_First)
            {
                _First = false;
                Log(1, TST.Hersteller + " " + TST.Name);
            }

            Log(2, string.Format(Strings.rsMeMolVDIe,
              TST.Anschluesse.Count, cnt));

            return false;
        }

        return true;
    }

    /// <summary>
    /// Appends a dated note to the product's Description, separated by a newline from any existing
    /// text, and echoes the note to the log under the product header. It changes only the in-memory
    /// object; callers persist it with UpdateProduct.
    /// </summary>
    private void Modified(FbSpeicher TST, string note)
    {
        if (TST.Description != string.Empty)
            TST.Description += Environment.NewLine;

        TST.Description += DateTime.Now.ToLongDateString() + " " + note;

        if (_First)
        {
            _First = false;
            Log(1, TST.Hersteller + " " + TST.Name);
        }

        Log(2, note);
    }

    /// <summary>
    /// Adds missing afterheater sensors to PuffermehrschichtSandwich products; every other selected
    /// class passes through unchanged.
    /// </summary>
    private void OnSetVorgabendClick(object _, EventArgs a)
    {
        GetProducts();
        Log(Strings.RGo9JuSmOCwkd8T5w3Q);

        bool Changed;

        foreach (var S in _Products!)
        {
            ShowProgress();

            _First = true;
            Changed = false;

            switch (S.ProductClass)
            {
                case FbProductClass.PuffermehrschichtSandwich:
                    // Both added sensors get this same value, the midpoint of flow and return
                    // height, e.g. (0.95 + 0.6) / 2 = 0.775. A missing afterheater tube throws
                    // here for this class.
                    double TV = (S.GetAnschluss(FbSpeicherAnschlussTyp.Nachheizung_vl)!.Hoehe +
                      S.GetAnschluss(FbSpeicherAnschlussTyp.Nachheizung_rl)!.Hoehe) / 2;

                    if (S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungTop) == null)
                    {
                        S.Fuehler.Add(new FbSpeicherFuehler
                        {
                            SpeicherID = S.ID,
                            Typ = FbSpeicherFuehlerTyp.NachheizungTop,
                            Hoehe = TV
                        });
                        Modified(S, string.Format("Fühler Nachheizung oben ergänzt: {0}", TV));
                        Changed = true;
                    }

                    if (S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungBottom) == null)
                    {
                        S.Fuehler.Add(new FbSpeicherFuehler
                        {
                            SpeicherID = S.ID,
                            Typ = FbSpeicherFuehlerTyp.NachheizungBottom,
                            Hoehe = TV
                        });
                        Modified(S, string.Format("Fühler Nachheizung unten ergänzt: {0}", TV));
                        Changed = true;
                    }

                    // Saved only when at least one sensor was added.
                    if (Changed)
                        FbDataModule.UpdateProduct(S, true);
                    break;

                // GetProducts only admits the six classes named in this switch, so its list never
                // reaches this branch.
                default:
                    throw new ArgumentOutOfRangeException("ProductClass: " + Enum.GetName(typeof(FbProductClass),
                      S.ProductClass));

                case FbProductClass.WWeinschichtSandwich:
                case FbProductClass.WWmehrschichtSandwich:
                case FbProductClass.PuffereinschichtSandwich:
                case FbProductClass.PuffermehrschichtSchicht:
                case FbProductClass.Solaranlage:
                    break;
            }
        }

        Log(1, Strings.fS16WVVnBRw);
    }

    /// <summary>
    /// Compares sensor and connection counts with a fixed expected pair per class, e.g. 4 sensors
    /// and 6 connections for PuffereinschichtSandwich.
    /// </summary>
    private void OnCheckCntFuehlerClick(object _, EventArgs a)
    {
        GetProducts();
        Log(Strings.MO7Q3Y2ibcmazxM);

        var Count = true;

        foreach (var S in _Products!)
        {
            ShowProgress();
            _First = true;

            switch (S.ProductClass)
            {
                case FbProductClass.PuffereinschichtSandwich:
                    // &= on bool does not short-circuit, so the connection check still runs and
                    // logs even when the sensor check has failed.
                    Count &= CheckFuehlercnt(S, 4);
                    Count &= CheckAnschlußcnt(S, 6);
                    break;

                case FbProductClass.PuffermehrschichtSandwich:
                    Count &= CheckFuehlercnt(S, 4);
                    Count &= CheckAnschlußcnt(S, 5);
                    break;

                case FbProductClass.PuffermehrschichtSchicht:
                    Count &= CheckFuehlercnt(S, 4);
                    Count &= CheckAnschlußcnt(S, 7);
                    break;

                case FbProductClass.WWeinschichtSandwich:
                    Count &= CheckFuehlercnt(S, 6);
                    Count &= CheckAnschlußcnt(S, 9);
                    break;

                case FbProductClass.WWmehrschichtSandwich:
                    Count &= CheckFuehlercnt(S, 6);
                    Count &= CheckAnschlußcnt(S, 10);
                    break;

                case FbProductClass.Solaranlage:
                    Count &= CheckFuehlercnt(S, 7);
                    Count &= CheckAnschlußcnt(S, 8);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("ProductClass: " + Enum.GetName(typeof(FbProductClass),
                      S.ProductClass));
            }
        }

        // Count only ever turns false, so the summary appears only when every product matched.
        if (Count)
            Log(1, Strings.Qi4TSn8GrfCgtW4SGaU);
    }

    /// <summary>
    /// Repairs afterheater tube and sensor heights for each product with HatNachheizung, in a fixed
    /// order. Tube heights are settled first, because the later sensor repairs place the sensors at
    /// the tubes' midpoint.
    /// </summary>
    private void OnShiftUpperHeatClick(object _, EventArgs a)
    {
        GetProducts();
        Log(Strings.PBkr3EabfPiFblOaQP0);

        foreach (var S in _Products!)
        {
            ShowProgress();

            if (S.HatNachheizung)
            {
                _First = true;
                var Changed = false;

                // The ! assumes both afterheater sensors and both tubes exist; if one is missing,
                // its first use below throws.
                var TemperatureSensorTop = S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungTop)!;
                var TemperatureSensorBottom = S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungBottom)!;
                var TubeTop = S.GetAnschluss(FbSpeicherAnschlussTyp.Nachheizung_vl)!;
                var TubeBottom = S.GetAnschluss(FbSpeicherAnschlussTyp.Nachheizung_rl)!;

                // Both tubes unset: they get the defaults 0.95 and 0.6.
                if ((TubeTop.Hoehe == 0) && (TubeBottom.Hoehe == 0))
                {
                    TubeTop.Hoehe = 0.95;
                    TubeBottom.Hoehe = 0.6;

                    Changed = true;
                    Modified(S, string.Format(Strings.Ii8fjH5VBnS,
                      TubeTop.Hoehe));
                    Modified(S, string.Format(Strings.m3mLSaVRSRTmA,
                      TubeBottom.Hoehe));
                }

                // Tubes less than 0.01 apart are treated as coinciding and are also reset to the
                // defaults.
                if (Math.Abs(TubeTop.Hoehe - TubeBottom.Hoehe) < 0.01)
                {
                    TubeTop.Hoehe = 0.95;
                    TubeBottom.Hoehe = 0.6;

                    Changed = true;
                    Modified(S, string.Format(Strings.myH8pywC3pb,
                      TubeTop.Hoehe));
                    Modified(S, string.Format(Strings.HY3fs48ilWoJrsFamto,
                      TubeBottom.Hoehe));
                }

                // Tubes reversed: the swap makes the flow tube the higher one, e.g. 0.3/0.8
                // becomes 0.8/0.3.
                if (TubeTop.Hoehe < TubeBottom.Hoehe)
                {
                    (TubeTop.Hoehe, TubeBottom.Hoehe) = (TubeBottom.Hoehe, TubeTop.Hoehe);

                    Changed = true;
                    Modified(S, string.Format(Strings.PB7CqWKXLjsFsfcHIL,
                      TubeTop.Hoehe, TubeBottom.Hoehe));
                }

                // If either sensor is unset, both go to the tube midpoint, e.g. (0.8 + 0.3) / 2 =
                // 0.55.
                if ((TemperatureSensorTop.Hoehe == 0) || (TemperatureSensorBottom.Hoehe == 0))
                {
                    double TV = (TubeTop.Hoehe + TubeBottom.Hoehe) / 2;

                    TemperatureSensorTop.Hoehe = TV;
                    TemperatureSensorBottom.Hoehe = TV;

                    Changed = true;
                    Modified(S, string.Format(Strings.jToWfHAaqEciWh,
                      TV));
                }

                // Sensors reversed: the swap puts the top sensor above the bottom one.
                if (TemperatureSensorTop.Hoehe < TemperatureSensorBottom.Hoehe)
                {
                    (TemperatureSensorTop.Hoehe, TemperatureSensorBottom.Hoehe) = (TemperatureSensorBottom.Hoehe, TemperatureSensorTop.Hoehe);

                    Changed = true;
                    Modified(S, string.Format(Strings.zc90HwAEkhrCajsRDbc,
                      TemperatureSensorTop.Hoehe, TemperatureSensorBottom.Hoehe));
                }

                // Bottom sensor below the return tube: if the top sensor is above that tube, the
                // bottom one is lifted to the top sensor's height; otherwise both go to the tube
                // midpoint. Changed is set on either path.
                if (TemperatureSensorBottom.Hoehe < TubeBottom.Hoehe)
                {
                    if (TemperatureSensorTop.Hoehe > TubeBottom.Hoehe)
                    {
                        TemperatureSensorBottom.Hoehe = TemperatureSensorTop.Hoehe;

                        Modified(S, string.Format(Strings.OIqmRLjvZG1fzceHMP,
                          TemperatureSensorBottom.Hoehe));
                    }
                    else
                    {
                        double TV = (TubeTop.Hoehe + TubeBottom.Hoehe) / 2;

                        TemperatureSensorTop.Hoehe = TV;
                        TemperatureSensorBottom.Hoehe = TV;

                        Modified(S, string.Format(Strings.KDYkC41kiPfEStmHrA,
                          TV));
                    }

                    Changed = true;
                }

                // Sensors sitting together at or above the flow tube (less 0.01) move to the
                // midpoint. This runs after the step above, so with tubes 0.95/0.6 and sensors
                // 0.97/0.5 the bottom sensor is first lifted to 0.97, and then both land at 0.775.
                if (Math.Abs(TemperatureSensorTop.Hoehe - TemperatureSensorBottom.Hoehe) < 0.01 &&
                  TemperatureSensorTop.Hoehe > TubeTop.Hoehe - 0.01)
                {
                    double TV = (TubeTop.Hoehe + TubeBottom.Hoehe) / 2;

                    TemperatureSensorTop.Hoehe = TV;
                    TemperatureSensorBottom.Hoehe = TV;

                    Changed = true;
                    Modified(S, string.Format(Strings.EpXbpjxiVvjJx68agIP,
                      TV));
                }

                // Saved only if some step changed the product; UpdateProduct is called here with
                // false, unlike in the sensor-adding handler.
                if (Changed)
                    FbDataModule.UpdateProduct(S, false);
            }
        }

        Log(1, Strings.yfHKcw6FDTaOkr3oY3);
    }

    /// <summary>
    /// Reports products whose bottom afterheater sensor lies above the bottom cold-water connection
    /// minus 0.05; e.g. connection 0.1 and sensor 0.08 is flagged, since 0.05 &lt; 0.08. Products
    /// lacking either part are skipped, and nothing is changed.
    /// </summary>
    private void OnTestAuslaufFuehlerClick(object _, EventArgs a)
    {
        GetProducts();
        Log(Strings.plD1HOEJoqhyaPBVe4);

        var Unchanged = true;

        foreach (var S in _Products!)
        {
            ShowProgress();
            var TubeLC = S.GetAnschluss(FbSpeicherAnschlussTyp.KaltwasserUnten);
            var Sensor = S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungBottom);

            if (TubeLC != null && Sensor != null
              && TubeLC.Hoehe - 0.05 < Sensor.Hoehe)
            {
                // Each flagged product gets its own header here, not through _First.
                Log(1, S.Hersteller + " " + S.Name);
                Log(2, Strings.fdXdv4O1Ca61gLo0oCo);
                Log(2, string.Format(Strings.DGWXyoMsaY3oJ2dHA,
                  Sensor.Hoehe, TubeLC.Hoehe));

                Unchanged = false;
            }
        }

        if (Unchanged)
            Log(1, Strings.Qi4TSn8GrfCgtW4SGaU);
    }

    /// <summary>
    /// Reports the afterheater layouts that OnShiftUpperHeatClick repairs: tubes not in order,
    /// sensors reversed, bottom sensor below the return tube, or both sensors together at the flow
    /// tube. Nothing is saved.
    /// </summary>
    private void OnCheckNachheizerClick(object _, EventArgs a)
    {
        GetProducts();
        Log(Strings.kDcPyg4bIhqsKbFua7);

        var Unchanged = true;

        foreach (var S in _Products!)
        {
            ShowProgress();
            if (S.HatNachheizung)
            {
                // The cold-water connection is read only for the report line and, like the other
                // parts, is dereferenced with !.
                var Tube = S.GetAnschluss(FbSpeicherAnschlussTyp.KaltwasserUnten);
                var TubeTop = S.GetAnschluss(FbSpeicherAnschlussTyp.Nachheizung_vl);
                var TubeBottom = S.GetAnschluss(FbSpeicherAnschlussTyp.Nachheizung_rl);
                var TemperatureSensorTop = S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungTop);
                var TemperatureSensorBottom = S.GetFuehler(FbSpeicherFuehlerTyp.NachheizungBottom);

                if (TubeTop!.Hoehe <= TubeBottom!.Hoehe ||
                    TemperatureSensorBottom!.Hoehe > TemperatureSensorTop!.Hoehe ||
                    TemperatureSensorBottom!.Hoehe < TubeBottom.Hoehe ||
                    (Math.Abs(TemperatureSensorTop.Hoehe - TemperatureSensorBottom.Hoehe) < 0.01 &&
                    TemperatureSensorTop.Hoehe > TubeTop.Hoehe - 0.01))
                {
                    Log(1, S.Hersteller + " " + S.Name);
                    Log(2, Strings.NFYFgHQYtGRrITlhCCa);
                    Log(2, string.Format(Strings.j7AcQnuFjK5S99RHeGw,
                      TubeTop.Hoehe, TemperatureSensorTop.Hoehe, TemperatureSensorBottom.Hoehe, TubeBottom.Hoehe, Tube!.Hoehe));

                    Unchanged = false;
                }
            }
        }

        if (Unchanged)
            Log(1, Strings.Qi4TSn8GrfCgtW4SGaU);
    }

    /// <summary>
    /// Reports products with HatKollektor whose collector flow tube is not above the return tube,
    /// or whose collector sensor lies below the return tube.
    /// </summary>
    private void CheckKollektorVor()
    {
        Log(Strings.r1yvrJObomDIk9aEasy);
        var Unchanged = true;

        GetProducts();
        foreach (var S in _Products!)
        {
            ShowProgress();
            if (S.HatKollektor)
            {
                var TubeTop = S.GetAnschluss(FbSpeicherAnschlussTyp.Kollektor_vl);
                var TubeBottom = S.GetAnschluss(FbSpeicherAnschlussTyp.Kollektor_rl);
                var TemperatureSensor = S.GetFuehler(FbSpeicherFuehlerTyp.Kollektor);

                if (TubeTop!.Hoehe <= TubeBottom!.Hoehe || TemperatureSensor!.Hoehe < TubeBottom.Hoehe)
                {
                    Log(1, S.Hersteller + " " + S.Name);
                    Log(2, Strings.IJ6N4a9qCCBEPtTcPFL);
                    Log(2, string.Format(Strings.jMdgzE5XMtNVDSkYQ,
                      TubeTop.Hoehe, TemperatureSensor.Hoehe, TubeBottom.Hoehe));

                    Unchanged = false;
                }
            }
        }

        if (Unchanged)
            Log(1, Strings.moQv0i9i76uU0PzkaSyg);
    }

    /// <summary>
    /// Lists every connection and sensor whose height lies outside the range from 0 up to but
    /// excluding 1, with its enum name and value; a height of exactly 1.0 counts as outside.
    /// </summary>
    private void CheckDuplicatedHoehe()
    {
        Log(Strings.I7Uxh4menFwQ6TOm5s);
        var Auschluesse = new List<string>();
        var Unchanged = true;

        GetProducts();
        foreach (var S in _Products!)
        {
            ShowProgress();

            // The list is reused and cleared for each product, so each header shows only that
            // product's entries.
            Auschluesse.Clear();
            foreach (var A in S.Anschluesse)
                if (A.Hoehe < 0.0d || A.Hoehe >= 1.0d)
                    Auschluesse.Add(Enum.GetName(typeof(FbSpeicherAnschlussTyp), A.Typ) + string.Format(" Hoehe: {0}", A.Hoehe));

            foreach (var A in S.Fuehler)
                if (A.Hoehe < 0.0d || A.Hoehe >= 1.0d)
                    Auschluesse.Add(Enum.GetName(typeof(FbSpeicherFuehlerTyp), A.Typ) + string.Format(" Hoehe: {0}", A.Hoehe));

            if (Auschluesse.Count > 0)
            {
                Log(1, S.Hersteller + " " + S.Name);
                Log(2, Auschluesse);
                Unchanged = false;
            }
        }

        if (Unchanged)
            Log(1, Strings.JYBe0ibyLZpARFG22nI7);
    }
    #endregion Prüfung

    #region Private Helper

    /// <summary>
    /// Called once at the top of each product iteration, so with 40 products the values passed run
    /// from 1 and 40 up to 40 and 40.
    /// </summary>
    private void ShowProgress()
    {
        LBCounter.Text = string.Format(Strings.fZofyyhwoaS0Bh30nC, _Index, _Max);
        _Index++;
    }

    /// <summary>
    /// Logs each string of the sequence as its own line at the same level.
    /// </summary>
    private void Log(int level, IEnumerable<string> noten)
    {
        foreach (string note in noten)
            Log(level, note);
    }

    /// <summary>
    /// Indents by level tabs, e.g. level 2 prefixes two tabs, and separates entries with newlines.
    /// Application.DoEvents processes pending window messages so the label repaints while a handler
    /// is still looping.
    /// </summary>
    private void Log(int level, string note)
    {
        if (MessageBox.Text != "") MessageBox.Text += Environment.NewLine;

        string sl = string.Concat(Enumerable.Repeat("\t", level)) + note;

        MessageBox.Text += sl;
        Application.DoEvents();
    }

    /// <summary>
    /// Writes a section heading with a fixed resource prefix and no indentation, and also shows it
    /// in LBProgress.
    /// </summary>
    private void Log(string note)
    {
        if (MessageBox.Text != "") MessageBox.Text += Environment.NewLine;
        MessageBox.Text += Strings.roseaKUHoRbxi49rPbvV + note;
        LBProgress.Text = note;
        Application.DoEvents();
    }

    private void OnCopyToClipboardClick(object _, EventArgs a)
    {
        // Copies the whole accumulated log text.
        Clipboard.SetText(MessageBox.Text);
    }

    #endregion Private Helper

    #region Designer

    /// <summary>
    /// Disposes the designer components container, if there is one, then lets the base class
    /// dispose the form and its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and positions the controls and wires the Click handlers and the Load handler
    /// InitForm. The three-column TLPCommands holds one task per row: a label, then the checking
    /// button, then the correcting button.
    /// </summary>
    private void InitializeComponent()
    {
        BTBeenden = new Button();
        BTCheckCnt = new Button();
        PNMessage = new Panel();
        MessageBox = new Label();
        BTCopy = new Button();
        LBProgress = new Label();
        LBCounter = new Label();
        CBAlle = new CheckBox();
        TLPCommands = new TableLayoutPanel();
        BTSetVorgaben = new Button();
        LBAnzahl = new Label();
        LBNachheizung = new Label();
        BTCheckNachheizer = new Button();
        BTShiftUpperHeat = new Button();
        RBSolar = new CheckBox();
        RBEinschichtig = new CheckBox();
        RBZweischichtig = new CheckBox();
        RBMehrschichtig = new CheckBox();
        RBWWEinschichtig = new CheckBox();
        RBWWZweischichtig = new CheckBox();
        LBAuslauf = new Label();
        BTTestAuslauf = new Button();
        BTKorrAuslauf = new Button();
        PNMessage.SuspendLayout();
        TLPCommands.SuspendLayout();
        SuspendLayout();

        // BTBeenden
        BTBeenden.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        BTBeenden.Location = new Point(687, 452);
        BTBeenden.Name = "BTBeenden";
        BTBeenden.Size = new Size(105, 23);
        BTBeenden.TabIndex = 0;
        BTBeenden.Text = "Beenden";
        BTBeenden.UseVisualStyleBackColor = true;
        BTBeenden.Click += new EventHandler(OnBeendenClick);

        // BTCheckCnt
        BTCheckCnt.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTCheckCnt.Location = new Point(119, 3);
        BTCheckCnt.Name = "BTCheckCnt";
        BTCheckCnt.Size = new Size(67, 23);
        BTCheckCnt.TabIndex = 1;
        BTCheckCnt.Text = "Prüfen";
        BTCheckCnt.UseVisualStyleBackColor = true;
        BTCheckCnt.Click += new EventHandler(OnCheckCntFuehlerClick);

        // PNMessage
        PNMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        PNMessage.AutoScroll = true;
        PNMessage.Controls.Add(MessageBox);
        PNMessage.Location = new Point(272, 12);
        PNMessage.Name = "PNMessage";
        PNMessage.Size = new Size(516, 359);
        PNMessage.TabIndex = 3;

        // MessageBox
        MessageBox.AutoSize = true;
        MessageBox.Location = new Point(0, 0);
        MessageBox.Name = "MessageBox";
        MessageBox.Size = new Size(35, 13);
        MessageBox.TabIndex = 16;
        MessageBox.Text = "label1";

        // BTCopy
        BTCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTCopy.Location = new Point(272, 377);
        BTCopy.Name = "BTCopy";
        BTCopy.Size = new Size(119, 23);
        BTCopy.TabIndex = 4;
        BTCopy.Text = "In Zwischenablage";
        BTCopy.UseVisualStyleBackColor = true;
        BTCopy.Click += new EventHandler(OnCopyToClipboardClick);

        // LBProgress
        LBProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        LBProgress.AutoSize = true;
        LBProgress.Location = new Point(4, 407);
        LBProgress.Name = "LBProgress";
        LBProgress.Size = new Size(35, 13);
        LBProgress.TabIndex = 5;
        LBProgress.Text = "label2";

        // LBCounter
        LBCounter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        LBCounter.AutoSize = true;
        LBCounter.Location = new Point(753, 407);
        LBCounter.Name = "LBCounter";
        LBCounter.Size = new Size(35, 13);
        LBCounter.TabIndex = 6;
        LBCounter.Text = "label2";
        LBCounter.TextAlign = ContentAlignment.MiddleRight;

        // CBAlle
        CBAlle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        CBAlle.AutoSize = true;
        CBAlle.Location = new Point(7, 431);
        CBAlle.Name = "CBAlle";
        CBAlle.Size = new Size(205, 17);
        CBAlle.TabIndex = 7;
        CBAlle.Text = "Auch ausgeblendete Produkte prüfen";
        CBAlle.UseVisualStyleBackColor = true;

        // TLPCommands
        TLPCommands.ColumnCount = 3;
        TLPCommands.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        TLPCommands.ColumnStyles.Add(new ColumnStyle());
        TLPCommands.ColumnStyles.Add(new ColumnStyle());
        TLPCommands.Controls.Add(BTSetVorgaben, 2, 0);
        TLPCommands.Controls.Add(BTCheckCnt, 1, 0);
        TLPCommands.Controls.Add(LBAnzahl, 0, 0);
        TLPCommands.Controls.Add(LBNachheizung, 0, 1);
        TLPCommands.Controls.Add(BTCheckNachheizer, 1, 1);
        TLPCommands.Controls.Add(BTShiftUpperHeat, 2, 1);
        TLPCommands.Controls.Add(LBAuslauf, 0, 2);
        TLPCommands.Controls.Add(BTTestAuslauf, 1, 2);
        TLPCommands.Controls.Add(BTKorrAuslauf, 2, 2);
        TLPCommands.Location = new Point(7, 12);
        TLPCommands.Name = "TLPCommands";
        TLPCommands.RowCount = 5;
        TLPCommands.RowStyles.Add(new RowStyle());
        TLPCommands.RowStyles.Add(new RowStyle());
        TLPCommands.RowStyles.Add(new RowStyle());
        TLPCommands.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        TLPCommands.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        TLPCommands.Size = new Size(262, 203);
        TLPCommands.TabIndex = 9;

        // BTSetVorgaben
        BTSetVorgaben.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTSetVorgaben.Location = new Point(192, 3);
        BTSetVorgaben.Name = "BTSetVorgaben";
        BTSetVorgaben.Size = new Size(67, 23);
        BTSetVorgaben.TabIndex = 3;
        BTSetVorgaben.Text = "Korrigieren";
        BTSetVorgaben.UseVisualStyleBackColor = true;
        BTSetVorgaben.Click += new EventHandler(OnSetVorgabendClick);

        // LBAnzahl
        LBAnzahl.AutoSize = true;
        LBAnzahl.Location = new Point(3, 0);
        LBAnzahl.Name = "LBAnzahl";
        LBAnzahl.Size = new Size(95, 26);
        LBAnzahl.TabIndex = 2;
        LBAnzahl.Text = "Anzahl Fühler\r\nund Anschlüsse";

        // LBNachheizung
        LBNachheizung.AutoSize = true;
        LBNachheizung.Location = new Point(3, 29);
        LBNachheizung.Name = "LBNachheizung";
        LBNachheizung.Size = new Size(70, 26);
        LBNachheizung.TabIndex = 4;
        LBNachheizung.Text = "Lage der\r\nNachheizung";

        // BTCheckNachheizer
        BTCheckNachheizer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTCheckNachheizer.Location = new Point(119, 32);
        BTCheckNachheizer.Name = "BTCheckNachheizer";
        BTCheckNachheizer.Size = new Size(67, 23);
        BTCheckNachheizer.TabIndex = 5;
        BTCheckNachheizer.Text = "Prüfen";
        BTCheckNachheizer.UseVisualStyleBackColor = true;
        BTCheckNachheizer.Click += new EventHandler(OnCheckNachheizerClick);

        // BTShiftUpperHeat
        BTShiftUpperHeat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTShiftUpperHeat.Location = new Point(192, 32);
        BTShiftUpperHeat.Name = "BTShiftUpperHeat";
        BTShiftUpperHeat.Size = new Size(67, 23);
        BTShiftUpperHeat.TabIndex = 6;
        BTShiftUpperHeat.Text = "Korrigieren";
        BTShiftUpperHeat.UseVisualStyleBackColor = true;
        BTShiftUpperHeat.Click += new EventHandler(OnShiftUpperHeatClick);

        // RBSolar
        RBSolar.AutoSize = true;
        RBSolar.Location = new Point(7, 377);
        RBSolar.Name = "RBSolar";
        RBSolar.Size = new Size(95, 17);
        RBSolar.TabIndex = 10;
        RBSolar.Text = "Solaranlagen";
        RBSolar.UseVisualStyleBackColor = true;

        // RBEinschichtig
        RBEinschichtig.AutoSize = true;
        RBEinschichtig.Location = new Point(7, 262);
        RBEinschichtig.Name = "RBEinschichtig";
        RBEinschichtig.Size = new Size(103, 17);
        RBEinschichtig.TabIndex = 11;
        RBEinschichtig.Text = "Puffer einschichtig";
        RBEinschichtig.UseVisualStyleBackColor = true;

        // RBZweischichtig
        RBZweischichtig.AutoSize = true;
        RBZweischichtig.Location = new Point(7, 285);
        RBZweischichtig.Name = "RBZweischichtig";
        RBZweischichtig.Size = new Size(92, 17);
        RBZweischichtig.TabIndex = 12;
        RBZweischichtig.Text = "Puffer zweischichtig";
        RBZweischichtig.UseVisualStyleBackColor = true;

        // RBMehrschichtig
        RBMehrschichtig.AutoSize = true;
        RBMehrschichtig.Location = new Point(7, 308);
        RBMehrschichtig.Name = "RBMehrschichtig";
        RBMehrschichtig.Size = new Size(95, 17);
        RBMehrschichtig.TabIndex = 13;
        RBMehrschichtig.Text = "Puffer mehrschichtig";
        RBMehrschichtig.UseVisualStyleBackColor = true;

        // RBWWEinschichtig
        RBWWEinschichtig.AutoSize = true;
        RBWWEinschichtig.Location = new Point(7, 331);
        RBWWEinschichtig.Name = "RBWWEinschichtig";
        RBWWEinschichtig.Size = new Size(102, 17);
        RBWWEinschichtig.TabIndex = 14;
        RBWWEinschichtig.Text = "WW einschichtig";
        RBWWEinschichtig.UseVisualStyleBackColor = true;

        // RBWWZweischichtig
        RBWWZweischichtig.AutoSize = true;
        RBWWZweischichtig.Location = new Point(7, 354);
        RBWWZweischichtig.Name = "RBWWZweischichtig";
        RBWWZweischichtig.Size = new Size(91, 17);
        RBWWZweischichtig.TabIndex = 15;
        RBWWZweischichtig.Text = "WW zweischichtig";
        RBWWZweischichtig.UseVisualStyleBackColor = true;

        // LBAuslauf
        LBAuslauf.AutoSize = true;
        LBAuslauf.Location = new Point(3, 58);
        LBAuslauf.Name = "LBAuslauf";
        LBAuslauf.Size = new Size(78, 13);
        LBAuslauf.TabIndex = 7;
        LBAuslauf.Text = "Auslauffühler";

        // BTTestAuslauf
        BTTestAuslauf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTTestAuslauf.Location = new Point(119, 61);
        BTTestAuslauf.Name = "BTTestAuslauf";
        BTTestAuslauf.Size = new Size(67, 23);
        BTTestAuslauf.TabIndex = 8;
        BTTestAuslauf.Text = "Prüfen";
        BTTestAuslauf.UseVisualStyleBackColor = true;
        BTTestAuslauf.Click += new EventHandler(OnTestAuslaufFuehlerClick);

        // BTKorrAuslauf
        BTKorrAuslauf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        BTKorrAuslauf.Location = new Point(192, 61);
        BTKorrAuslauf.Name = "BTKorrAuslauf";
        BTKorrAuslauf.Size = new Size(67, 23);
        BTKorrAuslauf.TabIndex = 9;
        BTKorrAuslauf.Text = "Korrigieren";
        BTKorrAuslauf.UseVisualStyleBackColor = true;

        // DlgCheckSpeicher
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 482);
        Controls.Add(RBWWZweischichtig);
        Controls.Add(RBWWEinschichtig);
        Controls.Add(RBMehrschichtig);
        Controls.Add(RBZweischichtig);
        Controls.Add(RBEinschichtig);
        Controls.Add(RBSolar);
        Controls.Add(TLPCommands);
        Controls.Add(CBAlle);
        Controls.Add(LBCounter);
        Controls.Add(LBProgress);
        Controls.Add(BTCopy);
        Controls.Add(PNMessage);
        Controls.Add(BTBeenden);
        Name = "DlgCheckSpeicher";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Speicher prüfen";
        Load += new EventHandler(InitForm);
        PNMessage.ResumeLayout(false);
        PNMessage.PerformLayout();
        TLPCommands.ResumeLayout(false);
        TLPCommands.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion Designer
}
