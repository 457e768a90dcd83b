/*
 * Declares the contracts between window classes and their presenter classes, plus shared
 * delegates, an enum and physical constants. Each view receives its presenter through SetPresenter
 * and exchanges most field values as strings. Many fields come as triples of a value, a _Unit text
 * and a write-only _Valid flag, so a field's validity is pushed into the view but cannot be read
 * back from it. Pages extend IAbstractPageView, whose Display control reaches the main window
 * through IMainView.ShowPage. Product editor frames extend IProductFrame. Int, bool, Guid and list
 * members pass typed values rather than text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace QuareTix.GeoTSol.Wirtschaftlichkeit
{
	/// <summary>
	/// Holds three parallel sets of economic inputs, prefixed WP, Solar and Vergleich, each with
	/// the same Investitionen, Zuschuss and Verguetung fields and a write-only _Valid flag per
	/// string value.
	/// </summary>
	internal interface IWirtschaftlichkeitView
	{
		void SetPresenter(Oberflaeche.WirtschaftlichkeitspruefungEingabeSeitePresenter presenter);

		void Close();

		void EnableCloseButton(bool enabled);

		/// <summary>
		/// Returns a StatusBarView instance, the same type that IMainView.AddStatusBar accepts, so
		/// callers can write messages into this dialog.
		/// </summary>
		QuareTix.GeoTSol.StatusBarView GetMessageView();

		/// <summary>
		/// Write-only switch: the view cannot report it back, so a caller that needs the value must
		/// keep its own copy.
		/// </summary>
		bool WithSolarsystem { set; }

		string WP_GesamtInvestitionen { get; set; }

		bool WP_GesamtInvestitionen_Valid { set; }

		string Solar_GesamtInvestitionen { get; set; }

		bool Solar_GesamtInvestitionen_Valid { set; }

		string Vergleich_GesamtInvestitionen { get; set; }

		bool Vergleich_GesamtInvestitionen_Valid { set; }

		string WP_Zuschuss { get; set; }

		bool WP_Zuschuss_Valid { set; }

		string Solar_Zuschuss { get; set; }

		bool Solar_Zuschuss_Valid { set; }

		string Vergleich_Zuschuss { get; set; }

		bool Vergleich_Zuschuss_Valid { set; }

		string WP_VerguetungAnpassung { get; set; }

		bool WP_VerguetungAnpassung_Valid { set; }

		string Solar_VerguetungAnpassung { get; set; }

		bool Solar_VerguetungAnpassung_Valid { set; }

		string Vergleich_VerguetungAnpassung { get; set; }

		bool Vergleich_VerguetungAnpassung_Valid { set; }

		string WP_VerguetungBetrag { get; set; }

		/// <summary>
		/// Unit texts exist only for the Betrag fields and are write-only. This one is spelled
		/// WP_VerguetungenBetrag_Unit, unlike Solar_VerguetungBetrag_Unit and
		/// Vergleich_VerguetungBetrag_Unit, so implementers must use that exact name.
		/// </summary>
		string WP_VerguetungenBetrag_Unit { set; }

		bool WP_VerguetungBetrag_Valid { set; }

		string Solar_VerguetungBetrag { get; set; }

		string Solar_VerguetungBetrag_Unit { set; }

		bool Solar_VerguetungBetrag_Valid { set; }

		string Vergleich_VerguetungBetrag { get; set; }

		string Vergleich_VerguetungBetrag_Unit { set; }

		bool Vergleich_VerguetungBetrag_Valid { set; }

		string WP_VerguetungEnergie { get; set; }

		bool WP_VerguetungEnergie_Valid { set; }

		string Solar_VerguetungEnergie { get; set; }

		bool Solar_VerguetungEnergie_Valid { set; }

		string Vergleich_VerguetungEnergie { get; set; }

		bool Vergleich_VerguetungEnergie_Valid { set; }

		/// <summary>
		/// Unlike the _Valid flags, these UserDefined flags can be read back, so the caller can see
		/// how each Energie value is flagged.
		/// </summary>
		bool WP_VerguetungEnergie_UserDefined { get; set; }

		bool Solar_VerguetungEnergie_UserDefined { get; set; }

		bool Vergleich_VerguetungEnergie_UserDefined { get; set; }

		/// <summary>
		/// The Dauer values are ints rather than strings, so they have no _Valid companion and need
		/// no text parsing.
		/// </summary>
		int WP_VerguetungDauer { get; set; }

		int Solar_VerguetungDauer { get; set; }

		int Vergleich_VerguetungDauer { get; set; }
	}
}

namespace QuareTix.GeoTSol.XmlVerarbeitung
{
	/// <summary>
	/// Callback that receives an XmlDocument and returns nothing; any outcome must be written into
	/// the document or kept elsewhere by the handler.
	/// </summary>
	internal delegate void XmlDocumentHandler(XmlDocument xmlDoc);
}

namespace QuareTix.GeoTSol
{
	/// <summary>
	/// ProgrammInfo is pinned to 1, so Registrieren becomes 2. No member has the value 0, so
	/// default(AboutBoxSeite) matches neither name.
	/// </summary>
	public enum AboutBoxSeite
	{
		ProgrammInfo = 1,
		Registrieren
	}

	/// <summary>
	/// Event signature that passes a single AnlagenEntry and returns nothing.
	/// </summary>
	public delegate void AnlagenEntryEventHandler(AnlagenEntry entry);

	public delegate void ButtonSelectedEventHandler();

	public static class Constant
	{
		/// <summary>
		/// Fixed sink-side temperature difference of 5.00. The source-side maxima below differ per
		/// source medium instead.
		/// </summary>
		public const double DeltaT_Senke = 5.00;

		/// <summary>
		/// Multiplying a density by the matching specific heat gives a heat capacity per volume.
		/// For water this is 993 × 4180 = 4,150,740, and for air it is 1.293 × 1005 ≈ 1,299.5.
		/// </summary>
		public const double DichteLuft0 = 1.293;
		public const double DichteWasser38 = 993;

		/// <summary>
		/// Upper limits for the source-side temperature difference: air 7.00, brine 3.65 and water
		/// 4.00.
		/// </summary>
		public const double MaxDeltaT_QuelleLuft = 7.00;

		public const double MaxDeltaT_QuelleSole = 3.65;

		public const double MaxDeltaT_QuelleWasser = 4.00;
		public const double SpezifischeWaermekapazitaetLuft = 1005;
		public const double SpezifischeWaermekapazitaetWasser = 4180;
	}

    /// <summary>
    /// Predicate over one database product that answers true or false, in the shape needed to
    /// filter FbProduct collections.
    /// </summary>
    public delegate bool HasSolarSystem(QuareTix.GeoTSol.Database.FbProduct p);

	/// <summary>
	/// Setters push program, system and file information into the about box, and SetPage chooses
	/// the opening page together with whether the user may switch pages.
	/// </summary>
	public interface IAboutBoxView
	{
		void SetPresenter(AboutBoxPresenter presenter);

		void SetPage(AboutBoxSeite page, bool pageChangeAllowed);

		string ProgrammName { set; }

		System.Drawing.Bitmap ProgrammIcon { set; }

		System.Drawing.Bitmap Firmenlogo { set; }

		string Copyright { set; }

		string Betriebssystem { set; }

		string DotNetVersion { set; }

		/// <summary>
		/// File details arrive as string-to-string pairs, so any formatting of the values happens
		/// before they reach the view.
		/// </summary>
		System.Collections.Generic.IDictionary<string, string> DateiInfos { set; }

		void RefreshRegistrierungsInfos(Lizenzierung lizenzierung);

		/// <summary>
		/// These two members are read-only, so the network licence settings flow from the dialog to
		/// the caller, the opposite direction of the info setters above.
		/// </summary>
		bool NetworkLicenseEnabled { get; }

		string NetworkLicenseServerUrl { get; }
	}

	/// <summary>
	/// Common base for the wizard pages; the main window handles every page through this type.
	/// </summary>
	public interface IAbstractPageView
	{
		/// <summary>
		/// Declared as a pair, as in IMainView, IDbProductSelectionView and IProductFrame, for code
		/// that must stop and restart the view's own event handling.
		/// </summary>
		void SuspendEvents();

		void ResumeEvents();

		string Caption { set; }

		/// <summary>
		/// The page's control. IMainView.ShowPage takes an IAbstractPageView, so this UserControl
		/// is what the main window gets to display.
		/// </summary>
		System.Windows.Forms.UserControl Display { get; }

		void SetFocusedControl();
	}

	public interface IAnlagenauswahlPageView : IAbstractPageView
	{
		void SetPresenter(AnlagenauswahlPagePresenter presenter);

		QuareTix.GeoTSol.Models.WaermequellenTyp Quelle { get; set; }

		bool PhotovoltaikFuerWaermepumpe { get; set; }

		bool PhotovoltaikFuerHeizstab { get; set; }

		bool PhotovoltaikFuerQuellenseitigePumpen { get; set; }

		bool PhotovoltaikFuerSolarkreispumpe { get; set; }

		/// <summary>
		/// The four Photovoltaik usage flags are matched by three Enabled flags for Solarkreis,
		/// Heizstab and Quellenpumpen. The Waermepumpe flag has no Enabled switch.
		/// </summary>
		bool PvSolarkreisEnabled { get; set; }

		bool PvHeizstabEnabled { get; set; }

		bool PvQuellenpumpenEnabled { get; set; }

		/// <summary>
		/// Receives a finished bitmap and its display name together, so the picture and label are
		/// replaced in one call.
		/// </summary>
		void SetCurrentSystem(System.Drawing.Bitmap bitmap, string visibleSystemName);
	}

	/// <summary>
	/// Because it extends IProductFrame, it also carries Editable and the event suspension pair.
	/// </summary>
	public interface ICommonProductFrame : IProductFrame
	{
		void SetPresenter(CommonProductFramePresenter presenter);

		/// <summary>
		/// Companies arrive as FbCompany records, but the selection is read and written as a Guid
		/// through Company, not as an object.
		/// </summary>
		void SetCompanies(System.Collections.Generic.IEnumerable<QuareTix.GeoTSol.Database.FbCompany> companies);

		string Name { get; set; }

		bool Name_Valid { set; }

		System.Guid Company { get; set; }

		string CompanyInternetUrl { set; }

		System.Guid ID { set; }

		string Description { get; set; }

		bool ProductVisible { get; set; }

		/// <summary>
		/// Creation and update stamps are write-only strings, so any date formatting happens before
		/// they reach the view.
		/// </summary>
		string UpdatedAt { set; }

		string UpdatedBy { set; }

		string CreatedAt { set; }

		string CreatedBy { set; }
	}


	public interface IDbCompanyView
	{
		void SetPresenter(DbCompanyPresenter presenter);

		void ViewClose();

		string FormTitle { set; }

		/// <summary>
		/// Write-only flag; the dialog learns whether the company is user-defined but cannot report
		/// a change to it.
		/// </summary>
		bool IsUserdefined { set; }

		string CompanyName { get; set; }

		string InternetUrl { get; set; }
	}

	public interface IDbProductSelectionView
	{
		void SetPresenter(DbProductSelectionPresenter presenter);

		void SetFormTitle(string txt);

		void SuspendEvents();

		void ResumeEvents();

		void Close();

		/// <summary>
		/// These write-only permission switches control which actions the dialog offers, and none
		/// of them can be read back.
		/// </summary>
		bool UserDefinedProductsAllowed { set; }

		bool AddingCompaniesAllowed { set; }

		bool ExportAllowed { set; }

		bool ImportAllowed { set; }

		bool MultiSelectionAllowed { set; }

		bool SelectionAllowed { set; }

		/// <summary>
		/// The two filter checkboxes are read-only here, so the caller asks the view for their
		/// state rather than setting them.
		/// </summary>
		bool ShowOnlyUserDefinedProducts { get; }

		bool ShowOnlyFavorites { get; }

		bool DatabaseMaintenanceMode { set; }

		/// <summary>
		/// Search columns and the initial column are set by the caller, while the user's choice
		/// comes back through Suchspalte and Suchtext.
		/// </summary>
		System.Collections.Generic.IEnumerable<SelectionColumn> SearchColumns { set; }

		string InitialSearchColumn { set; }

		bool ProductTypesEnabled { set; }

		string SelectedProductType { get; set; }

		System.Collections.Generic.IEnumerable<string> ProductTypes { set; }

		System.Collections.Generic.IEnumerable<QuareTix.GeoTSol.Database.FbCompany> Companies { set; }

		System.Guid SelectedCompanyId { get; set; }

		/// <summary>
		/// Single selection is read and written as a Guid. SelectedProductIDs below is read-only
		/// and returns an enumerable of Guids for use with MultiSelectionAllowed.
		/// </summary>
		System.Guid SelectedProductID { get; set; }

		System.Collections.Generic.IEnumerable<System.Guid> SelectedProductIDs { get; }

		/// <summary>
		/// alreadySorted defaults to false, so callers that pass only the DataView get the view's
		/// normal sorting behaviour.
		/// </summary>
		void SetProducts(System.Data.DataView products, bool alreadySorted = false);

		void SetColumns(System.Collections.Generic.IEnumerable<SelectionColumn> columns);

		string Suchspalte { get; }

		string Suchtext { get; }

		/// <summary>
		/// The caller decides when to open each context menu, and the separate Enabled setters
		/// choose which entries are active.
		/// </summary>
		void ShowProductContextMenu();

		bool ProductContextMenuEditProductEnabled { set; }

		bool ProductContextMenuRemoveProductEnabled { set; }

		bool ProductContextMenuCopyProductEnabled { set; }

		bool EnableProductTypeChange { set; }

		void ShowCompanyContextMenu();

		bool CompanyContextMenuRemoveEnabled { set; }
	}

	public interface IDbProductView
	{
		void SetPresenter(DbProductPresenter presenter);

		void ViewClose();

		string FormTitle { set; }

		void SetEditableState(bool editable);

		/// <summary>
		/// Pages are plain UserControls added one at a time, and SetEditableState applies
		/// editability to the whole dialog.
		/// </summary>
		void AddPage(System.Windows.Forms.UserControl page);
	}

	public interface IEinsatzgrenzenWaermepumpeFrame : IProductFrame
	{
		void SetPresenter(EinsatzgrenzenWaermepumpeFramePresenter presenter);

		string VpNennQuelle { get; set; }

		string VpNennQuelle_Unit { get; set; }

		bool VpNennQuelle_Valid { set; }

		string VpMinSenke { get; set; }

		string VpMinSenke_Unit { get; set; }

		bool VpMinSenke_Valid { set; }

		string VpNennSenke { get; set; }

		string VpNennSenke_Unit { get; set; }

		bool VpNennSenke_Valid { set; }

		string VpMaxSenke { get; set; }

		string VpMaxSenke_Unit { get; set; }

		bool VpMaxSenke_Valid { set; }

		/// <summary>
		/// A single write-only flag for the whole temperature group, separate from the per-field
		/// _Valid flags.
		/// </summary>
		bool EinsatzTemperaturenValid { set; }

		/// <summary>
		/// Limit temperatures are addressed by the int index nr for both source and sink, each with
		/// its own get, set and _Valid call. NrEinsatzgrenzen is read and written alongside them.
		/// </summary>
		void SetTGrenzQuelle(int nr, string wert);

		string GetTGrenzQuelle(int nr);

		void SetTGrenzQuelle_Valid(int nr, bool valid);

		void SetTGrenzSenke(int nr, string wert);

		string GetTGrenzSenke(int nr);

		void SetTGrenzSenke_Valid(int nr, bool valid);

		int NrEinsatzgrenzen { get; set; }
	}

	public interface IErdwaermekollektorPageView : IAbstractPageView
	{
		void SetPresenter(ErdwaermekollektorPagePresenter presenter);

		/// <summary>
		/// Kaelteleistung and Entzugsleistung values are write-only here, so the view only displays
		/// them. The Erdwaermesonde page makes SpezEntzugsleistung editable instead.
		/// </summary>
		string PKaelteleistung { set; }

		string PKaelteleistung_Unit { set; }

		string SpezEntzugsleistung { set; }

		string SpezEntzugsleistung_Unit { set; }

		string ErdkollektorFlaeche { get; set; }

		string ErdkollektorFlaeche_Unit { get; set; }

		bool ErdkollektorFlaeche_Valid { set; }

		string ErdkollektorVerlegetiefe { get; set; }

		string ErdkollektorVerlegetiefe_Unit { get; set; }

		bool ErdkollektorVerlegetiefe_Valid { set; }

		string ErdkollektorGlykolanteil { get; set; }

		string ErdkollektorGlykolanteil_Unit { get; set; }

		bool ErdkollektorGlykolanteil_Valid { set; }

		string NennleistungSolepumpe { get; set; }

		string NennleistungSolepumpe_Unit { get; set; }

		bool NennleistungSolepumpe_Valid { set; }

		string VolumenstromSolepumpe { get; set; }

		string VolumenstromSolepumpe_Unit { get; set; }

		bool VolumenstromSolepumpe_Valid { set; }

		string ErdreichGrundwassertiefe { get; set; }

		string ErdreichGrundwassertiefe_Unit { get; set; }

		bool ErdreichGrundwassertiefe_Valid { set; }

		string ErdreichGrundwassertemperatur { get; set; }

		/// <summary>
		/// Unlike the other unit texts on this page, the Grundwassertemperatur unit is write-only.
		/// </summary>
		string ErdreichGrundwassertemperatur_Unit { set; }

		bool ErdreichGrundwassertemperatur_Valid { set; }

		string ErdreichSpezKapazitaet { get; set; }

		string ErdreichSpezKapazitaet_Unit { get; set; }

		bool ErdreichSpezKapazitaet_Valid { set; }

		string ErdreichLeitfaehigkeit { get; set; }

		string ErdreichLeitfaehigkeit_Unit { get; set; }

		bool ErdreichLeitfaehigkeit_Valid { set; }

		string ErdreichWasseranteil { get; set; }

		string ErdreichWasseranteil_Unit { get; set; }

		bool ErdreichWasseranteil_Valid { set; }

		/// <summary>
		/// Soil types arrive as FbBodenart records, and the selection is exchanged as an int ID.
		/// </summary>
		void SetBodenarten(System.Collections.Generic.IEnumerable<QuareTix.GeoTSol.Database.FbBodenart> bodenarten);

		int SelectedBodenartID { get; set; }
	}

	public interface IErdwaermesondePageView : IAbstractPageView
	{
		void SetPresenter(ErdwaermesondePagePresenter presenter);

		string PKaelteleistung { set; }

		string PKaelteleistung_Unit { set; }

		/// <summary>
		/// Read-write with a _Valid flag, unlike the display-only SpezEntzugsleistung on the
		/// Erdwaermekollektor page.
		/// </summary>
		string SpezEntzugsleistung { get; set; }

		string SpezEntzugsleistung_Unit { get; set; }

		bool SpezEntzugsleistung_Valid { set; }

		string MaxBohrtiefe { get; set; }

		string MaxBohrtiefe_Unit { get; set; }

		bool MaxBohrtiefe_Valid { set; }

		/// <summary>
		/// The required probe length is write-only: the user can read it on screen but cannot
		/// change it here.
		/// </summary>
		string ErforderlicheSondenlaenge { set; }

		string ErforderlicheSondenlaenge_Unit { set; }

		int AnzahlBohrungen { get; set; }

		string Bohrtiefe { get; set; }

		string Bohrtiefe_Unit { get; set; }

		bool Bohrtiefe_Valid { set; }

		string Bohrlochdurchmesser { get; set; }

		string Bohrlochdurchmesser_Unit { get; set; }

		bool Bohrlochdurchmesser_Valid { set; }

		/// <summary>
		/// Choices are set as a list of strings, while the selection is exchanged as an int, for
		/// both Bauart and Fuellmaterial.
		/// </summary>
		System.Collections.Generic.IList<string> EWS_Bauarten { set; }

		int EWS_Bauart { get; set; }

		System.Collections.Generic.IList<string> EWS_Fuellmaterialien { set; }

		int EWS_Fuellmaterial { get; set; }

		string NennleistungSolepumpe { get; set; }

		string NennleistungSolepumpe_Unit { get; set; }

		bool NennleistungSolepumpe_Valid { set; }

		string VolumenstromSolepumpe { get; set; }

		string VolumenstromSolepumpe_Unit { get; set; }

		bool VolumenstromSolepumpe_Valid { set; }

		string SondeGlykolanteil { get; set; }

		string SondeGlykolanteil_Unit { get; set; }

		bool SondeGlykolanteil_Valid { set; }

		string ErdreichTemperatur { get; set; }

		string ErdreichTemperatur_Unit { get; set; }

		bool ErdreichTemperatur_Valid { set; }

		bool EnableDimension { set; }
	}

	public interface IExportPVSolView
	{
		void SetPresenter(ExportPVSolPresenter presenter);

		void Close();

		void Hide();

		/// <summary>
		/// Exposes the dialog as an IWin32Window, the type WinForms uses for owner windows, so
		/// other dialogs can be parented to it.
		/// </summary>
		System.Windows.Forms.IWin32Window AsIWin32Window { get; }

		/// <summary>
		/// The only member here that is read and written as an object; the energy fields below are
		/// write-only text.
		/// </summary>
		ExportPVsolDataSeries DataSeries { get; set; }

		bool EnableHeizstabExport { set; }

		bool EnableQuellenpumpeExport { set; }

		bool EnableSolarkreispumpeExport { set; }

		bool EnablePVHaushaltsverbrauchExport { set; }

		bool EnableExportButton { set; }

		string HeizstabEnergie { set; }

		string QuellenpumpeEnergie { set; }

		string SolarkreispumpeEnergie { set; }

		string WaermepumpeEnergie { set; }

		string PVHaushaltsEnergie { set; }
	}

	public interface IGraphViewerPageView : IAbstractPageView
	{
		void SetPresenter(GraphViewerPagePresenter presenter);

		/// <summary>
		/// The view reports its drawing size and accepts a finished Bitmap, so the diagram is
		/// rendered outside the view.
		/// </summary>
		QuareTix.Drawing.DrawingSize DiagramSize { get; }

		void SetDiagramm(System.Drawing.Bitmap bmp);

		/// <summary>
		/// The display range and resolution are passed together as Intervall values, along with an
		/// int start time.
		/// </summary>
		void SetAnzeigebereichUndAufloesung(QuareTix.Common.Intervall anzeigebereich, QuareTix.Common.Intervall aufloesung, int startTime);

		void InitDatenreihen(QuareTix.GeoTSol.Models.Results results);

		void SelectDatenreihe(QuareTix.GeoTSol.Models.Result result);

		Profil SelectedProfil { get; set; }

		void ClearProfiles();

		void SetPredefinedProfiles(ProfilListe graphProfiles);

		void SetUserDefinedProfiles(ProfilListe graphProfiles);

		bool IsUserDefinedProfile { set; }

		/// <summary>
		/// A single call passes both whether the maximum number of series is reached and the list
		/// of y-axis units, so the view can enable series in one step.
		/// </summary>
		void EnableDatenreihen(bool maxCountReached, System.Collections.Generic.List<QuareTix.Common.UnitConversion.Unit> yEinheiten);

		void DeselectAllDatenreihen();

		/// <summary>
		/// The caller supplies the current diagram type and whether moving up and down is allowed,
		/// and the menu's enabled entries follow those flags.
		/// </summary>
		void ShowDatenreiheLengendeContextMenu(QuareTix.Drawing.DiagramBuilder.DiagramType currentDiagramType, bool moveUpEnabled, bool moveDownEnabled);

		void ShowProfilContextMenu(Profil profil);
	}

	public interface IGrundwasserPageView : IAbstractPageView
	{
		void SetPresenter(GrundwasserPagePresenter presenter);

		string MinTemperatur { get; set; }

		string MinTemperatur_Unit { get; set; }

		bool MinTemperatur_Valid { set; }

		string MaxTemperatur { get; set; }

		string MaxTemperatur_Unit { get; set; }

		bool MaxTemperatur_Valid { set; }

		/// <summary>
		/// The day of minimum temperature is an int, so it has no unit text and no _Valid flag.
		/// </summary>
		int TagMinTemperatur { get; set; }

		/// <summary>
		/// Switches the Zwischenkreis input fields on or off as a group.
		/// </summary>
		void EnableZwischenkreis(bool enabled);

		string NennleistungGrundwasserpumpe { get; set; }

		string NennleistungGrundwasserpumpe_Unit { get; set; }

		bool NennleistungGrundwasserpumpe_Valid { set; }

		string VolumenstromGrundwasserpumpe { get; set; }

		string VolumenstromGrundwasserpumpe_Unit { get; set; }

		bool VolumenstromGrundwasserpumpe_Valid { set; }

		string NennleistungZwischenkreispumpe { get; set; }

		string NennleistungZwischenkreispumpe_Unit { get; set; }

		bool NennleistungZwischenkreispumpe_Valid { set; }

		string ZwischenkreisTemperaturabsenkung { get; set; }

		string ZwischenkreisTemperaturabsenkung_Unit { get; set; }

		bool ZwischenkreisTemperaturabsenkung_Valid { set; }
	}

	public interface IHeizungPageView : IAbstractPageView
	{
		void SetPresenter(HeizungPagePresenter presenter);

		/// <summary>
		/// Low-temperature (NT) and high-temperature (HT) circuits each have a share or flow and
		/// return fields, and EnableHTInput and EnableNTInput gate each group.
		/// </summary>
		string AnteilNT { get; set; }

		string AnteilNT_Unit { get; set; }

		bool AnteilNT_Valid { set; }

		string TVorlaufNT { get; set; }

		string TVorlaufNT_Unit { get; set; }

		bool TVorlaufNT_Valid { set; }

		string TRuecklaufNT { get; set; }

		string TRuecklaufNT_Unit { get; set; }

		bool TRuecklaufNT_Valid { set; }

		string TVorlaufHT { get; set; }

		string TVorlaufHT_Unit { get; set; }

		bool TVorlaufHT_Valid { set; }

		string TRuecklaufHT { get; set; }

		string TRuecklaufHT_Unit { get; set; }

		bool TRuecklaufHT_Valid { set; }

		bool EnableHTInput { set; }

		bool EnableNTInput { set; }

		/// <summary>
		/// Bedarfseingabe is a typed model value that can be read and set, unlike the string fields
		/// around it.
		/// </summary>
		QuareTix.GeoTSol.Models.HeizungBedarfseingabe Bedarfseingabe { get; set; }

		string Heizlast { get; set; }

		string Heizlast_Unit { get; set; }

		bool Heizlast_Valid { set; }

		string ErzeugerabgabeJahressumme { get; set; }

		string ErzeugerabgabeJahressumme_Unit { get; set; }

		bool ErzeugerabgabeJahressumme_Valid { set; }

		string BeheizteNutzflaeche { get; set; }

		string BeheizteNutzflaeche_Unit { get; set; }

		bool BeheizteNutzflaeche_Valid { set; }

		string Rauminnentemperatur { get; set; }

		string Rauminnentemperatur_Unit { get; set; }

		bool Rauminnentemperatur_Valid { set; }

		/// <summary>
		/// Choices are set as ComboboxItemWithValue items, but the selected Heizgrenztemperatur is
		/// exchanged as a string with its own unit and validity.
		/// </summary>
		System.Collections.Generic.IEnumerable<ComboboxItemWithValue> HeizgrenztemperaturenListe { set; }

		string Heizgrenztemperatur { get; set; }

		string Heizgrenztemperatur_Unit { get; set; }

		bool Heizgrenztemperatur_Valid { set; }

		string Normaussentemperatur { get; set; }

		string Normaussentemperatur_Unit { get; set; }

		bool Normaussentemperatur_Valid { set; }

		/// <summary>
		/// The specific heat load and the specific annual heating demand are write-only outputs
		/// with unit texts and no _Valid flags.
		/// </summary>
		string SpezHeizlast { set; }

		string SpezHeizlast_Unit { set; }

		string SpezJahresheizwaermebedarf { set; }

		string SpezJahresheizwaermebedarf_Unit { set; }

		void EnableBedarfseingabe();
	}

	public interface IKollektorPageView : IAbstractPageView
	{
		void SetPresenter(KollektorPagePresenter presenter);

		/// <summary>
		/// Manufacturer, product, design and area arrive as write-only strings, so the collector is
		/// chosen somewhere other than these fields.
		/// </summary>
		string Unternehmen { set; }

		string Produkt { set; }

		string Bauart { set; }

		string Gesamtbruttoflaeche { set; }

		string GesamtbruttoflaecheUnit { set; }

		bool HatSolarKeymark { set; }

		string Aufstellwinkel { get; set; }

		string Aufstellwinkel_Unit { get; set; }

		bool Aufstellwinkel_Valid { set; }

		string Ausrichtung { get; set; }

		string Ausrichtung_Unit { get; set; }

		bool Ausrichtung_Valid { set; }

		string Azimut { set; }

		string Azimut_Unit { set; }

		string Hemisphaere { set; }

		string RohrlaengeInnen { get; set; }

		string RohrlaengeInnen_Unit { get; set; }

		bool RohrlaengeInnen_Valid { set; }

		string RohrlaengeAussen { get; set; }

		string RohrlaengeAussen_Unit { get; set; }

		bool RohrlaengeAussen_Valid { set; }

		/// <summary>
		/// The view reports its picture size as an int so that the orientation and mounting bitmaps
		/// can be produced at that size.
		/// </summary>
		int KollektorPicDimension { get; }

		System.Drawing.Bitmap KollektorAusrichtung { set; }

		System.Drawing.Bitmap KollektorAufstellung { set; }

		int Anzahl { get; set; }

		string NennleistungSolarkreispumpe { get; set; }

		string NennleistungSolarkreispumpe_Unit { get; set; }

		bool NennleistungSolarkreispumpe_Valid { set; }
	}

	/// <summary>
	/// Because it extends IWin32Window, the main view can serve directly as the owner for other
	/// dialogs.
	/// </summary>
	public interface IMainView : System.Windows.Forms.IWin32Window
	{
		/// <summary>
		/// Window position, size and state are read-write, so a caller can read the geometry and
		/// later restore it.
		/// </summary>
		int Left { get; set; }

		int Top { get; set; }

		int Width { get; set; }

		int Height { get; set; }

		System.Windows.Forms.FormWindowState WindowState { get; set; }

		/// <summary>
		/// MinHorizontalSplitterDistance is read-only and lets a caller check a stored splitter
		/// position against the view's lower bound.
		/// </summary>
		int HorizontalSplitterDistance { get; set; }

		int MinHorizontalSplitterDistance { get; }

		void SuspendEvents();

		void ResumeEvents();

		void SetPresenter(MainPresenter presenter);

		void AddStatusBar(StatusBarView sb);

		void AddStatusPanel(StatusPanelView sp);

		void AddNavigationButtons(NavigationButtons bp);

		void SetLanguageMenu(System.Collections.Generic.IEnumerable<Localization> sprachen);

		void SetLanguage(Localization locale);

		void SetMainFormText(string text);

		/// <summary>
		/// Recent projects are passed as a List&lt;string&gt; of entries in the order the caller
		/// supplies.
		/// </summary>
		void SetLetzteProjekte(System.Collections.Generic.List<string> projekte);

		string HelpTopicID { set; }

		bool CheckForUpdatesEnabled { set; }

		void SetDatabaseMaintenanceMode(bool enabled);

		void ShowPage(IAbstractPageView page);

		void Translate();
	}

	public interface IOptionsView
	{
		void Close();

		void SetPresenter(OptionsPresenter presenter);

		void SetPage(OptionenSeite seite);

		string Bearbeiter { get; set; }

		string Unternehmen { get; set; }

		string Adresse { get; set; }

		string Telefon { get; set; }

		string Telefax { get; set; }

		string Email { get; set; }

		/// <summary>
		/// The logo is write-only, while the contact text fields above can be read back.
		/// </summary>
		System.Drawing.Bitmap Firmenlogo { set; }

		bool UpdateEnabled { get; set; }

		bool CheckForUpdatesEnabled { set; }

		string VerzeichnisProjekte { set; }

		string VerzeichnisBerichte { set; }

		/// <summary>
		/// The two tracking flags are read-write, so the dialog returns the user's choice to the
		/// caller.
		/// </summary>
		bool TrackingIstAktiviert { get; set; }

		bool TrackingNachfragenVerboten { get; set; }
	}

	public interface IPhotovoltaikPageView : IAbstractPageView
	{
		void SetPresenter(PhotovoltaikPagePresenter presenter);

		string Gesamtbruttoflaeche { set; }

		string Gesamtbruttoflaeche_Unit { set; }

		string GesamtLeistung { set; }

		string GesamtLeistung_Unit { set; }

		string PvModulLeistung { set; }

		string PvModulLeistung_Unit { set; }

		string PvModulWirkungsgrad { set; }

		string PvModulWirkungsgrad_Unit { set; }

		string Aufstellwinkel { get; set; }

		string Aufstellwinkel_Unit { get; set; }

		bool Aufstellwinkel_Valid { set; }

		string Ausrichtung { get; set; }

		string Ausrichtung_Unit { get; set; }

		bool Ausrichtung_Valid { set; }

		string Azimut { set; }

		string Azimut_Unit { set; }

		string Hemisphaere { set; }

		/// <summary>
		/// The view reports its picture size so that the orientation and mounting bitmaps can be
		/// produced at that size, as on the Kollektor page.
		/// </summary>
		int PicDimension { get; }

		System.Drawing.Bitmap KollektorAusrichtung { set; }

		System.Drawing.Bitmap KollektorAufstellung { set; }

		/// <summary>
		/// Module choices are set as ComboboxItemWithValue items, but the selection is exchanged as
		/// a StandardPvModul value.
		/// </summary>
		System.Collections.Generic.IEnumerable<ComboboxItemWithValue> PvModulListe { set; }

		QuareTix.GeoTSol.Deklarationen.StandardPvModul Modultyp { get; set; }

		int Anzahl { get; set; }

		/// <summary>
		/// Takes mitSpeicher when enabling the optimisation inputs, and the two Speichertemperatur
		/// flags can be read back afterwards.
		/// </summary>
		void EnablePvOptimierung(bool mitSpeicher);

		bool MitSpeichertemperaturAnhebung { get; set; }

		bool MitSpeichertemperaturAbsenkung { get; set; }
	}

	/// <summary>
	/// Base for ICommonProductFrame, IEinsatzgrenzenWaermepumpeFrame and
	/// IPruefpunkteWaermepumpeFrame, so all three share the write-only Editable switch and the
	/// event suspension pair.
	/// </summary>
	public interface IProductFrame
	{
		bool Editable { set; }

		void SuspendEvents();

		void ResumeEvents();
	}

	public interface IProjektberichtPageView : IAbstractPageView
	{
		void SetPresenter(ProjektberichtPagePresenter presenter);

		/// <summary>
		/// The preview loads the PDF from a file path, and ReportPreviewUnload is the separate call
		/// that releases it.
		/// </summary>
		void ShowReport(string pdfFilePath);

		void ReportPreviewUnload();

		/// <summary>
		/// Both calls take the user and system profile lists as a pair, in that order.
		/// </summary>
		void SetDiagrammGraphProfiles(ProfilListe userGraphprofiles, ProfilListe systemGraphprofiles);

		void CreateDiagrammGraphNodes(ProfilListe userGraphprofiles, ProfilListe systemGraphprofiles);

		void SetProfileNames(System.Collections.Generic.List<string> names, string selectedName);

		void RemoveProfileEnabel(bool enable);

		void ShowRefreshPreview(bool showHint);

		void SetRefreshCheckbox(bool value);

		void SetTestversion(bool testversion);

		void SetReportContent(QuareTix.GeoTSol.Src.Report.ReportProfile profile);

		/// <summary>
		/// GetReportContent returns void and receives a ReportProfile, so it reports the view's
		/// settings by filling in the object passed to it.
		/// </summary>
		void GetReportContent(QuareTix.GeoTSol.Src.Report.ReportProfile profile);
	}

	public interface IProjektdatenPageView : IAbstractPageView
	{
		void SetPresenter(ProjektdatenPagePresenter presenter);

		void ResetKlimadatenauswahl();

		string Projekttitel { get; set; }

		string Angebotsnummer { get; set; }

		string Kundenname { get; set; }

		string Projektbeschreibung { get; set; }

		/// <summary>
		/// The climate data text is write-only, and ResetKlimadatenauswahl clears the selection
		/// through its own call.
		/// </summary>
		string Klimadaten { set; }

		string Anlagenstandort { get; set; }

		string Kundenadresse { get; set; }

		System.Drawing.Bitmap Projektabbildung { set; }

		/// <summary>
		/// The simulation and recording intervals are ints, so they have no unit text or _Valid
		/// flag.
		/// </summary>
		int SimulationInterval { get; set; }

		int RecordingInterval { get; set; }
	}

	public interface IPruefpunkteWaermepumpeFrame : IProductFrame
	{
		void SetPresenter(PruefpunkteWaermepumpeFramePresenter presenter);

		/// <summary>
		/// Test points are cleared and then added by name. After that, ShowPruefpunkt and
		/// ReadPruefpunkt address each one by the int nr.
		/// </summary>
		void ClearPruefpunkte();

		void AddPruefpunkt(string name);

		/// <summary>
		/// Writes one point in a single call, passing its heat output, electrical power and COP as
		/// strings. Heat output and power each come with a unit and a validity flag, and
		/// Nennleistungspunkt marks that point.
		/// </summary>
		void ShowPruefpunkt(int nr, string Q, string Qunit, bool Qvalid, string Pel, string PelUnit, bool PelValid, string COP, bool Nennleistungspunkt);

		/// <summary>
		/// Reading returns the heat output, its unit and the COP as out strings; electrical power
		/// is not among the outputs.
		/// </summary>
		void ReadPruefpunkt(int nr, out string Q, out string Qunit, out string COP);

		bool BAFAListe { get; set; }

		bool Inverter { get; set; }

		string HeizstabLeistung { get; set; }

		/// <summary>
		/// Takes a point number and returns a bool answer for that single point.
		/// </summary>
		bool PruefpunktGenerieren(int nr);
	}
}
