/*
 * Turns database rows into PitSources objects. Mapper.Map reads each column of one record by name
 * as text, uses a default when the column is missing or empty, and assigns the converted value
 * through the property setters. MapAll repeats this for every row of a reader. Reader plugs this
 * Mapper into SnapPlusReaderBase and can take a connection string.
 */
using System;
using System.Data;
using System.Linq.Expressions;

using DejaVu;
using DejaVu.Collections;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;

namespace	SnapPlus.DejaDAL
{
	public partial class	PitSources	:	SnapPlusBase<PitSources>
	{
		class Mapper : MapperBase<PitSources>
		{
			protected override PitSources Map( IDataRecord record )
			{
				try
				{
					var t = new PitSources();
					string s = null;
					Guid x;

					// If the ID column is missing, the ID is a brand-new random Guid. A null value
					// prints as empty text, which is shorter than the 36-character Guid form, so
					// it becomes Guid.Empty. Text of 36 or more characters that is not a Guid
					// leaves the ID that the constructor seeded.
					try	{ s = record["ID"].ToString(); } catch { s = Guid.NewGuid().ToString(); }
					if( s.Length < 36 ) s = Guid.Empty.ToString();
					if( Guid.TryParse( s, out x	))	t.ID =	x;

					// Unlike ID, the other Guid columns end up as Guid.Empty whether they are
					// missing or null.
					try	{ s = record["farmID"].ToString(); } catch { s = ""; }
					if( s.Length < 36 ) s = Guid.Empty.ToString();
					if( Guid.TryParse( s, out x	))	t.farmID = x;

					try	{ s = record["pitID"].ToString(); } catch { s = ""; }
					if( s.Length < 36 ) s = Guid.Empty.ToString();
					if( Guid.TryParse( s, out x	))	t.pitID = x;

					try	{ s = record["pitName"].ToString(); } catch { s = ""; }
					t.pitName =	s;

					// Convert.ToBoolean accepts only True or False text, ignoring letter case, so
					// a stored 1 or 0 throws FormatException out of Map.
					try	{ s = record["IsActive"].ToString(); } catch { s = "true"; }
					if( s == "" ) s = "true";
					t.IsActive = Convert.ToBoolean(s);

					try	{ s = record["CropYear"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.CropYear = Convert.ToInt32(s);

					try { s = record["N"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.N = Convert.ToDouble(s);

					try { s = record["NIncorp"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.NIncorp = Convert.ToDouble(s);

					try { s = record["NInject"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.NInject = Convert.ToDouble(s);

					try { s = record["P205"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.P205 = Convert.ToDouble(s);

					try { s = record["K2O"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.K2O = Convert.ToDouble(s);

					try { s = record["S"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.S = Convert.ToDouble(s);

					try { s = record["DM"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.DM = Convert.ToDouble(s);

					try { s = record["IsSolid"].ToString(); } catch { s = "false"; }
					if( s == "" ) s = "false";
					t.IsSolid = Convert.ToBoolean(s);

					try	{ s = record["SourceID"].ToString(); } catch { s = ""; }
					if( s.Length < 36 ) s = Guid.Empty.ToString();
					if( Guid.TryParse( s, out x	))	t.SourceID =	x;

					// A missing column takes the field default, but a null value arrives as empty
					// text. Validate later replaces an empty StorageType or StorageUnits with
					// these same defaults.
					try	{ s = record["StorageType"].ToString(); } catch { s = "<none>"; }
					t.StorageType =	s;

					try	{ s = record["StorageUnits"].ToString(); } catch { s = "Gallons"; }
					t.StorageUnits =	s;

					try { s = record["StorageSize"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.StorageSize = Convert.ToDouble(s);

					try { s = record["LoadsPerYear"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.LoadsPerYear = Convert.ToDouble(s);

					try { s = record["TotalPerYear"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.TotalPerYear = Convert.ToDouble(s);

					try	{ s = record["Notes"].ToString(); } catch { s = ""; }
					t.Notes =	s;

					try	{ s = record["LiqTotalVol"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					// The Liq columns parse as int, so text such as 12.5 throws and the whole row
					// fails.
					t.LiqTotalVol = Convert.ToInt32(s);

					try	{ s = record["LiqSolidsStorage"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.LiqSolidsStorage = Convert.ToInt32(s);

					try	{ s = record["LiqPrecip"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.LiqPrecip = Convert.ToInt32(s);

					try	{ s = record["LiqRunoff"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.LiqRunoff = Convert.ToInt32(s);

					try	{ s = record["LiqFreeboard"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.LiqFreeboard = Convert.ToInt32(s);

					try	{ s = record["LiqMOL"].ToString(); } catch { s = "0"; }
					if( s == "" ) s = "0";
					t.LiqMOL = Convert.ToInt32(s);

					// Set the IsDirty flag to false since we are only loading the object
					t.IsDirty = false;

					return t;
				}
				catch
				{
					// Any conversion failure propagates unchanged, so no half-filled object
					// reaches the caller.
					throw;
				}
			}

			/// <summary>
			/// Reads the reader forward to its end, in row order. No rows gives an empty list, and
			/// an exception on any row discards the rows already mapped.
			/// </summary>
			public UndoRedoList<PitSources> MapAll( IDataReader reader )
			{
				var	c =	new	UndoRedoList<PitSources>();

				while ( reader.Read() )
				{
					try	{ c.Add( Map(reader));	}
					catch {	throw; }
				}

				return c;
			}
		}

		public partial	class	Reader : SnapPlusReaderBase<PitSources>
		{
			/// <summary>
			/// Gives the base reader this Mapper, so the rows it loads get the column defaults and
			/// the dirty-flag reset above.
			/// </summary>
			protected	override MapperBase<PitSources>	GetMapper()	{	return new Mapper();	}
			public Reader() {}
			public Reader( string connectionString )
			{
				this.ConnectionString = connectionString;
			}
		}
	}
}
