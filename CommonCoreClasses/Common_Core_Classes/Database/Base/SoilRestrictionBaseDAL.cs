/*
 * Base for data access classes that each work on one soil restriction layer. A subclass names the
 * restriction table, its connection string and the code stamped on results.
 * getRestrictionIntersect asks PostGIS for the part of a field's shape covered by that layer and
 * fills a soilRestriction, and saveRestriction inserts a summary row for it. Database errors are
 * logged through the inherited Logger instead of being thrown.
 */
using Common_Core_Classes;
using CCC.Database;
using SW.Entities;
using SW.Entities.Base;
using System.Configuration;
using System.Data.SqlClient;
using NpgsqlTypes;
using Npgsql;

namespace Common_Core_Classes.Database.Base
{
    public abstract class SoilRestrictionBaseDAL: Logger
    {
        protected abstract string RestrictionTable { get; }
        protected abstract string ConnectionString { get; }
        protected abstract int restrictionCode { get; }

        public soilRestriction getRestrictionIntersect(swField field, soilRestriction restrict)
        {
            NpgsqlCommand sql_cmd = new NpgsqlCommand();

            // Intersects each restriction shape that touches the fields-table shape for the given
            // SnapMapFieldID, merges the pieces with ST_Union and returns WKT. The table names
            // come from the subclass and the fieldstable app setting and are joined into the SQL
            // text, while the field ID is bound as a parameter.
            sql_cmd.CommandText = "select ST_AsText(ST_Union(ST_Intersection(" + RestrictionTable + @".Shape, " +
                System.Configuration.ConfigurationManager.AppSettings["fieldstable"] + ".Shape))) as Shape from  " + RestrictionTable + "," +
                System.Configuration.ConfigurationManager.AppSettings["fieldstable"] + " where ST_Intersects(" + RestrictionTable +
                ".Shape, " + System.Configuration.ConfigurationManager.AppSettings["fieldstable"] + ".Shape) and SnapMapFieldID=@SnapMapFieldID;";

            sql_cmd.Parameters.Add(new NpgsqlParameter("@SnapMapFieldID", NpgsqlDbType.Varchar)).Value = field.SnapMapFieldID;

            try
            {
                using (NpgsqlDataReader rdr = SqlHelper.GetReader(ConnectionString, ref sql_cmd))
                {
                    // ST_Union is an aggregate, so one row comes back; when nothing intersects,
                    // the value is NULL, which reads as DBNull and gives an empty string, and
                    // restrict is returned unchanged.
                    while (rdr.Read())
                    {
                        if (rdr[0].ToString() != "" && rdr[0].ToString() != null)
                        {
                            restrict.geometry = rdr[0].ToString();
                            restrict.restrictionCode = restrictionCode;
                            restrict.SnapMapFieldID = field.SnapMapFieldID;
                            restrict.SnapMapFarmID = field.SnapMapFarmID;
                            restrict.fieldid = field.fieldid;
                            return restrict;
                        }
                    }
                }
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException is caught, and the restriction goes back as it was passed
                // in.
                this.ErrorLogger("getRestrictionIntersect  " + field.ToString() +
                    " " + ex.Message);
            }

            return restrict;
        }

        public int saveRestriction(string restrictionTable, string dbcon, soilRestriction restrict)
        {
            NpgsqlCommand sql_cmd = new NpgsqlCommand();
            // Stores acres in percentageoffield and the restriction code, as text, in
            // restrictionName for the field.
            sql_cmd.CommandText = "insert into " + restrictionTable + "(percentageoffield,restrictionName,SnapMapFieldID) values (@acres,@rcode,@SnapMapFieldID)";

            sql_cmd.Parameters.Add(new NpgsqlParameter("@SnapMapFieldID", NpgsqlDbType.Varchar)).Value =
                restrict.SnapMapFieldID;
            sql_cmd.Parameters.Add(new NpgsqlParameter("@acres", NpgsqlDbType.Numeric)).Value =
                restrict.acres;
            sql_cmd.Parameters.Add(new NpgsqlParameter("@rcode", NpgsqlDbType.Varchar)).Value =
                restrict.restrictionCode.ToString();


            try
            {
                // Runs against the ConnectionString property. It returns 1 on success and 0 after
                // logging a database error; other exception types reach the caller.
                SqlHelper.ExecuteNonQuery(ConnectionString, sql_cmd);
                return 1;
            }
            catch (NpgsqlException ex)
            {
                this.ErrorLogger("restrictionTable  " + restrict.ToString() +
                    " " + ex.Message);
                return 0;
            }
        }

    }
}
