/*
 * Turns V1 contact rows into a contact name record and a matching link record for each kept row,
 * returned through two out lists whose entries pair up by position. Every name record is typed as
 * a plain contact and has all its text fields trimmed. Its link ties the contact to its farm, and
 * the farm also serves as the parent.
 */
using System;
using System.Collections.Generic;
namespace FF2TOSQLite.XRef
{
	/// <summary>
	/// Maps old contact rows into contact names and one contact link per contact to its farm.
	/// </summary>
	internal class xref_Contacts : IDisposable
	{
		~xref_Contacts()
		{
			GC.SuppressFinalize(this);
		}
		public xref_Contacts()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		public bool GetInsertObjList(List<SnapPlus.SnapPlusV1DAL.SnapContacts> dbObjList, out List<SnapPlus.BasicDAL.ContactNames> dbObjs, out List<SnapPlus.BasicDAL.ContactsXref> dbObjsXref)
		{
			// IDs are compared as text, so an ID counts as empty only when it matches this string
			// exactly.
			string empty = Guid.Empty.ToString();
			dbObjs = new List<SnapPlus.BasicDAL.ContactNames>();
			dbObjsXref = new List<SnapPlus.BasicDAL.ContactsXref>();
			foreach (SnapPlus.SnapPlusV1DAL.SnapContacts current in dbObjList)
			{
				// Rows left with an empty client, farm or contact ID are orphans and are skipped.
				if (!current.clientID.Equals(empty) && !current.farmID.Equals(empty) && !current.contactID.Equals(empty))
				{
					// The V1 contact ID becomes the record ID, so two rows with the same contact
					// ID give two records that share one ID.
					SnapPlus.BasicDAL.ContactNames contact = new SnapPlus.BasicDAL.ContactNames
					{
						ID = new Guid(current.contactID),
						farmID = new Guid(current.farmID),
						TypeMask = (int)SnapPlus.Utility.EContactType.Contact,
						FirstName = current.contactNameFirst.Trim(),
						LastName = current.contactNameLast.Trim(),
						FullName = current.contactNameFull.Trim(),
						OrgName = current.contactOrgName.Trim(),
						Addr1 = current.contactAddr1.Trim(),
						Addr2 = current.contactAddr2.Trim(),
						City = current.contactCity.Trim(),
						StateAbbr = current.contactState.Trim(),
						ZipCode = current.contactPostalCode.Trim(),
						Phone1 = current.contactPhone1.Trim(),
						Phone2 = current.contactPhone2.Trim(),
						Cell = current.contactPhone3.Trim(),
						Fax = current.contactFax.Trim(),
						Email = current.contactEmail.Trim(),
						Url = current.contactUrl.Trim(),
						Notes = current.contactNotes.Trim()
					};
					dbObjs.Add(contact);
					// The link is built from the name record rather than from the row, so it
					// reuses the GUIDs already parsed there.
					SnapPlus.BasicDAL.ContactsXref item = new SnapPlus.BasicDAL.ContactsXref
					{
						farmID = contact.farmID,
						contactID = contact.ID,
						parentID = contact.farmID
					};
					dbObjsXref.Add(item);
				}
			}
			return true;
		}
	}
}
