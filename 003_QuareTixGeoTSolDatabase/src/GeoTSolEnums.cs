namespace QuareTix.GeoTSol.Database
{

   /// <summary>
   /// These values have no explicit numbers, so inserting or reordering members changes the value
   /// of every member after it.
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
      Fresnelkollektor,
      Parabolrinne,
      HeizungspufferspeicherOhneWT,
      HeizungspufferspeicherMitWT,
      TrinkwasserspeicherOhneWT,
      TrinkwasserspeicherMonovalent,
      TrinkwasserspeicherBivalent,
      Kombispeicher,
   }

   public enum FbProductGroup
   {
      /// <summary>
      /// Ordinal values follow from this explicit 0.
      /// </summary>
      NichtDefiniert = 0,
      Kollektoren,
      Kessel,
      Waermepumpen,
      SystemTemplates,
      Luftkollektoren,
      Speicher,
   }

   /// <summary>
   /// Stored in the TYP test-point column, whose default is 0 (Undefined); the members must keep
   /// their order.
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
      TrinkwasserZirkRL
   }

   public enum FbSpeicherFuehlerTyp
   {
      KollektorEinAus,
      KollektorMax,
      NachheizungEin,
      NachheizungAus,
      HeizungEin,
      HeizungAus,
      Ruecklaufanhebung,
      Umschaltventil
   }

   public enum FbSpeicherWTTyp
   {
      Waermeubertrager,
      Lanze,
      Tank
   }

   /// <summary>
   /// STROMVERSORGUNG defaults to 0, which maps to Undefined.
   /// </summary>
   public enum FbStromversorgung
   {
      Undefined=0,
      Wechselstrom_1x230V=1,
      Drehstrom_3x230V=2,
      Drehstrom_3x400V=3,
   }

   /// <summary>
   /// KLIMA_KATEGORIE defaults to 0, which maps to Undefined.
   /// </summary>
   public enum FbKlimaKategorie
   {
      Undefined = 0,
      Warm = 1,
      Cold = 2,
      Average = 3
   }

   /// <summary>
   /// TEMPERATUR_KATEGORIE defaults to 0, which maps to Undefined.
   /// </summary>
   public enum FbTemperaturKategorie
   {
      Undefined = 0,
      Low_35 = 1,
      Medium_55 = 2,
   }
}
