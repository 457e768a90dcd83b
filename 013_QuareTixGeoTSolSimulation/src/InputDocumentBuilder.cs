/*
 * Sets the Betriebstage flags of a Model and writes the model through a template into an input
 * file. Each public method first calls AdjustModel, then opens the output file and passes the
 * template (a file path or an embedded resource) and the model to TemplateEngine. The order
 * matters because the merge reads the flags that were already adjusted, and the caller's model is
 * changed in place.
 */
using System;
using System.IO;

using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.Simulation
{
    public static class InputDocumentBuilder
    {
        public static void BuildInputFileFromFile(Model model, string tsolInputFile, string templateFullPath)
        {
            AdjustModel(model);

            // FileMode.Create overwrites any file already at tsolInputFile, and the using block
            // closes the stream even if the merge throws.
            using (var outputFile = new FileStream(tsolInputFile, FileMode.Create))
                TemplateEngine.MergeFileTemplateAndModel(templateFullPath, model, outputFile);
        }

        public static void BuildInputFileFromResource(Model model, string tsolInputFile, string resourceAssembly, string templateName)
        {
            AdjustModel(model);

            using (var outputFile = new FileStream(tsolInputFile, FileMode.Create))
                TemplateEngine.MergeResourceTemplateAndModel(resourceAssembly, templateName, model, outputFile);
        }

        /// <summary>
        /// Sets all 365 entries of HeizungInfo.Werte.Betriebstage from MeteoInfo.Werte.GeoBreite,
        /// which is compared in radians against ±23.5 degrees, so Betriebstage must hold at least
        /// 365 entries. A model without HeizungInfo is left untouched.
        /// </summary>
        static void AdjustModel(Model model)
        {
            if (model.HeizungInfo is null)
                return;

            if (model.MeteoInfo.Werte.GeoBreite > 23.5 * Math.PI / 180d)
            {
                for (int i = 0; i < 365; i++)
                {
                    // Indices 151 through 211 (61 days) become false and all other indices become
                    // true.
                    if (i > 150 && i < 212)
                        model.HeizungInfo.Werte.Betriebstage[i] = false;
                    else
                        model.HeizungInfo.Werte.Betriebstage[i] = true;
                }
            }
            else if (model.MeteoInfo.Werte.GeoBreite < -23.5 * Math.PI / 180d)
            {
                for (int i = 0; i < 365; i++)
                {
                    // Indices 0 through 30 and 334 through 364 (62 days) become false, and 31
                    // through 333 become true.
                    if (i < 31 || i > 333)
                        model.HeizungInfo.Werte.Betriebstage[i] = false;
                    else
                        model.HeizungInfo.Werte.Betriebstage[i] = true;
                }
            }
            else
            {
                // Between -23.5 and +23.5 degrees, including both bounds, every day is true.
                for (int i = 0; i < 365; i++)
                    model.HeizungInfo.Werte.Betriebstage[i] = true;
            }
        }
    }
}
