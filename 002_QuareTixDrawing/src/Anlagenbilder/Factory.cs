/*
 * Turns a component id string into a new drawing component instance. Each call creates a fresh
 * object, and nothing is cached.
 */
using System;

namespace QuareTix.Drawing.Anlagenbilder
{
    internal class Factory
    {
        /// <summary>
        /// The match is exact and case-sensitive. For every class whose code appears here, the case
        /// label equals that class's Id override. A new component therefore needs both the class
        /// and a case with the same text.
        /// </summary>
        internal DrawingComponent CreateComponent(string id)
        {
            DrawingComponent component;

            switch (id)
            {
                case "Waermepumpe":
                    component = new Waermepumpe();
                    break;
                case "Waermequelle":
                    component = new Waermequelle();
                    break;
                case "Heizung":
                    component = new Heizung();
                    break;
                case "Dreiwegeventil":
                    component = new Dreiwegeventil();
                    break;
                case "Pumpe":
                    component = new Pumpe();
                    break;
                case "Verzweigung":
                    component = new Verzweigung();
                    break;
                case "SpeicherMonovalent":
                    component = new SpeicherMonovalent();
                    break;
                case "Kaltwasser":
                    component = new Kaltwasser();
                    break;
                case "Kessel":
                    component = new Kessel();
                    break;
                case "Kollektor":
                    component = new Kollektor();
                    break;
                case "Waermeuebertrager":
                    component = new Waermeuebertrager();
                    break;
                case "WarmwasserVerbraucher":
                    component = new WarmwasserVerbraucher();
                    break;
                case "Pufferspeicher":
                    component = new Pufferspeicher();
                    break;
                case "SpeicherBivalent":
                    component = new SpeicherBivalent();
                    break;
                case "Kombispeicher":
                    component = new Kombispeicher();
                    break;
                case "PVModul":
                    component = new PVModul();
                    break;
                // Any other id, including null, throws NotSupportedException with the id in its
                // message. A switch on a null string falls through to default.
                default:
                    throw new NotSupportedException("Unbekannte Komponente: " + id);
            }

            return component;
        }
    }
}
