/*
 * Converts legacy fertilizer source records into per-farm, per-year source rows, plus a list of
 * fertilizer names that each source points to through fertilizerID. Before mapping, each record's
 * solid flag, nutrient percentages and density are adjusted, and the input records themselves are
 * modified. Each adjustment is written to syslog; density changes are also appended to Log and set
 * HasProblem. A parallel list of solid flags, one per name entry, decides whether a name seen
 * again in the other solid/liquid state gets a new entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace FF2TOSQLite.XRef
{
	internal class xref_FertilizerSources : abstract_xRef
	{
		~xref_FertilizerSources()
		{
			GC.SuppressFinalize(this);
		}
		public xref_FertilizerSources()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// This is an exact, case-sensitive name lookup, unlike the case-insensitive lookup in the
		/// main loop, and returns -1 when the name is absent.
		/// </summary>
		private int getIndexOfSource(List<SnapPlus.BasicDAL.FertilizerNames> dbObjsNames, string name)
		{
			return dbObjsNames.FindIndex((SnapPlus.BasicDAL.FertilizerNames Item) => 
				Item.Name.Equals(name));
		}
		public bool GetInsertObjList(List<SnapPlus.SnapPlusV1DAL.SnapFertilizerSources> dbObjList, out List<SnapPlus.BasicDAL.FertilizerSources> dbObjs, out List<SnapPlus.BasicDAL.FertilizerNames> dbObjsNames)
		{
			string empty = Guid.Empty.ToString();
			dbObjs = new List<SnapPlus.BasicDAL.FertilizerSources>();
			List<Guid> sourceIDs = new List<Guid>();
			dbObjsNames = new List<SnapPlus.BasicDAL.FertilizerNames>();
			// Kept index-aligned with dbObjsNames: every name added is paired with the solid flag
			// of the record that added it.
			List<bool> solidFlags = new List<bool>();
			using (List<SnapPlus.SnapPlusV1DAL.SnapFertilizerSources>.Enumerator enumerator = dbObjList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj = enumerator.Current;
					// Only the empty string is rejected as a name, so a whitespace-only name
					// passes here and is flagged further down.
					if (!dbObj.ClientID.Equals(empty) && !dbObj.FarmID.Equals(empty) && !dbObj.fertName.Equals("") && dbObj.planYear > 0)
					{
						string log = "";
						// Matches any name containing "Liquid" in any case. A liquid-named record
						// with no positive N, P2O5 or K2O is forced to liquid with density 11.0,
						// all three are set to 0.0, and a "No NPK defined" warning is recorded.
						if (dbObj.fertName.StartsWith("Liquid", StringComparison.OrdinalIgnoreCase) || dbObj.fertName.IndexOf("Liquid", StringComparison.OrdinalIgnoreCase) >= 0)
						{
							if (dbObj.fertNpct <= 0.0 && dbObj.fertP2O5pct <= 0.0 && dbObj.fertK2Opct <= 0.0)
							{
								dbObj.fertSolid = false;
								dbObj.fertLiquidDensity = 11.0;
								dbObj.fertNpct = 0.0;
								dbObj.fertP2O5pct = 0.0;
								dbObj.fertK2Opct = 0.0;
								if (dbObj.fertSolid)
								{
									log = string.Concat(new string[]
									{
										dbObj.fertName,
										"  ",
										dbObj.planYear.ToString(),
										" Solid changed to Liquid"
									});
									SnapPlus.Logging.Syslog.Log.WriteEntry(dbObj.fertName + "  " + dbObj.planYear.ToString(), "Solid changed to Liquid", SnapPlus.Logging.Syslog.Log.Warning);
								}
								else
								{
									log = dbObj.fertName + "  " + dbObj.planYear.ToString() + " ( 0-0-0 ) - No NPK defined";
									SnapPlus.Logging.Syslog.Log.WriteEntry(dbObj.fertName + "  " + dbObj.planYear.ToString(), "( 0-0-0 ) - No NPK defined", SnapPlus.Logging.Syslog.Log.Warning);
								}
							}
						}
						// This runs after the liquid fix-up, so a record just forced to liquid
						// skips it. Solid records always end with density 1.0, with a warning only
						// when the density was above 1.0.
						if (dbObj.fertSolid)
						{
							if (dbObj.fertLiquidDensity > 1.0)
							{
								log = string.Concat(new string[]
								{
									dbObj.fertName,
									"  ",
									dbObj.planYear.ToString(),
									" Solid fert Liquid density set to 1"
								});
								SnapPlus.Logging.Syslog.Log.WriteEntry(dbObj.fertName + "  " + dbObj.planYear.ToString(), "Solid fert Liquid density set to 1", SnapPlus.Logging.Syslog.Log.Warning);
							}
							dbObj.fertLiquidDensity = 1.0;
						}
						if (!string.IsNullOrWhiteSpace(log))
						{
							HasProblem = true;
							Log = Log + "\t" + log + Environment.NewLine;
							SnapPlus.Logging.Syslog.Log.WriteEntry("Warning incorrect liquid density: " + log, SnapPlus.Logging.Syslog.Log.Warning);
						}
						log = "";
						// The lookup ignores case and returns the first match, so "UREA" finds an
						// earlier "Urea" entry.
						int num = dbObjsNames.FindIndex((SnapPlus.BasicDAL.FertilizerNames Item) => 
							Item.Name.Equals(dbObj.fertName, StringComparison.OrdinalIgnoreCase));
						SnapPlus.BasicDAL.FertilizerSources fertilizerSources = new SnapPlus.BasicDAL.FertilizerSources
						{
							farmID = new Guid(dbObj.FarmID),
							CropYear = dbObj.planYear,
							fertilizerName = dbObj.fertName
						};
						if (sourceIDs.IndexOf(fertilizerSources.ID) >= 0)
						{
							SnapPlus.Logging.Syslog syslog = SnapPlus.Logging.Syslog.Log;
							syslog.WriteEntry(string.Concat(new string[]
							{
								fertilizerSources.fertilizerName,
								"  ",
								fertilizerSources.CropYear.ToString(),
								"  ",
								fertilizerSources.ID.ToString()
							}), "Duplicate Fertilizer Name ID", SnapPlus.Logging.Syslog.Log.Warning);
							fertilizerSources.ID = Guid.NewGuid();
						}
						// A new name gets its own entry and num is pointed at it, so fertilizerID
						// below links to that entry.
						if (num < 0)
						{
							SnapPlus.BasicDAL.FertilizerNames fertilizerNames = new SnapPlus.BasicDAL.FertilizerNames
							{
								farmID = fertilizerSources.farmID,
								Name = fertilizerSources.fertilizerName
							};
							if (sourceIDs.IndexOf(fertilizerSources.ID) >= 0)
							{
								SnapPlus.Logging.Syslog syslog = SnapPlus.Logging.Syslog.Log;
								syslog.WriteEntry(string.Concat(new string[]
								{
									fertilizerSources.fertilizerName,
									"  ",
									fertilizerSources.CropYear.ToString(),
									"  ",
									fertilizerSources.ID.ToString()
								}), "Duplicate Fertilizer Source ID", SnapPlus.Logging.Syslog.Log.Warning);
								fertilizerSources.ID = Guid.NewGuid();
							}
							dbObjsNames.Add(fertilizerNames);
							num = dbObjsNames.Count - 1;
							solidFlags.Add(dbObj.fertSolid);
						}
						else
						{
							string fertilizerName = fertilizerSources.fertilizerName;
							// When the name matches but the solid state differs, a second entry is
							// added only if no entry has the exact spelling. For example, solid
							// "Urea" followed by liquid "UREA" creates a "UREA" entry. A later
							// liquid "Urea" finds the solid entry by exact name and stays linked
							// to it.
							if (solidFlags[num] != dbObj.fertSolid)
							{
								if (this.getIndexOfSource(dbObjsNames, fertilizerName) < 0)
								{
									SnapPlus.BasicDAL.FertilizerNames fertilizerNames2 = new SnapPlus.BasicDAL.FertilizerNames
									{
										farmID = fertilizerSources.farmID,
										Name = fertilizerName
									};
									dbObjsNames.Add(fertilizerNames2);
									num = dbObjsNames.Count - 1;
									solidFlags.Add(dbObj.fertSolid);
								}
								fertilizerSources.fertilizerName = fertilizerName;
							}
						}
						// Whitespace-only names slip past the filter and are flagged here, but the
						// row is still added.
						if (string.IsNullOrWhiteSpace(fertilizerSources.fertilizerName))
						{
							HasProblem = true;
						}
						fertilizerSources.fertilizerID = dbObjsNames[num].ID;
						fertilizerSources.IsSolid = dbObj.fertSolid;
						fertilizerSources.LiquidDensity = dbObj.fertLiquidDensity;
						fertilizerSources.N = dbObj.fertNpct;
						fertilizerSources.P2O5 = dbObj.fertP2O5pct;
						fertilizerSources.K2O = dbObj.fertK2Opct;
						fertilizerSources.S = dbObj.fertSpct;
						fertilizerSources.Mg = dbObj.fertMgpct;
						fertilizerSources.Ca = dbObj.fertCapct;
						fertilizerSources.Cost = dbObj.fertCost;
						// Density is reset by form: solids get 1.0, and liquids below 5.0 or above
						// 13.0 get 11.0 with the change logged. For example, 4.0 becomes 11.0,
						// 14.0 becomes 11.0, and 10.0 stays.
						if (fertilizerSources.IsSolid)
						{
							fertilizerSources.LiquidDensity = 1.0;
						}
						else
						{
							double liquidDensity = fertilizerSources.LiquidDensity;
							if (fertilizerSources.LiquidDensity < 5.0)
							{
								fertilizerSources.LiquidDensity = 11.0;
							}
							else
							{
								if (fertilizerSources.LiquidDensity > 13.0)
								{
									fertilizerSources.LiquidDensity = 11.0;
								}
							}
							if (!liquidDensity.Equals(fertilizerSources.LiquidDensity))
							{
								log = string.Concat(new string[]
								{
									fertilizerSources.fertilizerName,
									"  ",
									fertilizerSources.CropYear.ToString(),
									" fert Liquid density ",
									liquidDensity.ToString(),
									" set to ",
									fertilizerSources.LiquidDensity.ToString()
								});
								HasProblem = true;
								Log = Log + "\t" + log + Environment.NewLine;
								SnapPlus.Logging.Syslog.Log.WriteEntry("Warning fertilizer density changed: " + log, SnapPlus.Logging.Syslog.Log.Warning);
							}
						}
						dbObjs.Add(fertilizerSources);
					}
				}
			}
			return true;
		}
	}
}
