/*
 * Enumerations of product classes and groups, Pruefpunkt types, Speicher connection, sensor and WT
 * types, and several numbered categories. Several enums give more than one name to the same
 * number, so turning a value back into text may yield any of its names, while parsing any of those
 * names gives the same value. A member without an explicit value takes the previous value plus
 * one.
 */
namespace QuareTix.GeoTSol.Database
{

   /// <summary>
   /// The 18 main members take the values 0 to 17 in declaration order, from NichtDefiniert 0
   /// through Kombispeicher 17.
   /// </summary>
   public enum FbProductClass
   {
      NichtDefiniert,
      Kessel,
      Flachkollektor,
      Roehrenkollektor,
      Absorbermatte,
      SoleWasserWaermepumpe,
      WasserWasserWaermepumpe,
      LuftWasserWaermepumpe,
      Luftkollektor,
      SystemTemplates,
      /// <summary>
      /// Fresnelkollektor and Parabolrinne keep the values 10 and 11 even though the 6 to 7
      /// conversion drops the FRESNELKOLLEKTOR and PARABOLKOLLEKTOR procedures and tables.
      /// </summary>
      Fresnelkollektor,
      Parabolrinne,
      HeizungspufferspeicherOhneWT,
      HeizungspufferspeicherMitWT,
      TrinkwasserspeicherOhneWT,
      TrinkwasserspeicherMonovalent,
      TrinkwasserspeicherBivalent,
      /// <summary>
      /// The values are implicit, so inserting a main member anywhere except after Kombispeicher
      /// renumbers every main member below it.
      /// </summary>
      Kombispeicher,

      // Names of the same classes used by older parts of the program.
      UNDEFINED = NichtDefiniert,
      Flach = Flachkollektor,
      Roehren = Roehrenkollektor,
      Röhrenkollektor = Roehrenkollektor,
      Abs = Absorbermatte,
      Air = Luftkollektor,
      Sole = SoleWasserWaermepumpe,
      /// <summary>
      /// Six names in this block map to SoleWasserWaermepumpe, value 5, and six map to each of the
      /// other two pump classes.
      /// </summary>
      Earth2Water = SoleWasserWaermepumpe,
      HeatPumpBrineWater = SoleWasserWaermepumpe,
      WpSoleWasser = SoleWasserWaermepumpe,
      SolarHybrid = SoleWasserWaermepumpe,
      Big = SoleWasserWaermepumpe,
      Wasser = WasserWasserWaermepumpe,
      BrineWater = WasserWasserWaermepumpe,
      HeatPumpWaterWater = WasserWasserWaermepumpe,
      WpWasserWasser = WasserWasserWaermepumpe,
      SolarWater = WasserWasserWaermepumpe,
      Compact = WasserWasserWaermepumpe,
      Luft = LuftWasserWaermepumpe,
      Air2Water = LuftWasserWaermepumpe,
      HeatPumpAirWater = LuftWasserWaermepumpe,
      WpLuftWasser = LuftWasserWaermepumpe,
      SolarAir = LuftWasserWaermepumpe,
      ACS = LuftWasserWaermepumpe,
      Pufferspeicher = HeizungspufferspeicherOhneWT,
      PufferSpeicherAuerd = HeizungspufferspeicherOhneWT,
      PuffereinschichtSandwich = HeizungspufferspeicherOhneWT,
      ZweiwendigGemischt = HeizungspufferspeicherOhneWT,
      PufferspeicherSolar = HeizungspufferspeicherMitWT,
      GlasAuERDSehrEffizient = HeizungspufferspeicherMitWT,
      PuffermehrschichtSandwich = HeizungspufferspeicherMitWT,
      SchichtungEinwendigLiegend = HeizungspufferspeicherMitWT,
      StahlAuERDUniverasal = TrinkwasserspeicherOhneWT,
      WWeinschichtSandwich = TrinkwasserspeicherOhneWT,
      EinwendigGemischt = TrinkwasserspeicherOhneWT,
      Trinkwasserspeicher = TrinkwasserspeicherMonovalent,
      EdelstahlAuERDUniverasal = TrinkwasserspeicherMonovalent,
      WWmehrschichtSandwich = TrinkwasserspeicherMonovalent,
      SchichtungEinwendigStehend = TrinkwasserspeicherMonovalent,
      TrinkwasserspeicherSolar = TrinkwasserspeicherBivalent,
      GlasAuERDUniverasal = TrinkwasserspeicherBivalent,
      Solaranlage = TrinkwasserspeicherBivalent,
      SchichtungZweiwendigStehend = TrinkwasserspeicherBivalent,
      PufferSpeicherOhneAuerdIndustrie = Kombispeicher,
      PuffermehrschichtSchicht = Kombispeicher,
      SchichtungZweiwendigLiegend = Kombispeicher,

      // Classes named by project conversions that this database has no products of.
      PVT = 100,
      PVT_UNGLAZED,
      PVT_GLAZED,
      PVT_CONCENTRATING,
      PVT_FACADE,
      PVT_IN_ROOF,
      PVT_INTEGRATED_ROOFTOP,
      SsUgs,
      SsCooling,
      SsRemediation,
      SsIndustrial,
      SsGeophysical,
   }

   /// <summary>
   /// The main groups take 0 to 6; HeatPump and heatpump differ only in case, and both equal
   /// Waermepumpen, 3.
   /// </summary>
   public enum FbProductGroup
   {
      NichtDefiniert = 0,
      Kollektoren,
      Kessel,
      Waermepumpen,
      SystemTemplates,
      Luftkollektoren,
      Speicher,

      // Older names of the same groups.
      Kollektor = Kollektoren,
      HeatPump = Waermepumpen,
      heatpump = Waermepumpen,
      Water = Speicher,
   }

   /// <summary>
   /// Values 0 to 7 in order; DIN14511_Nennleistungspunkt is 4 and Nennleistungspunkt is 7, two
   /// different values.
   /// </summary>
   public enum FbPruefpunktTyp
   {
      Undefined,
      Normal,
      DIN14825_Bivalent,
      DIN14825_TOL,
      DIN14511_Nennleistungspunkt,
      UserDefined,
      Hilfspunkt,
      Nennleistungspunkt
   }

   /// <summary>
   /// Connections take 0 to 10, from KollektorOben through TrinkwasserZirkRL; KaltwasserUnten is
   /// another name for TrinkwasserUnten, 9.
   /// </summary>
   public enum FbSpeicherAnschlussTyp
   {
      KollektorOben,
      KollektorUnten,
      NachheizungOben,
      NachheizungUnten,
      HeizungOben,
      HeizungMitte,
      HeizungUnten,
      TrinkwasserOben,
      TrinkwasserMitte,
      TrinkwasserUnten,
      TrinkwasserZirkRL,

      // Older names of the same connections.
      Kollektor_vl = KollektorOben,
      Kollektor_rl = KollektorUnten,
      Nachheizung_vl = NachheizungOben,
      Nachheizung_rl = NachheizungUnten,
      KaltwasserUnten = TrinkwasserUnten
   }

   /// <summary>
   /// Values 0 to 7; the aliases Kollektor, NachheizungTop and NachheizungBottom equal 0, 2 and 3.
   /// </summary>
   public enum FbSpeicherFuehlerTyp
   {
      KollektorEinAus,
      KollektorMax,
      NachheizungEin,
      NachheizungAus,
      HeizungEin,
      HeizungAus,
      Ruecklaufanhebung,
      Umschaltventil,

      // Older names of the same sensors.
      Kollektor = KollektorEinAus,
      NachheizungTop = NachheizungEin,
      NachheizungBottom = NachheizungAus
   }

   /// <summary>
   /// Waermeubertrager is 0, Lanze 1 and Tank 2.
   /// </summary>
   public enum FbSpeicherWTTyp
   {
      Waermeubertrager,
      Lanze,
      Tank
   }

   /// <summary>
   /// Undefined is 0, matching the DEFAULT 0 of the STROMVERSORGUNG column added in the 5 to 6
   /// conversion.
   /// </summary>
   public enum FbStromversorgung
   {
      Undefined=0,
      Wechselstrom_1x230V=1,
      Drehstrom_3x230V=2,
      Drehstrom_3x400V=3,
   }

   /// <summary>
   /// Cold is 2 and Average is 3, so the declared numbers, not the member order, must be kept;
   /// Undefined 0 matches the KLIMA_KATEGORIE column default.
   /// </summary>
   public enum FbKlimaKategorie
   {
      Undefined = 0,
      Warm = 1,
      Cold = 2,
      Average = 3
   }

   /// <summary>
   /// Undefined 0 matches the default of the TEMPERATUR_KATEGORIE column, and Low_35 and Medium_55
   /// are 1 and 2.
   /// </summary>
   public enum FbTemperaturKategorie
   {
      Undefined = 0,
      Low_35 = 1,
      Medium_55 = 2,
   }
}
