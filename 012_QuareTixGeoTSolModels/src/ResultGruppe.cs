/*
 * Named set of results keyed by the full path (group id, delimiter, result id), the same layout as
 * Result.Path. Adding a result also sets its group.
 */
using System.Collections;
using System.Collections.Generic;

namespace QuareTix.GeoTSol.Models
{
	public class ResultGruppe : IEnumerable<Result>
	{
		public string Id { get; private set; }
		private readonly Dictionary<string, Result> _results;


		public ResultGruppe(string id)
		{
			Id = id;
			_results = [];
		}


		public Result AddResult(Result result)
		{
			// Dictionary.Add throws ArgumentException for a result id already in this group.
			_results.Add(Id + ResultId.PATH_DELIMITER + result.Id, result);
			result.Gruppe = this;

			return result;
		}

		public Result GetResult(string id)
		{
			var key = Id + ResultId.PATH_DELIMITER + id;
			
			if (!_results.TryGetValue(key, out var data))
				return null;

			return data;
		}


		public IEnumerator<Result> GetEnumerator()
		{
			return _results.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _results.Values.GetEnumerator();
		}
	}
}
