/*
 * Declares the command-line options that the CommandLine library parses into public fields, and
 * builds the help screen for the help option. A static constructor computes one heading (product
 * name and version), which all instances share and GetUsage uses.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using CommandLine;
using CommandLine.Text;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol {
	public class CommandlineOptions {
		private static readonly HeadingInfo HeadingInfo;

		/// <summary>
		/// Takes the product name from the entry assembly, or from the executing assembly when
		/// there is no entry assembly. It falls back to the executing assembly's name if no product
		/// attribute is found; the version always comes from the executing assembly.
		/// </summary>
		static CommandlineOptions() {
			var attributes =
				(Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetCustomAttributes(typeof (AssemblyProductAttribute), false);
			var name = Assembly.GetExecutingAssembly().GetName();
			HeadingInfo = new HeadingInfo(
				attributes.Length > 0 ? ((AssemblyProductAttribute) attributes[0]).Product : name.Name,
				name.Version.ToString());
		}

		[Option("t", "tsolinterface",
			Required = true,
			HelpText = "Use this TSOL interface library path\r\n")]
		public string TSolInterfaceLib ;

		[Option("p", "project",
			Required = true,
			HelpText = "Open project file\r\n")]
		public string Project;

		[Option("u", "updateserver",
			Required = true,
			HelpText = "Use this URL as update server.")]
		public string UpdateServer;

		[Option("h", "helpurl",
			Required = true,
			HelpText = "Use this URL for online help.")]
		public string HelpUrl;

		[Option("c", "license",
		Required = true,
		HelpText = "Use this license file.")]
		public string LicenseFile;

		[Option("m", "runInTrialMode",
		Required = true,
		HelpText = "Run in trial mode.")]
		public bool RunInTrialMode;

		[HelpOption("?", "help",
			HelpText = "Display this help screen\r\n")]
		public string GetUsage() {
			var help = new HelpText(HeadingInfo) {
				Copyright = new CopyrightInfo(Resources.RS_Copyright_Resources, DateTime.Now.Year)
			};

			help.AddPreOptionsLine(string.Empty);
			help.AddPreOptionsLine(Resources.RS_Commandlineparameter);
			help.AddPreOptionsLine(string.Empty);
			help.AddOptions(this);
			// The HelpText object converts implicitly to the returned string.
			return help;
		}

		public CommandlineOptions() {

			TSolInterfaceLib = string.Empty;
			Project = string.Empty;

			UpdateServer = string.Empty;
			HelpUrl = string.Empty;
			LicenseFile = string.Empty;
		}
	}
}
