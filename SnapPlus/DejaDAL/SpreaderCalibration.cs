/*
 * Builds SpreaderCalibration objects from database rows. Mapper reads each column by name, uses a
 * default when reading a column throws, assigns the value through the property setters, and then
 * clears IsDirty. MapAll loops over an IDataReader and collects the results in an UndoRedoList.
 * Reader hands this mapper to SnapPlusReaderBase through GetMapper.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;
using SnapPlus.Utility;
using System;
using System.Data;
using System.Linq;

namespace SnapPlus.DejaDAL
{
    public partial class SpreaderCalibration : SnapPlusBase<SpreaderCalibration>
    {
        //Mapper Class - to allow for creation of a SpreaderCalibration object from a database record
        private class Mapper : MapperBase<SpreaderCalibration>
        {
            ///<summary>
            /// Maps a database record to a SpreaderCalibration object.
            ///</summary>
            protected override SpreaderCalibration Map(IDataRecord record)
            {
                // Built with the default constructor, so UndoVisible is true and each assignment
                // below that changes a value runs as a visible transaction, except empty Guids.
                SpreaderCalibration item = new SpreaderCalibration();
                try
                {
                    string strTemp;
                    
                    // map each property from the record object
                    Guid tmpGUID;

                    // A missing ID column gives a new random Guid. Text shorter than 36
                    // characters, such as the "" from a null value, becomes the empty Guid.
                    try { strTemp = record["ID"].ToString(); }
                    catch { strTemp = Guid.NewGuid().ToString(); }
                    if (strTemp.Length < 36)
                        strTemp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTemp,out tmpGUID))
                        item.ID = tmpGUID;

                    // A missing or short farmID gives the empty Guid, the same as the default, so
                    // the setter changes nothing.
                    try { strTemp = record["farmID"].ToString(); }
                    catch { strTemp = Guid.Empty.ToString(); }
                    if (strTemp.Length < 36)
                        strTemp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTemp, out tmpGUID))
                        item.farmID = tmpGUID;

                    try { strTemp = record["spreaderID"].ToString(); }
                    catch { strTemp = Guid.Empty.ToString(); }
                    if (strTemp.Length < 36)
                        strTemp = Guid.Empty.ToString();
                    if (Guid.TryParse(strTemp, out tmpGUID))
                        item.spreaderID = tmpGUID;

                    try { strTemp = record["spreaderName"].ToString(); }
                    catch { strTemp = ""; }
                    item.spreaderName = strTemp;

                    // Convert.ToBoolean accepts only "True" or "False" text, in any case. Other
                    // text, such as "1", throws FormatException, which the outer catch rethrows.
                    try { strTemp = record["IsActive"].ToString(); }
                    catch { strTemp = "true"; }
                    item.IsActive = Convert.ToBoolean(strTemp);

                    // Convert.ToInt32 throws on empty or non-numeric text, so a null CropYear
                    // aborts the whole row.
                    try { strTemp = record["CropYear"].ToString(); }
                    catch { strTemp = "0"; }
                    item.CropYear = Convert.ToInt32(strTemp);

                    try { strTemp = record["StorageUnits"].ToString(); }
                    catch { strTemp = "tons"; }
                    item.StorageUnits = strTemp;

                    try { strTemp = record["StorageSize"].ToString(); }
                    catch { strTemp = "0"; }
                    item.StorageSize = Convert.ToDouble(strTemp);

                    try { strTemp = record["CalibrationRate"].ToString(); }
                    catch { strTemp = "10"; }
                    item.CalibrationRate = Convert.ToDouble(strTemp);

                    try { strTemp = record["CalibrationDate"].ToString(); }
                    catch { strTemp = ""; }
                    item.CalibrationDate = strTemp;

                    try { strTemp = record["Notes"].ToString(); }
                    catch { strTemp = ""; }
                    item.Notes = strTemp;

                    // Clears the dirty flag that the setters above turned on, so a freshly loaded
                    // item counts as unchanged.
                    item.IsDirty = false;

                    return item;
                }
                catch
                {
                    throw;
                }
            }

            ///<summary>
            /// Maps all records, placing the objects in an UndoRedoList.
            ///</summary>
            public UndoRedoList<SpreaderCalibration> MapAll(IDataReader reader)
            {
                var list = new UndoRedoList<SpreaderCalibration>();

                // Reads until the reader is exhausted. A failure on any row ends the loop and
                // propagates, so no partial list is returned.
                while (reader.Read())
                {
                    try
                    {
                        list.Add(Map(reader));
                    }
                    catch { throw; }
                }

                return list;
            }
        }

        /// <summary>
        /// A class to read the data using a provided connection string.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SpreaderCalibration>
        {
            protected override MapperBase<SpreaderCalibration> GetMapper()
            {
                return new SpreaderCalibration.Mapper();
            }
            public Reader() { }

            /// <summary>
            /// Stores the connection string on the base class, which uses it for the read.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
    }

}
