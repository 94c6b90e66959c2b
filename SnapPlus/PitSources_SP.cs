/*
 * Adds list upkeep and value comparison to PitSources. Validate fills default text, and CopyTo
 * copies all 27 columns through the setters. AddToList inserts or merges an object into
 * DataAccess.Data.PitSourcesList by ID. Equals compares every column, while GetHashCode uses only
 * ID.
 */
using System;
using System.Collections.Generic;

using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus
{
	namespace DejaDAL
	{
		public partial class PitSources
		{
			public void Validate()
			{
				// Each null test must come before its Length test, or Length on null would throw.
				// An empty pitName or Notes stays empty.
				if( this.pitName == null ) this.pitName = "";
				if( this.StorageType == null ) this.StorageType = "<none>"; 
				if( this.StorageType.Length == 0 ) this.StorageType = "<none>"; 
				if( this.StorageUnits == null ) this.StorageUnits = "Gallons"; 
				if( this.StorageUnits.Length == 0 ) this.StorageUnits = "Gallons"; 
				if( this.Notes == null ) this.Notes = "";
			}

			public	bool	AddToList( PitSources obj, bool save )
			{
				// Matches on ID only. The first match is kept and updated, and every later match
				// is treated as a duplicate.
				var	l	=	DataAccess.Data.PitSourcesList.FindAll( f => f.ID.Equals(obj.ID)	);
				var	c	=	l.Count;

				if( c == 0 )
				{
					DataAccess.Data.PitSourcesList.Add( obj );
				}
				else
				{
					// CopyTo writes obj's values into the l[0] object itself but keeps l[0].ID, so
					// the existing entry changes in place.
					l[0] = obj.CopyTo( l[0].ID, l[0] );
				}

				// Delete the duplicates
				if( c > 0 )
				{
					// Example: with three matches, the first is kept, the second and third are
					// deleted, the type is saved, and the method returns false.
					for( var i=1; i<c; i++ )
					DataAccess.Data.Delete( l[i] );

					DataAccess.Data.Save( typeof(PitSources), false);
				}

				// With save true and an existing match, the type is saved twice: once after the
				// duplicates are removed and once here.
				if( save )
				DataAccess.Data.Save( typeof(PitSources), false );

				// True only when obj was appended as a new entry.
				return c == 0;
			}

			public PitSources CopyTo( Guid objID, PitSources obj )
			{
				if( obj == null )
				{
					// A new target starts with UndoVisible true and its own fresh ID, which the ID
					// copy below replaces.
					obj =	new PitSources();
				}

				obj.ID = this.ID;
				obj.farmID = this.farmID;
				obj.pitID = this.pitID;
				obj.pitName = this.pitName;
				obj.IsActive = this.IsActive;
				obj.CropYear = this.CropYear;
				obj.N = this.N;
				obj.NIncorp = this.NIncorp;
				obj.NInject = this.NInject;
				obj.P205 = this.P205;
				obj.K2O = this.K2O;
				obj.S = this.S;
				obj.DM = this.DM;
				obj.IsSolid = this.IsSolid;
				obj.SourceID = this.SourceID;
				obj.StorageType = this.StorageType;
				obj.StorageUnits = this.StorageUnits;
				obj.StorageSize = this.StorageSize;
				obj.LoadsPerYear = this.LoadsPerYear;
				obj.TotalPerYear = this.TotalPerYear;
				obj.Notes = this.Notes;
				obj.LiqTotalVol = this.LiqTotalVol;
				obj.LiqSolidsStorage = this.LiqSolidsStorage;
				obj.LiqPrecip = this.LiqPrecip;
				obj.LiqRunoff = this.LiqRunoff;
				obj.LiqFreeboard = this.LiqFreeboard;
				obj.LiqMOL = this.LiqMOL;

				// With objID equal to Guid.Empty, the copy keeps this.ID, so source and copy share
				// an ID; any other objID replaces it.
				if( !objID.Equals(Guid.Empty) )
				obj.ID = objID;

				return	obj;
			}

			public override	bool Equals(object obj)
			{
				// The runtime types must match exactly, so an instance of a derived type never
				// equals a PitSources.
				if( (obj == null) || (this.GetType() != obj.GetType() ) )
				return false;

				return	this.ID == ((PitSources)obj).ID && 
						this.farmID == ((PitSources)obj).farmID && 
						this.pitID == ((PitSources)obj).pitID && 
						this.pitName == ((PitSources)obj).pitName && 
						this.IsActive == ((PitSources)obj).IsActive && 
						this.CropYear == ((PitSources)obj).CropYear && 
						this.N == ((PitSources)obj).N && 
						this.NIncorp == ((PitSources)obj).NIncorp && 
						this.NInject == ((PitSources)obj).NInject && 
						this.P205 == ((PitSources)obj).P205 && 
						this.K2O == ((PitSources)obj).K2O && 
						this.S == ((PitSources)obj).S && 
						this.DM == ((PitSources)obj).DM && 
						this.IsSolid == ((PitSources)obj).IsSolid && 
						this.SourceID == ((PitSources)obj).SourceID && 
						this.StorageType == ((PitSources)obj).StorageType && 
						this.StorageUnits == ((PitSources)obj).StorageUnits && 
						this.StorageSize == ((PitSources)obj).StorageSize && 
						this.LoadsPerYear == ((PitSources)obj).LoadsPerYear && 
						this.TotalPerYear == ((PitSources)obj).TotalPerYear && 
						this.Notes == ((PitSources)obj).Notes && 
						this.LiqTotalVol == ((PitSources)obj).LiqTotalVol && 
						this.LiqSolidsStorage == ((PitSources)obj).LiqSolidsStorage && 
						this.LiqPrecip == ((PitSources)obj).LiqPrecip && 
						this.LiqRunoff == ((PitSources)obj).LiqRunoff && 
						this.LiqFreeboard == ((PitSources)obj).LiqFreeboard && 
						this.LiqMOL == ((PitSources)obj).LiqMOL;
			}

			// Override the default GetHashCode()
			public override	int GetHashCode()
			{
				// Objects that Equals treats as equal always share an ID, so hashing the ID alone
				// keeps the two methods consistent.
				return ID.GetHashCode();
			}
		}
	}
}
