/*
 * Builds farm rows and farm-contact links from legacy farm records, skipping any whose client or
 * farm ID equals the empty-GUID string. Each kept farm yields one Farms row and zero, one or two
 * ContactsXref rows, for its contact and its consultant. Both links use the farm's own ID as farm
 * and parent.
 */
using System;
using System.Collections.Generic;
namespace FF2TOSQLite.XRef
{
	internal class xref_Farms : IDisposable
	{
		~xref_Farms()
		{
			GC.SuppressFinalize(this);
		}
		public xref_Farms()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		public bool GetInsertObjList(List<SnapPlus.SnapPlusV1DAL.SnapFarms> dbObjList, out List<SnapPlus.BasicDAL.Farms> dbObjs, out List<SnapPlus.BasicDAL.ContactsXref> farmContacts)
		{
			string empty = Guid.Empty.ToString();
			dbObjs = new List<SnapPlus.BasicDAL.Farms>();
			farmContacts = new List<SnapPlus.BasicDAL.ContactsXref>();
			foreach (SnapPlus.SnapPlusV1DAL.SnapFarms current in dbObjList)
			{
				if (!current.clientID.Equals(empty) && !current.farmID.Equals(empty))
				{
					SnapPlus.BasicDAL.Farms farms = new SnapPlus.BasicDAL.Farms
					{
						ID = new Guid(current.farmID),
						Name = current.farmName.Trim(),
						FsaCode = current.farmFsaID.Trim(),
						ExtendedCredits = current.farmExtendedCredits,
						CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
					};
					// Dates in 1980 or earlier, including an unset DateTime with year 1, are
					// replaced by the fixed text "2000-01-01".
					if (current.farmNarrativeDate.Year > 1980)
					{
						farms.NarrativeDate = current.farmNarrativeDate.ToString("yyyy-MM-dd");
					}
					else
					{
						farms.NarrativeDate = "2000-01-01";
					}
					farms.IsCafo = current.farmIsCafo;
					farms.Notes = current.farmNotes.Trim();
					farms.ConcFlowNotes = current.farmConcFlowNotes.Trim();
					dbObjs.Add(farms);
					string text = current.farmContactID.Trim();
					// Only trimmed IDs longer than 32 characters are parsed. A blank ID or the
					// bare 32-digit form adds no link, while the 36-character hyphenated form
					// does.
					if (text.Length > 32)
					{
						SnapPlus.BasicDAL.ContactsXref item = new SnapPlus.BasicDAL.ContactsXref
						{
							farmID = farms.ID,
							contactID = new Guid(text),
							parentID = farms.ID
						};
						farmContacts.Add(item);
					}
					text = current.farmConsultantID.Trim();
					if (text.Length > 32)
					{
						SnapPlus.BasicDAL.ContactsXref item2 = new SnapPlus.BasicDAL.ContactsXref
						{
							farmID = farms.ID,
							contactID = new Guid(text),
							parentID = farms.ID
						};
						farmContacts.Add(item2);
					}
				}
			}
			return true;
		}
	}
}
