/*
 * Turns legacy plan records into farm-plan rows, skipping those with an empty client or farm ID or
 * a non-positive year. Each preparer's contact ID is taken from a list that runs parallel to the
 * input.
 */
using System;
using System.Collections.Generic;
namespace FF2TOSQLite.XRef
{
	internal class xref_FarmPlans : IDisposable
	{
		~xref_FarmPlans()
		{
			GC.SuppressFinalize(this);
		}
		public xref_FarmPlans()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		public bool GetInsertObjList(List<SnapPlus.SnapPlusV1DAL.SnapPlans> dbObjList, List<string> contactIDs, out List<SnapPlus.BasicDAL.FarmPlans> dbObjs)
		{
			string empty = Guid.Empty.ToString();
			dbObjs = new List<SnapPlus.BasicDAL.FarmPlans>();
			// The counter starts at -1 and is incremented before the filter, so it tracks input
			// position even for skipped rows. contactIDs needs a parsable GUID string for every
			// kept record at that record's position, e.g. record 3 uses contactIDs[3].
			int num = -1;
			foreach (SnapPlus.SnapPlusV1DAL.SnapPlans current in dbObjList)
			{
				num++;
				if (!current.clientID.Equals(empty) && !current.farmID.Equals(empty) && current.planYear > 0)
				{
					SnapPlus.BasicDAL.FarmPlans farmPlans = new SnapPlus.BasicDAL.FarmPlans
					{
						farmID = new Guid(current.farmID),
						CropYear = current.planYear,
						preparerName = current.planPreparer,
						preparerID = new Guid(contactIDs[num]),
						Notes = current.planNotes
					};
					dbObjs.Add(farmPlans);
				}
			}
			return true;
		}
	}
}
