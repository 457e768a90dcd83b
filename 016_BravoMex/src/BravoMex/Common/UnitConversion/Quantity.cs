/*
 * Defines a fixed set of physical quantities as static read-only instances. Each instance pairs a
 * Guid, a name and a Dimension built from a comma-separated list of seven exponents. The static
 * field initializers create all of them when the class is first used, and none depends on another,
 * so their order does not matter. Callers pick a quantity by referring to its field. ID, Name and
 * Dimension have private setters that only the constructor assigns, so they do not change after
 * construction.
 */
using System;

using QuareTix.Common.UnitConversion.Internal;

namespace QuareTix.Common.UnitConversion
{
    /// <summary>
    /// Fixed catalogue of quantities, each held as a shared static instance. The ID is what tells
    /// quantities apart. Several entries have the same dimension, so the Dimension cannot serve
    /// as a key.
    /// </summary>
    public class Quantity

    {
        /// <summary>
        /// Exponent 1 in the first slot and 0 elsewhere gives a plain length, the same dimension as
        /// Bohrlochdurchmesser and DickeDaemmung.
        /// </summary>
        public static readonly Quantity Laenge = new Quantity(
                        new Guid("5424774a-3b0d-48c9-b732-21c02c8aca58"),
                      $"camBjDMaqrQ",
                      new Dimension("1,0,0,0,0,0,0", ','));


        /// <summary>
        /// Only the fifth slot, temperature, is 1. Temperaturdifferenz has exactly this dimension
        /// too, so the two can be told apart only by ID.
        /// </summary>
        public static readonly Quantity Temperatur = new Quantity(
                        new Guid("85ccf4cb-4125-453a-a6b5-567b0d069bb0"),
                      $"LgPGBlhHca",
                      new Dimension("0,0,0,0,1,0,0", ','));


        /// <summary>
        /// Time alone: the third exponent is 1.
        /// </summary>
        public static readonly Quantity Zeit = new Quantity(
                        new Guid("e9c84c0b-72be-4bfd-9c55-34107c3e7b2d"),
                      $"xYXLGVsWBF",
                      new Dimension("0,0,1,0,0,0,0", ','));

        /// <summary>
        /// Energie and ThermischeEnergie differ only in ID and Name. Their dimension is the
        /// same, so code that told them apart by Dimension would treat them as one.
        /// </summary>
        public static readonly Quantity Energie = new Quantity(
                        new Guid("2bd96997-350f-451e-8c6c-b5b02e716a0b"),
                      $"JEmJZdSbMd",
                      new Dimension("2,1,-2,0,0,0,0", ','));
        public static readonly Quantity ThermischeEnergie = new Quantity(
                        new Guid("495b72fd-01d3-4d4c-8912-ecfcb0298199"),
                      $"JSSddoyLyW",
                      new Dimension("2,1,-2,0,0,0,0", ','));

        /// <summary>
        /// Area is length squared, so the first exponent is 2.
        /// </summary>
        public static readonly Quantity Flaeche = new Quantity(
                        new Guid("4a63d37d-14a2-40f9-9bcf-4ecf66cf8c70"),
                      $"opsdgjYHhS",
                      new Dimension("2,0,0,0,0,0,0", ','));
        /// <summary>
        /// An angle has no base-quantity exponents. Winkel, Dimensionslos, Prozent and Anteil all
        /// share the all-zero dimension.
        /// </summary>
        public static readonly Quantity Winkel = new Quantity(
                        new Guid("df16603f-e41d-41c7-afc1-aaf7f95081d1"),
                      $"agYISLHPYU",
                      new Dimension("0,0,0,0,0,0,0", ','));

        /// <summary>
        /// Power per area: power is 2,1,-3, and dividing by an area subtracts 2 from the length
        /// exponent (2-2=0), giving 0,1,-3.
        /// </summary>
        public static readonly Quantity LeistungFlaechenspezifisch = new Quantity(
                        new Guid("6391acd0-5743-4657-8506-9db131d73295"),
                      $"wDIQBQScrG",
                      new Dimension("0,1,-3,0,0,0,0", ','));

        /// <summary>
        /// Energy per area, traced the same way: energy 2,1,-2 with 2 taken off the length exponent
        /// gives 0,1,-2.
        /// </summary>
        public static readonly Quantity EnergieFlaechenspezifisch = new Quantity(
                        new Guid("2183da45-2b48-4ed2-9fa9-5efbbd579a15"),
                      $"gbpWQutdMQ",
                      new Dimension("0,1,-2,0,0,0,0", ','));

        /// <summary>
        /// Has the power dimension 2,1,-3, the same as Leistung and the other power entries, so
        /// volt-amperes are kept apart from watts only by the ID.
        /// </summary>
        public static readonly Quantity ElLeistungInVA = new Quantity(
                        new Guid("aecff414-3a16-4fdc-82d3-a1e47ea1f0c1"),
                      $"TrmeUwWZtn",
                      new Dimension("2,1,-3,0,0,0,0", ','));

        /// <summary>
        /// Leistung, Pumpenleistung, ElektrischeLeistung and ThermischeLeistung share one dimension.
        /// They stay separate quantities only through their IDs.
        /// </summary>
        public static readonly Quantity Leistung = new Quantity(
                        new Guid("99db76ca-64ee-47b9-a819-c9e79949e6bd"),
                      $"PoeOrtmhcx",
                      new Dimension("2,1,-3,0,0,0,0", ','));

        /// <summary>
        /// Current: the fourth exponent, Stromstaerke, is 1.
        /// </summary>
        public static readonly Quantity Strom = new Quantity(
                        new Guid("4ad92924-8e49-48be-aef2-9ce385052dc4"),
                      $"WNZjyjwtVD",
                      new Dimension("0,0,0,1,0,0,0", ','));

        /// <summary>
        /// Voltage is power divided by current: 2,1,-3,0 with the current exponent lowered by one
        /// gives 2,1,-3,-1.
        /// </summary>
        public static readonly Quantity Spannung = new Quantity(
                        new Guid("6cd63017-8b22-4b1e-8da5-9a1cd30f9ce0"),
                      $"eJPpOElhdt",
                      new Dimension("2,1,-3,-1,0,0,0", ','));

        /// <summary>
        /// Every exponent is the negation of Spannung's, because a percentage has no dimension and
        /// only the per-volt part remains.
        /// </summary>
        public static readonly Quantity ProzentProVolt = new Quantity(
                        new Guid("27502f1d-9e54-47cd-a5ad-2fc063dd37f1"),
                      $"cbwdJfFtJk",
                      new Dimension("-2,-1,3,1,0,0,0", ','));
        /// <summary>
        /// Voltage per temperature: Spannung's exponents with the temperature slot lowered from 0
        /// to -1.
        /// </summary>
        public static readonly Quantity Spannungskoeffizient = new Quantity(
                        new Guid("b40f75be-e982-4927-aa73-d48c880ecd68"),
                      $"Ixcdiezcmw",
                      new Dimension("2,1,-3,-1,-1,0,0", ','));
        /// <summary>
        /// Current per temperature: 0,0,0,1 from Strom plus -1 in the temperature slot.
        /// </summary>
        public static readonly Quantity Stromkoeffizient = new Quantity(
                        new Guid("ab1dad9f-0e92-499c-8e4b-424f71a13c06"),
                      $"oTybvwtSRe",
                      new Dimension("0,0,0,1,-1,0,0", ','));

        /// <summary>
        /// As with ProzentProVolt, the percentage adds nothing, so only the inverse temperature
        /// remains.
        /// </summary>
        public static readonly Quantity ProzentProKelvin = new Quantity(
                        new Guid("e4de52dc-af5f-4b92-b9df-b0271b11f225"),
                        $"wOfqpwyIAE",
                        new Dimension("0,0,0,0,-1,0,0", ','));

        /// <summary>
        /// Current times time, with 1 in both the time and current slots, which is electric charge.
        /// </summary>
        public static readonly Quantity Kapazitaet = new Quantity(
                        new Guid("b83ea6f1-73c1-4e5d-ad31-37d53bf7f093"),
                      $"ENuIeqmVpB",
                      new Dimension("0,0,1,1,0,0,0", ','));
        /// <summary>
        /// Mass alone: the second exponent is 1.
        /// </summary>
        public static readonly Quantity Masse = new Quantity(
                        new Guid("c98c99ed-811b-42c9-8c1c-727aa1a3d19a"),
                      $"jAshCumogX",
                      new Dimension("0,1,0,0,0,0,0", ','));
        /// <summary>
        /// Each dimension text holds the seven exponents (Laenge, Masse, Zeit, Stromstaerke,
        /// Temperatur, Stoffmenge, Lichtstaerke) separated by ','.
        /// </summary>
        public static readonly Quantity Volumen = new Quantity(
                        new Guid("255debbe-3356-4b82-9f5d-c3c94d7b3fcd"),
                      $"poCdnkuBUA",
                      new Dimension("3,0,0,0,0,0,0", ','));

        /// <summary>
        /// Each exponent is the negation of Waermeleitfaehigkeit's 1,1,-3,0,-1, so this is the
        /// inverse of that dimension.
        /// </summary>
        public static readonly Quantity thermischer_Bohrlochwiderstand = new Quantity(
                        new Guid("f1ce7668-f970-475f-a12a-258bbe217132"),
                      $"RTHdDqTOds",
                      new Dimension("-1,-1,3,0,1,0,0", ','));

        /// <summary>
        /// Power per length: 2,1,-3 with the length exponent lowered by one gives 1,1,-3.
        /// </summary>
        public static readonly Quantity SpezEntzugsleistung = new Quantity(
                        new Guid("6eefd8a0-0651-4ad3-93e5-8dfe3d5d51d1"),
                      $"TedVJfqVms",
                      new Dimension("1,1,-3,0,0,0,0", ','));

        /// <summary>
        /// Mass per volume: 1 for mass, and 0-3=-3 for length.
        /// </summary>
        public static readonly Quantity Dichte = new Quantity(
                        new Guid("63479e0b-0880-4baa-a8b7-7b5cabf94654"),
                      $"JTlJwjEjHg",
                      new Dimension("-3,1,0,0,0,0,0", ','));

        /// <summary>
        /// Power per length per kelvin: 2-1=1 for length, 1 for mass, -3 for time and -1 for
        /// temperature.
        /// </summary>
        public static readonly Quantity Waermeleitfaehigkeit = new Quantity(
                        new Guid("29ba03b6-a64a-4ade-8807-1ddc392f70f6"),
                      $"oGLPTbDXtT",
                      new Dimension("1,1,-3,0,-1,0,0", ','));

        /// <summary>
        /// Energy per volume per kelvin: length 2-3=-1, then 1 and -2 from energy, and -1 for
        /// temperature.
        /// </summary>
        public static readonly Quantity WaermekapazitaetVolumenspezifisch = new Quantity(
                        new Guid("3fa2d7bb-9e43-49d6-b405-8a11e9e093a5"),
                      $"NJCPhUVoRF",
                      new Dimension("-1,1,-2,0,-1,0,0", ','));

        /// <summary>
        /// Volume per time, with exponents 3 and -1. TrinkwarmwasserTagesbedarf and
        /// VolumenstromLuft carry the same dimension.
        /// </summary>
        public static readonly Quantity VolumenstromFluessigkeit = new Quantity(
                        new Guid("ff8c23fe-eb0f-4670-9232-98c385c3adeb"),
                      $"XzeCqsZsNc",
                      new Dimension("3,0,-1,0,0,0,0", ','));

        /// <summary>
        /// A daily demand is still volume per time in these exponents, so it matches
        /// VolumenstromFluessigkeit and differs from it only by ID.
        /// </summary>
        public static readonly Quantity TrinkwarmwasserTagesbedarf = new Quantity(
                        new Guid("7da5bbf7-1225-4ceb-96ea-e2bd24fd520c"),
                      $"mhGuFjyLWR",
                      new Dimension("3,0,-1,0,0,0,0", ','));

        /// <summary>
        /// Bohrlochdurchmesser, DickeDaemmung and Laenge all have the dimension of a length. Each is still its own
        /// quantity with its own ID.
        /// </summary>
        public static readonly Quantity Bohrlochdurchmesser = new Quantity(
                        new Guid("3c4c6d23-793a-411f-8492-9488f29e3d65"),
                      $"lYNPhslUBg",
                      new Dimension("1,0,0,0,0,0,0", ','));
        /// <summary>
        /// Same dimension 3,0,-1 as the two other volume-flow entries above.
        /// </summary>
        public static readonly Quantity VolumenstromLuft = new Quantity(
                        new Guid("93e708c0-5659-4c54-8a43-7439c6296e1d"),
                      $"kgzTwKMNeB",
                      new Dimension("3,0,-1,0,0,0,0", ','));

        /// <summary>
        /// Inverse of energy: each exponent of 2,1,-2 is negated. ProThermischerEnergie has the
        /// same dimension.
        /// </summary>
        public static readonly Quantity ProEnergie = new Quantity(
                        new Guid("853c31db-74f1-4f9e-9fe7-737fceb9e200"),
                      $"JmTGeJKPls",
                      new Dimension("-2,-1,2,0,0,0,0", ','));

        /// <summary>
        /// Zero in all seven slots.
        /// </summary>
        public static readonly Quantity Dimensionslos = new Quantity(
                        new Guid("df6aef50-2bd9-4626-b329-ce28a6f463b7"),
                      $"pnLxNvPzhD",
                      new Dimension("0,0,0,0,0,0,0", ','));
        /// <summary>
        /// A thickness is a length, so the dimension matches Laenge.
        /// </summary>
        public static readonly Quantity DickeDaemmung = new Quantity(
                        new Guid("b5be2ce8-53d4-449e-ad39-accad11dac21"),
                      $"oWmfRqNPbl",
                      new Dimension("1,0,0,0,0,0,0", ','));

        /// <summary>
        /// Energy per area per kelvin: EnergieFlaechenspezifisch's 0,1,-2 with -1 added in the
        /// temperature slot.
        /// </summary>
        public static readonly Quantity Flaechenbez__Waermekap_ = new Quantity(
                        new Guid("f98d7fe3-0218-48da-8bc6-ac7240995b58"),
                      $"cyRUXZjMRH",
                      new Dimension("0,1,-2,0,-1,0,0", ','));

        /// <summary>
        /// Power per area per kelvin: LeistungFlaechenspezifisch's 0,1,-3 with -1 in the
        /// temperature slot.
        /// </summary>
        public static readonly Quantity VerlustkoeffizientLinear__k1_ = new Quantity(
                        new Guid("f24c5c19-be7a-47de-8fde-a4bf1a33f353"),
                      $"WfWSbPwQjl",
                      new Dimension("0,1,-3,0,-1,0,0", ','));
        /// <summary>
        /// Same as the linear coefficient but per kelvin squared, so the temperature exponent is
        /// -2.
        /// </summary>
        public static readonly Quantity VerlustkoeffizientQuad__k2_ = new Quantity(
                        new Guid("89fd12e0-e080-4407-ab83-a8121c1e5fb7"),
                      $"SWllNEIEkY",
                      new Dimension("0,1,-3,0,-2,0,0", ','));

        /// <summary>
        /// A temperature difference has the same exponents as Temperatur. Code that must treat
        /// differences and absolute values separately has to compare IDs.
        /// </summary>
        public static readonly Quantity Temperaturdifferenz = new Quantity(
                        new Guid("dc4fff1a-f8ab-45a3-9830-00eb71b44abe"),
                      $"Bdwa~LypMmN",
                      new Dimension("0,0,0,0,1,0,0", ','));

        /// <summary>
        /// All-zero dimension, like Dimensionslos and Anteil.
        /// </summary>
        public static readonly Quantity Prozent = new Quantity(
             new Guid("49ece743-ed76-4e42-a6a1-c79ecec7026f"),
           $"Aklj\\^CGkm",
           new Dimension("0,0,0,0,0,0,0", ','));

        /// <summary>
        /// Power dimension, shared with Leistung.
        /// </summary>
        public static readonly Quantity Pumpenleistung = new Quantity(
                        new Guid("a3a27231-4651-41aa-92f9-de359ee1323b"),
                      $"MrjkqVnksP",
                      new Dimension("2,1,-3,0,0,0,0", ','));
        /// <summary>
        /// A battery capacity here has the energy dimension 2,1,-2, the same as Energie and
        /// ThermischeEnergie.
        /// </summary>
        public static readonly Quantity Batteriekapazitaet = new Quantity(
                        new Guid("11ec2cab-bbb2-473d-83e0-0b9a07651d20"),
                      $"tOLofouomL",
                      new Dimension("2,1,-2,0,0,0,0", ','));
        /// <summary>
        /// Length per time: 1 for length and -1 for time.
        /// </summary>
        public static readonly Quantity Geschwindigkeit = new Quantity(
                        new Guid("f3586c01-5591-4d42-8e37-a326c4fa9951"),
                      $"WPAlhHXxcE",
                      new Dimension("1,0,-1,0,0,0,0", ','));

        /// <summary>
        /// Dimensionless, like Prozent.
        /// </summary>
        public static readonly Quantity Anteil = new Quantity(
                        new Guid("0b7e4f52-6a1d-4f0e-9d3c-5a2b8c1e7f01"),
                      "Anteil",
                      new Dimension("0,0,0,0,0,0,0", ','));

        /// <summary>
        /// Power dimension 2,1,-3.
        /// </summary>
        public static readonly Quantity ElektrischeLeistung = new Quantity(
                        new Guid("0b7e4f52-6a1d-4f0e-9d3c-5a2b8c1e7f02"),
                      "ElektrischeLeistung",
                      new Dimension("2,1,-3,0,0,0,0", ','));

        /// <summary>
        /// Power dimension, the same as ElektrischeLeistung, so only the ID separates them.
        /// </summary>
        public static readonly Quantity ThermischeLeistung = new Quantity(
                        new Guid("0b7e4f52-6a1d-4f0e-9d3c-5a2b8c1e7f03"),
                      "ThermischeLeistung",
                      new Dimension("2,1,-3,0,0,0,0", ','));

        /// <summary>
        /// Same exponents as ProEnergie, the negation of energy.
        /// </summary>
        public static readonly Quantity ProThermischerEnergie = new Quantity(
                        new Guid("0b7e4f52-6a1d-4f0e-9d3c-5a2b8c1e7f04"),
                      "ProThermischerEnergie",
                      new Dimension("-2,-1,2,0,0,0,0", ','));

        /// <summary>
        /// Same exponents 3,0,0 as Volumen.
        /// </summary>
        public static readonly Quantity Speichervolumen = new Quantity(
                        new Guid("0b7e4f52-6a1d-4f0e-9d3c-5a2b8c1e7f05"),
                      "Speichervolumen",
                      new Dimension("3,0,0,0,0,0,0", ','));

        /// <summary>
        /// Losses are given the power dimension 2,1,-3, not the energy dimension.
        /// </summary>
        public static readonly Quantity Speicherverluste = new Quantity(
                        new Guid("0b7e4f52-6a1d-4f0e-9d3c-5a2b8c1e7f06"),
                      "Speicherverluste",
                      new Dimension("2,1,-3,0,0,0,0", ','));



        /// <summary>
        /// The class declares no Equals or GetHashCode, so == and Equals compare references. Code
        /// that must match quantities across separately built instances has to compare this ID
        /// instead.
        /// </summary>
        public Guid ID { get; private set; }
        /// <summary>
        /// Set at construction and not read or checked anywhere inside this class.
        /// </summary>
        public string Name { get; private set; }


        /// <summary>
        /// Dimension (exponents of the base quantities) handed over when the quantity is built. The setter is private, so only this
        /// class can replace it.
        /// </summary>
        public Dimension Dimension { get; private set; }



        /// <summary>
        /// Stores the three arguments unchanged, with no check for null or for an ID already used
        /// by a catalogue entry. The constructor is public, so quantities outside the fixed set can
        /// be created as well.
        /// </summary>
        public Quantity(Guid id, string name, Dimension dimension)
        {
            this.ID = id;
            this.Name = name;
            this.Dimension = dimension;


        }



    }
}
