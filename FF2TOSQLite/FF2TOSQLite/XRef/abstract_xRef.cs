using System;

namespace FF2TOSQLite.XRef
{
	/// <summary>
	/// Common base of the cross-reference builders that report problems: a builder sets HasProblem
	/// and appends one tab-indented line per problem to Log, which the converter copies into its
	/// run log.
	/// </summary>
	internal abstract class abstract_xRef
	{
		public bool HasProblem = false;
		public string Log = "";
	}
}
