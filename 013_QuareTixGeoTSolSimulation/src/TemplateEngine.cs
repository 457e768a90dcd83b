namespace QuareTix.GeoTSol.Simulation
{
	#region Using-Direktiven

	using System;
	using System.IO;
	using System.Text;
	using System.Xml;

	using Commons.Collections;

	using NVelocity;
	using NVelocity.App;

	using QuareTix.GeoTSol.Models;

	#endregion
	/// <summary>
	/// Template-Engine basierend auf NVelocity
	/// </summary>
	/// <remarks><para>Alle Dokumentationen erfolgen zu Lernzwecken.</para>
	/// <para>Steuerung der Vorlagenverarbeitung mit der Markup-Sprache *Velocity.*</para>
	/// <para>Zur Spracheinführung bietet sich die nachstehende 
	/// Projektdokumentation an:</para>
	/// <code>http://jakarta.apache.org/velocity/docs/abtproject.html</code>
	/// <para>Auch wichtig ist das FAQ - Dokument zur Velocity - Sprache.
	/// </para>
	/// <code>http://jakarta.apache.org/velocity/docs/faq.html</code>
	/// <para>Die Methoden der NVelocity-Komponenten sind in der .NET Framework Klassenbibliothek
	/// dokumentiert oder im Visual Studio: Bibliothek - NVelocity.dll bzw. Velocity.NET.dll</para>
	/// </remarks>
	public static class TemplateEngine
	{
		/// <summary>
		/// <para>Erzeugt einen Velocity-Template-Engine auf den in der Assembly eingebetteten Ressourcen.</para>
		/// <para>Die &lt;Velocity-Template&gt;.vm- und Meta-Informationsdateien müssen als eingebettete Ressource zur Verfügung stehen.</para>
		/// </summary>
		/// <param name="assemblyNameForResourceLookUp">Name der bei der <code>MergeResourceTemplateAndModel</code>-Methode angegebenen Assembly, die die Ressource enthält.</param>
		/// <returns><code>NVelocity.App.VelocityEngine</code>-Objekt.</returns>
		public static VelocityEngine CreateEngineForResources(string assemblyNameForResourceLookUp)
		{	
			// A new engine is created and initialised on every call, so each merge reads its
			// templates through its own loader configuration.
			VelocityEngine engine = new VelocityEngine();
			ExtendedProperties properties = new ExtendedProperties();
			
			// speziellen Ressourcen-Lader definieren
			properties.AddProperty("resource.loader", "res");

			// welcher Ressourcen-Lader benutzt werden soll
			properties.AddProperty("res.resource.loader.class",
				"NVelocity.Runtime.Resource.Loader.AssemblyResourceLoader,NVelocity");

			// Assembly festlegen, in der die Templates eingebettet sind
			properties.AddProperty("res.resource.loader.assemblyname", assemblyNameForResourceLookUp);

			// Init must follow all AddProperty calls; properties added after Init are not picked
			// up by the engine.
			engine.Init(properties);
			return engine;
		}

		/// <summary>
		/// Erzeugt einen Velocity-Template-Engine, wobei der Template-Pfad auf ein bestimmtes Verzeichnis gesetzt wird.
		/// </summary>
		/// <param name="templatePath">Voller Name des Verzeichnisses, indem die Velocity-Template.vm und deren Meta-Informationen in der manifest-Datei liegen.</param>
		/// <returns><code>NVelocity.App.VelocityEngine</code>-Objekt.</returns>
		static VelocityEngine CreateEngineForFiles(string templatePath)
		{
			// The file loader is rooted at the template's directory, so GetTemplate receives only
			// the file name.
			VelocityEngine engine = new VelocityEngine();
			ExtendedProperties properties = new ExtendedProperties();

			// speziellen Datei Ressource-Lader definieren
			properties.AddProperty(NVelocity.Runtime.RuntimeConstants.RESOURCE_LOADER, NVelocity.Runtime.RuntimeConstants.RESOURCE_LOADER_FILE);
			// If templatePath is null or empty, the loader path has no directory and the template
			// lookup depends on the process working directory.
			properties.AddProperty(NVelocity.Runtime.RuntimeConstants.FILE_RESOURCE_LOADER_PATH, templatePath);

			engine.Init(properties);
			return engine;
		}

		/// <summary>
		/// Erzeugt einen Template-Kontext.
		/// </summary>
		/// <param name="model">Das Hauptmodell.</param>
		/// <returns><code>NVelocity.VelocityContext</code>-Objekt.</returns>
		public static VelocityContext CreateContext(Model model)
		{
			// Templates reach the model only as $MODEL and the converter only as $valueConvert;
			// renaming either key breaks every template that uses it.
			VelocityContext context = new VelocityContext();
			context.Put("MODEL", model);
			context.Put("valueConvert", new TemplateEngineValueConverter());

			// Ereignisse abonnieren
			NVelocity.App.Events.EventCartridge ec = new NVelocity.App.Events.EventCartridge();
			// The handlers are empty, so insertion, method exceptions and null assignments during
			// the merge produce no output or error of their own.
			ec.ReferenceInsertion += new EventHandler<NVelocity.App.Events.ReferenceInsertionEventArgs>(eventCartridge_referenceInsertion);
			ec.MethodExceptionEvent += new EventHandler<NVelocity.App.Events.MethodExceptionEventArgs>(eventCartridge_methodExceptionEvent);
			ec.NullSet += new NVelocity.App.Events.NullSetEventHandler(eventCartridge_nullSet);
			context.AttachEventCartridge(ec);
			// Each enum type is put under its template key so templates can compare against enum
			// members; only the six types in the map are exposed this way.
			foreach (System.Collections.Generic.KeyValuePair<string, Type> pair in TemplateEngineValueConverter.EnumTemplateKeyToEnumTypeMap)
			{
				context.Put(pair.Key, pair.Value);
			}

			return context;
		}

		static void eventCartridge_nullSet(object sender, NVelocity.App.Events.NullSetEventArgs e)
		{
		}

		static void eventCartridge_methodExceptionEvent(object sender, NVelocity.App.Events.MethodExceptionEventArgs e)
		{
		}

		static void eventCartridge_referenceInsertion(object sender, NVelocity.App.Events.ReferenceInsertionEventArgs e)
		{
		}

		/// <summary>
		/// Template auf den Kontext anwenden, das Ergebnis formatieren und in einen Streamschreiben.
		/// </summary>
		/// <param name="template">Ein klassisches Velocity-Template,
		/// in dem der Kontext eingesetzt wird.</param>
		/// <param name="context">Das Kontext-Objekt,
		/// das die Modell-Objekte enthält.</param>
		/// <param name="outStream">Ausgabeströhm.</param>
		public static void MergeTemplateAndContext(Template template, VelocityContext context, Stream outStream)
		{
			// Ausgabewerte in einen String-Writer schreiben
			using (StringWriter stringWriter = new StringWriter())
			{
				// Ausgabeparameter setzen
				template.Merge(context, stringWriter);
				
				// Dokument laden und formatieren
				XmlDocument doc = new XmlDocument();
				// The merged text must be well-formed XML; LoadXml throws XmlException otherwise,
				// and nothing is written to outStream in that case.
				doc.LoadXml(stringWriter.GetStringBuilder().ToString());
				// Disposing the XmlTextWriter also closes outStream, so the caller cannot keep
				// using the stream after this call.
				using (XmlTextWriter formattedXml = new XmlTextWriter(outStream, Encoding.UTF8))
				{
					// Indentation is set before Formatting; both must be set before Save for the
					// output to be indented by two spaces.
					formattedXml.Indentation = 2;
					formattedXml.Formatting = Formatting.Indented;
					doc.Save(formattedXml);
				}
			}
		}

		/// <summary>
		/// Das Ausgabemodell auf ein Template abbilden über die Velocity-Engine anwenden.
		/// </summary>
		/// <param name="templateFileFullname">Pfad zur Templatedatei.</param>
		/// <param name="model">Das Datenmodell.</param>
		/// <param name="outStream">Ausgabeströhm.</param>
		public static void MergeFileTemplateAndModel(string templateFileFullname, Model model, Stream outStream)
		{
			// Velocity-Engine mit aktuellem Pfad erzeugen
			VelocityEngine engine = CreateEngineForFiles(Path.GetDirectoryName(templateFileFullname));

			// entsprechendes Template holen
			// (nur Dateiname, ohne Verzeichnis)
			Template template = engine.GetTemplate(Path.GetFileName(templateFileFullname));

			// Kontext erzeugen und auffüllen
			VelocityContext context = CreateContext(model);

			// Template lookup happens before the context is built, so a missing template fails
			// before any model access.
			MergeTemplateAndContext(template, context, outStream);
		}

		/// <summary>
		/// Das Ausgabemodell auf ein Template abbilden über die Velocity-Engine anwenden.
		/// </summary>
		/// <param name="executingAssembly">Voller Name der Assembly.</param>
		/// <param name="templateName">Name des Format-Templates.</param>
		/// <param name="model">Datenmodell.</param>
		/// <param name="outStream">Ausgabeströhm.</param>
		public static void MergeResourceTemplateAndModel(string executingAssembly, string templateName, Model model, Stream outStream)
		{
			// Velocity-Engine mit Ressource-Lader erzeugen
			VelocityEngine engine = TemplateEngine.CreateEngineForResources(
				executingAssembly);
			// entsprechendes Template holen
			Template template = engine.GetTemplate(
				templateName);

			// Kontext erzeugen und auffüllen
			VelocityContext context = CreateContext(model);

			// executingAssembly must name the assembly that embeds the .vm resource, and
			// templateName must match the resource name the loader resolves.
			MergeTemplateAndContext(template, context, outStream);
		}

	} // class TemplateEngine	
}
