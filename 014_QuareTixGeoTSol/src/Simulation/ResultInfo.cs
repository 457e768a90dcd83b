/*
 * Describes simulation result entries and the groups they belong to, and resolves their display
 * names from ResultsInfoManager resources. Entries flagged OnlyDebugMode are visible only while
 * debug mode is active, and there they show their raw id or path with the debug marker instead of
 * a localized name.
 */
using QuareTix.Drawing.DiagramBuilder;
using Res = QuareTix.GeoTSol.Simulation.ResultsInfoManager;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.Simulation
{
	public class ResultGruppeInfo
	{
		private string _id;
		private string _resourceKey;
		private bool _onlyDebugMode;

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string ResourceId
		{
			get { return _resourceKey; }
			set { _resourceKey = value; }
		}

		public bool OnlyDebugMode
		{
			get { return _onlyDebugMode; }
			set { _onlyDebugMode = value; }
		}

		public bool Visible
		{
			// A debug-only group is hidden outside debug mode; any other group is visible in both
			// modes.
			get { return DebugMode.IsActive || !OnlyDebugMode; }
		}

		public string Name
		{
			get
			{
				if (DebugMode.IsActive && OnlyDebugMode)
				{
					return this.Id + ResultsInfoManager.RESULT_DEBUG_MARKER;
				}
				else
				{
					return Res.Resources.GetString(ResourceId);
				}
			}
		}
	}

	public class ResultInfo
	{
		private ResultGruppeInfo _gruppe;
		private string _id;
		private string _resourceKey;
		private DiagramType _defaultDiagramType;
		private bool _onlyDebugMode;

		public ResultGruppeInfo Gruppe
		{
			get { return _gruppe; }
			set { _gruppe = value; }
		}

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string ResourceId
		{
			get { return _resourceKey; }
			set { _resourceKey = value; }
		}

		public DiagramType DefaultDiagramType
		{
			get { return _defaultDiagramType; }
			set { _defaultDiagramType = value; }
		}

		public bool OnlyDebugMode
		{
			get { return _onlyDebugMode; }
			set { _onlyDebugMode = value; }
		}

		public bool Visible
		{
			get { return DebugMode.IsActive || !OnlyDebugMode; }
		}

		public string Path
		{
			get
			{
				// Gruppe must be set before Path or a debug-mode Name is read. For example, group
				// id A and result id B give A, then the delimiter, then B.
				return Gruppe.Id + ResultId.PATH_DELIMITER + Id;
			}
		}

		public string Name
		{
			get
			{
				if (DebugMode.IsActive && OnlyDebugMode)
				{
					// In debug mode, debug-only results show their path, and their resource key is
					// not looked up.
					return Path + ResultsInfoManager.RESULT_DEBUG_MARKER;
				}
				else
				{
					return Res.Resources.GetString(ResourceId);
				}
			}
		}
	}
}
