using System;
using System.Collections.Generic;
using System.Linq;
using DejaVu.Collections.Generic;

namespace SnapPlus
{
    /// <summary>
    /// List that records each removed row's delete statement in DataAccess.Data.DeleteID, so Save
    /// can apply it later.
    /// </summary>
    public class UndoDAL<T>: UndoRedoList<T>
    {
        public new int Refresh()
        {
            return DataAccess.Data.Refresh (typeof(T));
        }

       /// <summary>
       /// The element must expose a public property named ID of type Guid, or reflection fails.
       /// Removing the same ID twice overwrites the stored delete statement.
       /// </summary>
       public new bool Remove(T dbObj)
        {
            Type  m = dbObj.GetType();
            Guid ID = (Guid)m.GetProperty("ID").GetValue(dbObj, null);
            if (!DataAccess.Data.DeleteID.ContainsKey(m))
            {
                DataAccess.Data.DeleteID[m] = new Dictionary<Guid, string>();
            }
            DataAccess.Data.DeleteID[m][ID] = DejaDAL.SQL.SQLookup.GetSql.Lookup[m].DeleteAllByID(dbObj);

            return base.Remove (dbObj);
        }

        /// <summary>
        /// Passes straight to the base list, so no delete statement is recorded for these rows.
        /// </summary>
        public new int RemoveAll(Predicate<T> match)
        {
            return base.RemoveAll (match);
        }

        public new void RemoveRange(int index, int count)
        {
        }
        public new void RemoveAt (int index)
        {
        }

        public int Save()
        {
            Type m = typeof(T);
            return DataAccess.Data.Save(m, false);
        }
    }
}
