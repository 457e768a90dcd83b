/*
 * Runs a results-graph page: it loads the predefined and user-defined chart profiles for the
 * project's simulation results, loads the current profile's data series into a DiagramBuilder, and
 * sends the rendered bitmap and the selection state to an IGraphViewerPageView. Most view
 * callbacks change the builder and _currentProfil together, save the user-defined profile list and
 * then call UpdateView, which re-renders. _currentProfil must be set by initProfil before most
 * requests can run. A right click on the legend stores _selectedPath, and the later context-menu
 * actions (type, order, colour, copy) act on that path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QuareTix.Common;
using QuareTix.Drawing;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Properties;
using QuareTix.GeoTSol.Simulation;
using QuareTix.GeoTSol.Database.Settings;

namespace QuareTix.GeoTSol
{
    public class GraphViewerPagePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Read through the project on every access, so it always reflects the project's current
        /// model.
        /// </summary>
        private Results Results { get { return _project.Model.Results; } }

        /// <summary>
        /// Both lists are rebuilt by loadPredefinedAndUserdefinedProfiles; only the user-defined
        /// list is ever saved.
        /// </summary>
        private ProfilListe _predefinedProfiles;
        private ProfilListe _userDefinedProfiles;
        /// <summary>
        /// Holds the displayed series with their colours, diagram types and legend labels, plus the
        /// title, display range, resolution and start time, and renders them to a bitmap.
        /// </summary>
        private readonly DiagramBuilder _db;
        /// <summary>
        /// Null until the first profile load; UpdateView does nothing while it is null.
        /// </summary>
        private Profil _currentProfil;
        /// <summary>
        /// OLE colour integers, because ColorDialog.CustomColors takes ints rather than Color
        /// values.
        /// </summary>
        private int[] _customColors;
        /// <summary>
        /// Set only by a legend right click; SetDiagramType, the move methods, the colour change
        /// and the legend copy all use it afterwards.
        /// </summary>
        private string _selectedPath;

        private IGraphViewerPageView GraphViewerPageView
        {
            get { return View as IGraphViewerPageView; }
        }

        public override bool NeedsSimulation { get { return true; } }

        public override string HelpTopicId
        {
            get
            {
                return HelpIDs.GetUrl(HelpIDs.ErgebnisGrafiken);
            }
        }

        public GraphViewerPagePresenter(int position, IGraphViewerPageView view) : base(position, view)
        {
            
            IsEnabled = true;
            view.SetPresenter(this);
            _caption = Deklarationen.Properties.Resources.RS_Ergebnisgrafiken;
            _buttonBitmap = Deklarationen.Properties.Resources.grafik;
            HoverButtonBitmap = Deklarationen.Properties.Resources.grafik_ro;
            PressedButtonBitmap = Deklarationen.Properties.Resources.grafik_ch;
            TooltipForButton = Deklarationen.Properties.Resources.RS_Ergebnisgrafiken;

            // Ten colours read from the settings, offered as the custom palette in the series
            // colour dialog.
            _customColors = new[]
                       {
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoGreen),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoTurquoise),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoLightBlue),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoDarkBlue),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoBrown),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoGray),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoYellow),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoPink),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoPurple),
                           ColorTranslator.ToOle(Settings.Default.ColorGardazoRed),
                       };
            _currentProfil = null;
            _db = new DiagramBuilder();
        }

        /// <summary>
        /// Nothing is loaded here; profiles are loaded when the project is set and when simulation
        /// results change.
        /// </summary>
        public override void Activate()
        {
            
        }

        /// <summary>
        /// The view's series list is initialised before the profile lists are replaced. The first
        /// enabled predefined profile then becomes current; First throws InvalidOperationException
        /// if none is enabled. initProfil does not render, so the diagram is drawn only at the next
        /// UpdateView.
        /// </summary>
        private void loadPredefinedAndUserdefinedProfiles()
        {
            _predefinedProfiles = ProfilListe.LoadPredefinedProfiles(Preferences.InstallationGraphProfilesPath, Results);
            _userDefinedProfiles = ProfilListe.LoadUserDefinedProfiles(Preferences.UserGraphProfilesPath, Results);
            GraphViewerPageView.InitDatenreihen(Results);
            GraphViewerPageView.ClearProfiles();
            GraphViewerPageView.SetPredefinedProfiles(_predefinedProfiles);
            GraphViewerPageView.SetUserDefinedProfiles(_userDefinedProfiles);
            initProfil(_predefinedProfiles.First(p => p.Enabled));
        }

        public override void SimulationResultsChanged()
        {
            loadPredefinedAndUserdefinedProfiles();
        }

        protected override void SetProjectInternal()
        {
            loadPredefinedAndUserdefinedProfiles();
        }

        private void removeDatenreiheFromDiagramm(Result datenreihe)
        {
            _db.RemoveDatenreihe(datenreihe.Path);
        }

        /// <summary>
        /// Toggles one series in the diagram. It returns early when the builder already matches the
        /// request, for example when unchecking a series that is not shown. A result with no
        /// ResultInfo is ignored when checked.
        /// </summary>
        public void DatenreiheSelectedRequest(Result result, bool check)
        {
            if (_db.Exists(result.Path) == check)
            {
                // Anzeigestatus ist bereits der angeforderte ==> kein update notwendig
                return;
            }

            if (check)
            {
                ResultInfo resultInfo = ResultsInfoManager.GetResultInfo(result.Path);
                if (resultInfo == null)
                {
                    return;
                }

                //Die angeforderte Datenreihe in das Diagramm einfügen und auf PresenterView anzeigen
                _db.AddDatenreihe(result.Path, result.Daten);
                // SetDefaultColor returns the colour it assigned, and that colour is stored in the
                // profile so the series looks the same when the profile is reloaded.
                var newColor = _db.SetDefaultColor(result.Path);
                _db.SetDiagramType(result.Path, resultInfo.DefaultDiagramType);
                _db.SetLegendeLabel(result.Path, resultInfo.Gruppe.Name.Dp() + " " + resultInfo.Name);
                GraphViewerPageView.SelectDatenreihe(result);

                //dem aktuellen Profil hinzufügen
                if (_currentProfil.UserDefined)
                {
                    _currentProfil.Datenreihen.Add(new ProfilDatenreihe()
                    {
                        Path = result.Path,
                        Color = newColor,
                        DiagramType = resultInfo.DefaultDiagramType
                    });
                }
            }
            else
            {
                //Datenreihe im Diagramm ausblenden und von PresenterView abwählen
                removeDatenreiheFromDiagramm(result);
                //aus dem aktuellen Profil löschen
                if(_currentProfil.UserDefined)
                {
                    // RemoveAll also removes any duplicate entries that have the same path.
                    _currentProfil.Datenreihen.RemoveAll(d => d.Path.Equals(result.Path));
                }
            }
            // Saved on both branches, even when the current profile is predefined and the list did
            // not change.
            _userDefinedProfiles.Save();
            UpdateView();
        }

        /// <summary>
        /// Renders at the view's current size, so any change in size or state needs this call to
        /// become visible.
        /// </summary>
        private void prepareDiagram()
        {
            _db.PrepareDiagram();
            GraphViewerPageView.SetDiagramm(_db.GetBitmap(GraphViewerPageView.DiagramSize));
        }

        public void ProfilSelectedRequest()
        {
            initProfil(GraphViewerPageView.SelectedProfil);
            UpdateView();
        }

        /// <summary>
        /// The copy is marked user-defined and the view's list is refreshed before switching, so
        /// the new profile is present when initProfil selects it.
        /// </summary>
        public void ProfilCopyRequest()
        {
            var newProfil = _userDefinedProfiles.CopyAndAddProfil(_currentProfil);
            newProfil.UserDefined = true;
            _userDefinedProfiles.Save();
            GraphViewerPageView.SetUserDefinedProfiles(_userDefinedProfiles);
            initProfil(newProfil);
            UpdateView();
        }

        public string ProfilUpdateNameRequest(string name)
        {
            // A blank name, or a name already found in either list, is rejected and the old name
            // is returned so the view can restore its text.
            if (string.IsNullOrWhiteSpace(name) || _userDefinedProfiles.HasProfil(name ) || _predefinedProfiles.HasProfil(name))
            {
                return _currentProfil.Name;
            }

            _currentProfil.Name = name;
            _userDefinedProfiles.Save();
            // Only the title changes, so the bitmap is redrawn without the full UpdateView.
            _db.Title = _currentProfil.Name;
            prepareDiagram();
            return name;
        }

        /// <summary>
        /// Rebuilds the builder and the view's selection from scratch for the given profile. Paths
        /// with no ResultInfo are skipped, so a profile with stale paths still loads its other
        /// series. Callers that need the picture must call UpdateView afterwards.
        /// </summary>
        private void initProfil(Profil profil)
        {
            _db.Clear();
            GraphViewerPageView.DeselectAllDatenreihen();
            foreach (var profilDatenreihe in profil.Datenreihen)
            {
                string datenreihenPath = profilDatenreihe.Path;
                var datenreihe = Results.GetResult(datenreihenPath);

                var resultInfo = ResultsInfoManager.GetResultInfo(datenreihenPath);
                if (resultInfo == null)
                {
                    continue;
                }

                _db.AddDatenreihe(datenreihenPath, datenreihe.Daten);
                _db.SetColor(datenreihenPath, profilDatenreihe.Color);
                _db.SetDiagramType(datenreihenPath, profilDatenreihe.DiagramType);
                _db.SetLegendeLabel(datenreihenPath, resultInfo.Gruppe.Name.Dp() + " " + resultInfo.Name);

                GraphViewerPageView.SelectDatenreihe(datenreihe);
            }

            // das aktuell angezeigte Profil merken
            _currentProfil = profil;
            GraphViewerPageView.SelectedProfil = profil;

            // Diagramm vorbereiten (auch wenn keine Datenreihe vorhanden ist)
            _db.Title = profil.Name;
            _db.PrepareAnzeigebereich(profil.Anzeigebereich, profil.Aufloesung);
            _db.StartTime = profil.Startzeit;
        }

        public void ProfilDeleteRequest()
        {
            ShowMessageAndDeleteProfil(_currentProfil);
        }

        public void ProfilDeleteRequest(Profil profil)
        {
            ShowMessageAndDeleteProfil(profil);
        }

        /// <summary>
        /// After confirmation, the replacement profile is chosen while the deleted one is still in
        /// the list, because both SkipWhile searches need it. Example with user profiles A, B
        /// (disabled), C: deleting A picks C; deleting C finds nothing after it, so the reversed
        /// search C, B, A skips to B (disabled) and then picks A. If neither search finds one, the
        /// first enabled predefined profile is used.
        /// </summary>
        private void ShowMessageAndDeleteProfil(Profil profil)
        {
            if (SimpleMessageBox.Show(string.Format(Deklarationen.Properties.Resources.RS_MoechtenSieDasProfilWirklichLoeschen, profil.Name) + "\n" + profil.Name,
                Deklarationen.Properties.Resources.RS_Bestaetigung, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            var newProfil = _userDefinedProfiles.SkipWhile(x => x != profil).Skip(1).FirstOrDefault(x => x.Enabled);
            if(newProfil == null)
            {
                newProfil = _userDefinedProfiles.AsEnumerable().Reverse().SkipWhile(x => x != profil).Skip(1).FirstOrDefault(x => x.Enabled);
            }
            if(newProfil == null)
            {
                //setze erster vordefinierte Ansicht
                newProfil = _predefinedProfiles.First(p => p.Enabled);
            }
            _userDefinedProfiles.DeleteProfil(profil);
            _userDefinedProfiles.Save();
            GraphViewerPageView.SetUserDefinedProfiles(_userDefinedProfiles);
            initProfil(newProfil);
            UpdateView();
        }

        /// <summary>
        /// Returns an empty string outside the plot area; otherwise the time at the pointer's x
        /// position formatted for the current resolution, followed by one line for each value the
        /// builder reports at the pointer's y position.
        /// </summary>
        public string GetTooltipTextRequest(Point screenPos)
        {
            var point = new DrawingPoint(screenPos);
            if (!_db.HitTest(EntityType.DiagramArea, point))
            {
                return string.Empty;
            }

            int pointInTime = _db.GetTime(point.X);

            // aktuelle x-Position
            string tooltipText;
            switch (_db.Aufloesung)
            {
                // the day label of the view asks for hours
                case Intervall.Stunde:
                case Intervall.StundenViertel:
                    tooltipText = TimeHelper.ToString(pointInTime, "M") + " " + TimeHelper.ToString(pointInTime, "HH:mm");
                    break;
                case Intervall.Tag:
                    tooltipText = TimeHelper.ToString(pointInTime, "M");
                    break;
                case Intervall.Woche:
                    // Integer division gives a one-based week: a time of 1.5 weeks in seconds
                    // gives 1 + 1 = week 2.
                    int week = pointInTime / Const.SEC_PER_WEEK + 1;
                    tooltipText = week.ToString() + ". " + Deklarationen.Properties.Resources.RS_Woche;
                    break;
                case Intervall.Monat:
                    tooltipText = TimeHelper.ToString(pointInTime, "MMMM");
                    break;
                // Any other resolution, such as a year, throws an exception.
                default:
                    throw new Exception("Unbekannte Auflösung für Anzeigebereich " + _db.Anzeigebereich);
            }

            // y-Werte der Datenreihen
            foreach (string yAchsenValue in _db.GetYAchsenValues(point.Y))
            {
                tooltipText += Environment.NewLine + yAchsenValue;
            }

            return tooltipText;
        }

        /// <summary>
        /// Legend editing is offered only for user-defined profiles. The menu gets the series'
        /// diagram type, and the front and back entries are enabled only when the series is not
        /// already frontmost or backmost.
        /// </summary>
        internal void DatenreihenLegende_RightClick(Point screenPos)
        {
            if (!_currentProfil.UserDefined)
            {
                return;
            }

            var point = new DrawingPoint(screenPos);
            _selectedPath = _db.GetDatenreiheFromLegende(point);
            if (!string.IsNullOrEmpty(_selectedPath))
            {
                GraphViewerPageView.ShowDatenreiheLengendeContextMenu(_db.GetDiagramType(_selectedPath), !_db.DatenreiheIstGanzVorne(_selectedPath), !_db.DatenreiheIstGanzHinten(_selectedPath));
            }
        }

        /// <summary>
        /// Copies the legend text of the series chosen by the last right click (group and name).
        /// </summary>
        internal void CopyLegendToClipboardRequest()
        {
            if (string.IsNullOrEmpty(_selectedPath))
            {
                return;
            }
            ResultInfo resultInfo = ResultsInfoManager.GetResultInfo(_selectedPath);
            // Falls back to the raw path when the series has no ResultInfo.
            Clipboard.SetText(resultInfo == null ? _selectedPath : resultInfo.Gruppe.Name + ": " + resultInfo.Name);
        }

        internal void SetDiagramType(DiagramType diagramType)
        {
            _db.SetDiagramType(_selectedPath, diagramType);
            // First throws if _selectedPath is not in the current profile.
            _currentProfil.Datenreihen.First(d => d.Path.Equals(_selectedPath)).DiagramType = diagramType;
            _userDefinedProfiles.Save();
            UpdateView();
        }

        /// <summary>
        /// Moves the series one place towards the front in the builder and one index earlier in the
        /// profile, so the saved order matches. Example: with [A, B, C], moving B removes it to
        /// give [A, C] and inserts it at max(0, 0) = 0, giving [B, A, C]; an item already at index
        /// 0 stays at 0.
        /// </summary>
        internal void SelectedDataseriesMoveToFront()
        {
            _db.DatenreiheNachVorne(_selectedPath);

            int index = _currentProfil.Datenreihen.FindIndex(d => d.Path.Equals(_selectedPath));
            var datenreihe = _currentProfil.Datenreihen[index];
            _currentProfil.Datenreihen.Remove(datenreihe);
            _currentProfil.Datenreihen.Insert(Math.Max(0, index - 1), datenreihe);

            _userDefinedProfiles.Save();
            UpdateView();
        }

        internal void SelectedDataseriesMoveToBack()
        {
            _db.DatenreiheNachHinten(_selectedPath);
            int index = _currentProfil.Datenreihen.FindIndex(d => d.Path.Equals(_selectedPath));
            var datenreihe = _currentProfil.Datenreihen[index];
            _currentProfil.Datenreihen.Remove(datenreihe);
            // Example: with [A, B, C], B is removed to give [A, C] and inserted at min(2, 2) = 2,
            // giving [A, C, B]. The last item is reinserted at Count, so it stays last.
            _currentProfil.Datenreihen.Insert(Math.Min(_currentProfil.Datenreihen.Count, index + 1), datenreihe);

            _userDefinedProfiles.Save();
            UpdateView();
        }

        internal void DatenreiheLegende_ChangeColor()
        {
            // The dialog opens with the series' current colour and the settings palette; the
            // builder and the profile change only on OK.
            using (ColorDialog colorDialog = new ColorDialog())
            {
                colorDialog.Color = _db.GetColor(_selectedPath);
                colorDialog.CustomColors = _customColors;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    _db.SetColor(_selectedPath, colorDialog.Color);
                    _currentProfil.Datenreihen.First(d => d.Path.Equals(_selectedPath)).Color = colorDialog.Color;

                    _userDefinedProfiles.Save();
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// A left click on a legend entry toggles that series' marking. Only the picture is
        /// redrawn; the marking is not stored in the profile.
        /// </summary>
        public void DiagramLeftClickRequest(Point screenPos)
        {
            var point = new DrawingPoint(screenPos);
            if (!_db.HitTest(EntityType.DiagramLegende, point))
            {
                return;
            }
            string selectedPath = _db.GetDatenreiheFromLegende(point);
            _db.ToggleDatenreiheMarked(selectedPath);
            prepareDiagram();
        }

        /// <summary>
        /// Empties both the diagram and the current profile's series list, then saves.
        /// </summary>
        public void DeselectAllDataseriesRequest()
        {
            _db.Clear();
            GraphViewerPageView.DeselectAllDatenreihen();
            _currentProfil.Datenreihen.Clear();
            _userDefinedProfiles.Save();
            UpdateView();
        }

        public override void UpdateView()
        {
            if (_currentProfil == null)
            {
                return;
            }

            // The view's state is pushed first and the bitmap is rendered last, so the bitmap
            // matches the settings just shown.
            GraphViewerPageView.SelectedProfil = _currentProfil;
            GraphViewerPageView.EnableDatenreihen(_db.IsMaxCountDataSeries, _db.GetYAchsenEinheiten());
            GraphViewerPageView.SetAnzeigebereichUndAufloesung(_db.Anzeigebereich, _db.Aufloesung, _db.StartTime);
            GraphViewerPageView.IsUserDefinedProfile = _currentProfil.UserDefined;
            prepareDiagram();
        }

        // Anzeigebereich min. aber größere Auflösung
        private Intervall getSmallerIntervall(Intervall anzeigebereich)
        {
            // Maps each range to the finest resolution it allows: Jahr gives Monat, Monat and
            // Woche give Tag, and Tag gives StundenViertel; any other value throws.
            switch (anzeigebereich)
            {
                case Intervall.Jahr:
                    return Intervall.Monat;
                case Intervall.Monat:
                case Intervall.Woche:
                    return Intervall.Tag;
                case Intervall.Tag:
                    return Intervall.StundenViertel;
                default:
                    throw new ArgumentOutOfRangeException("Unbekanntes Zeitintervall " + anzeigebereich);
            }
        }

        public void SetAnzeigebereichRequest(Intervall anzeigebereich)
        {
            // Takes the larger underlying value of the range's finest resolution and the current
            // resolution. The current resolution is kept only when its enum value is at least as
            // large as the mapped one.
            var aufloesung = (Intervall)Math.Max((sbyte)getSmallerIntervall(anzeigebereich), (sbyte)_db.Aufloesung);

            _db.PrepareAnzeigebereich(anzeigebereich, aufloesung);
            _currentProfil.Aufloesung = aufloesung;
            _currentProfil.Anzeigebereich = anzeigebereich;
            _userDefinedProfiles.Save();
            UpdateView();
        }

        public void SetAufloesungRequest(Intervall aufloesung)
        {
            // The range stays the same; only the resolution changes.
            _db.PrepareAnzeigebereich(_db.Anzeigebereich, aufloesung);
            _currentProfil.Aufloesung = aufloesung;
            _userDefinedProfiles.Save();
            UpdateView();
        }

        public void StartTimeChangedRequest(int startTime)
        {
            _db.StartTime = startTime;
            _currentProfil.Startzeit = startTime;
            _userDefinedProfiles.Save();
            UpdateView();
        }

        /// <summary>
        /// Only the bitmap is re-rendered at the new size; the profile does not change.
        /// </summary>
        public void DiagramSizeChangedRequest()
        {
            prepareDiagram();
        }

        public void ExportChart()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // default-directory
            saveFileDialog1.InitialDirectory = Preferences.ProjectFolder;

            // which resource-filter to use for which file extention
            saveFileDialog1.Filter = "Portable Network Graphics (*.png)|*.png|" + "Joint Photographic Experts Group (*.jpg)|*.jpg|" + "Bitmap (*.bmp)|*.bmp";

            // If want - select default-filter
            saveFileDialog1.FilterIndex = 1;

            // The file name is read after Dispose, from the dialog's stored property value.
            saveFileDialog1.RestoreDirectory = false;
            saveFileDialog1.FileName = Deklarationen.Properties.Resources.RS_Diagramm;
            saveFileDialog1.OverwritePrompt = true;
            
            DialogResult resultDialog = saveFileDialog1.ShowDialog();
            saveFileDialog1.Dispose();
            if ( resultDialog != DialogResult.OK)
            {
                return;
            }

            var image = _db.GetBitmap(GraphViewerPageView.DiagramSize);
            // The format follows the typed extension in lower case, not the selected filter index,
            // so "chart.PNG" saves as PNG and any other extension shows an error.
            string fileExtension = Path.GetExtension(saveFileDialog1.FileName).ToLower();
            switch (fileExtension)
            {
                case ".png":
                    image.Save(saveFileDialog1.FileName, ImageFormat.Png);
                    break;
                case ".jpg":
                    image.Save(saveFileDialog1.FileName, ImageFormat.Jpeg);
                    break;
                case ".bmp":
                    image.Save(saveFileDialog1.FileName, ImageFormat.Bmp);
                    break;
                default:
                    SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_BildformatWirdNichtUnterstuetzt, Deklarationen.Properties.Resources.RS_Fehler,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
            }
        }

        /// <summary>
        /// Places a freshly rendered bitmap of the current view size on the clipboard.
        /// </summary>
        public void ExportChartToClipboard()
        {
            Clipboard.SetImage(_db.GetBitmap(GraphViewerPageView.DiagramSize));
        }

        /// <summary>
        /// Lists every series in the profile under a fixed heading; paths with no ResultInfo are
        /// shown as invalid with their raw path, and the others by group and name. The heading is
        /// added even when no series is invalid.
        /// </summary>
        internal string GetDatenreihenWithInvalidResults(Profil profilToCheck)
        {
            var sb = new StringBuilder();
            sb.AppendLine(Deklarationen.Properties.Resources.RS_DiesesProfilEnthaeltUngueltigeDatenreihen);
            foreach (var profilDatenreihe in profilToCheck.Datenreihen)
            {
                ResultInfo resultInfo = ResultsInfoManager.GetResultInfo(profilDatenreihe.Path);
                if (resultInfo == null)
                {
                    sb.AppendLine("\t" + Deklarationen.Properties.Resources.RS_UngueltigeDatenreihe.Dp() + " " + profilDatenreihe.Path);
                }
                else
                {
                    sb.AppendLine("\t" + resultInfo.Gruppe.Name.Dp() + " " + resultInfo.Name);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Enabled profiles become current and are redrawn; the context menu opens in both cases,
        /// disabled profiles included.
        /// </summary>
        internal void ProfileRow_Selected(Profil profil)
        {
            if (profil.Enabled)
            {
                GraphViewerPageView.SelectedProfil = profil;
                initProfil(profil);
                UpdateView();
            }

            GraphViewerPageView.ShowProfilContextMenu(profil);
        }
    }
}
