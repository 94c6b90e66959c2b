/*
 * Holds one client row with an ID, a name and a contact ID, all as strings, and builds it from a
 * data record. Reader passes the private Mapper to SnapPlusReaderBase through GetMapper. Mapper
 * reads each column by name, uses "" when a read throws, and clears the dirty flag that the
 * setters raise. Equals and GetHashCode both use the three fields.
 */
using BasicDAL;
using BasicDAL.Abstract;
using System.Data;
using System.Data.OleDb;

namespace SnapPlus.SnapPlusV1DAL
{
	public class SnapClients : SnapPlusBase<SnapClients>
	{
		#region mapper

		private class Mapper : MapperBase<SnapClients>
        {
			protected override SnapClients Map(IDataRecord record)
            {
                try
                {
                    SnapClients item = new SnapClients();
                    string colString = null;

                    // A DBNull value gives "" from ToString, so a null column and a missing column
                    // end up the same.
                    try { colString = record["clientID"].ToString(); }
                    catch { colString = ""; }
                    item.clientID = colString;

                    try { colString = record["clientName"].ToString(); }
                    catch { colString = ""; }
                    item.clientName = colString;

                    try { colString = record["clientContactID"].ToString(); }
                    catch { colString = ""; }
                    item.clientContactID = colString;

                    // Must follow the three assignments, since each setter sets IsDirty back to
                    // true.
                    item.IsDirty = false;

                    return item;
                }
                catch { throw; }
			}
		}

		public class Reader : SnapPlusReaderBase<SnapClients>
        {
			protected override MapperBase<SnapClients> GetMapper()
            {
				return new SnapClients.Mapper();
			}

            public Reader() { }

            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
		}
		
		#endregion

		private bool m_isDirty = true;
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		private string m_clientID = "";
		public string clientID { get { return m_clientID; } set { m_clientID = (value ?? ""); IsDirty = true; } }

		private string m_clientName = "";
		public string clientName { get { return m_clientName; } set { m_clientName = (value ?? ""); IsDirty = true; } }

		private string m_clientContactID = "";
		public string clientContactID { get { return m_clientContactID; } set { m_clientContactID = (value ?? ""); IsDirty = true; } }

		public void Validate()
		{
			if (clientID == null) clientID = "";
            if (clientName == null) clientName = "";
            if (clientContactID == null) clientContactID = "";

        }

        public override bool Equals(object obj)
        {
            // Only an object of exactly this type can compare equal; the three fields are matched
            // with ordinal string ==.
            if (obj == null || this.GetType() != obj.GetType()) return false;

            return (
                    this.clientID == ((SnapClients)obj).clientID
                    && this.clientName == ((SnapClients)obj).clientName
                    && this.clientContactID == ((SnapClients)obj).clientContactID
            );
        }
        public override int GetHashCode()
        {
            // The fields are never null because the setters store "" for null, so these calls
            // cannot throw. Because XOR ignores field order, swapping the clientName and
            // clientContactID values gives the same hash.
            return
                0
                ^ clientID.GetHashCode()
                ^ clientName.GetHashCode()
                ^ clientContactID.GetHashCode()
            ;
        }
	}
}
