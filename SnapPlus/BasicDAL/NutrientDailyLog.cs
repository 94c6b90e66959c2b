/*
 * Holds one logged nutrient application as a plain record and moves it between storage and memory.
 * The Reader hands the private Mapper to its base, which turns each IDataRecord into an object,
 * fills missing or unusable columns with defaults and then clears IsDirty. Every property setter
 * marks the object dirty again, so edits made after loading can be detected. AddToList merges an
 * object into the shared in-memory list held by BasicDataAccess.Data. It uses CopyTo to overwrite
 * a matching entry in place and deletes the other entries with that ID.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
	public class NutrientDailyLog : SnapPlusBase<NutrientDailyLog> {

		/// <summary>
		/// Starts true, so a newly built object counts as unsaved. The Mapper clears it after a
		/// load, and any caller can clear it through the setter.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// Each new object gets a fresh random ID. The Mapper replaces it only when the ID column
		/// yields text that parses as a Guid.
		/// </summary>
		private Guid m_ID = Guid.NewGuid();
		private Guid m_farmID;
		private Guid m_fieldID;
		private String m_fieldName = "";
		private double m_fieldAcres;
		private Guid m_sourceID;
		private String m_sourceName = "";
		private String m_sourceClass = "";
		private String m_sourceType = "";
		private Guid m_plannedAppID;
		private int m_CropYear;
		/// <summary>
		/// Default -1 matches the Mapper's fallback when the AcresCode column is missing.
		/// </summary>
		private int m_AcresCode = -1;
		private double m_AcresApplied;
		/// <summary>
		/// Default 100 matches the Mapper's fallback when the PercentOfField column is missing.
		/// </summary>
		private double m_PercentOfField = 100;
		private double m_SpreaderVolume;
		private double m_NumberOfLoads;
		private double m_Rate;
		private int m_SeasonCode;
		private String m_Season = "Fall";
		/// <summary>
		/// The date is kept as text. Validate restores this same default when it is empty, and the
		/// Mapper does so when the column is missing.
		/// </summary>
		private String m_AppDate = "1980-01-01";
		private String m_DriverName = "";
		private String m_SoilConditions = "saturated";
		private int m_ConditionsCode;
		private String m_Weather = "";
		private String m_Application = "Surface";
		private int m_IncorpCode;
		private bool m_Nitrification;
		private String m_Notes = "";

		public NutrientDailyLog() { }

		/// <summary>
		/// Not compared by Equals and not copied by CopyTo. A copy's flag comes only from the
		/// setters CopyTo calls, which leave it true.
		/// </summary>
		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		public Guid ID {
			get { return m_ID; }
			// Round-trips the value through its text form, so the stored Guid equals the one
			// given. Any assignment, even of the same value, marks the object dirty.
			set {
				String w = value.ToString();
				m_ID = Guid.Parse(w);
				IsDirty = true;
			} }

		public Guid farmID {
			get { return m_farmID; }
			set {
				String w = value.ToString();
				m_farmID = Guid.Parse(w);
				IsDirty = true;
			} }

		public Guid fieldID {
			get { return m_fieldID; }
			set {
				String w = value.ToString();
				m_fieldID = Guid.Parse(w);
				IsDirty = true;
			} }

		public String fieldName {
			get { return m_fieldName; }
			set {
				// Null is stored as an empty string, so the getter never returns null. The other
				// string setters below behave the same way.
				String w = value ?? "";
				m_fieldName = w;
				IsDirty = true;
			} }

		public double fieldAcres {
			get { return m_fieldAcres; }
			set {
				m_fieldAcres = value;
				IsDirty = true;
			} }

		public Guid sourceID {
			get { return m_sourceID; }
			set {
				String w = value.ToString();
				m_sourceID = Guid.Parse(w);
				IsDirty = true;
			} }

		public String sourceName {
			get { return m_sourceName; }
			set {
				String w = value ?? "";
				m_sourceName = w;
				IsDirty = true;
			} }

		public String sourceClass {
			get { return m_sourceClass; }
			set {
				String w = value ?? "";
				m_sourceClass = w;
				IsDirty = true;
			} }

		public String sourceType {
			get { return m_sourceType; }
			set {
				String w = value ?? "";
				m_sourceType = w;
				IsDirty = true;
			} }

		public Guid plannedAppID {
			get { return m_plannedAppID; }
			set {
				String w = value.ToString();
				m_plannedAppID = Guid.Parse(w);
				IsDirty = true;
			} }

		public int CropYear {
			get { return m_CropYear; }
			set {
				m_CropYear = value;
				IsDirty = true;
			} }

		public int AcresCode {
			get { return m_AcresCode; }
			set {
				m_AcresCode = value;
				IsDirty = true;
			}
		}

		public double AcresApplied {
			get { return m_AcresApplied; }
			set {
				m_AcresApplied = value;
				IsDirty = true;
			} }

		public double PercentOfField {
			get { return m_PercentOfField; }
			set {
				m_PercentOfField = value;
				IsDirty = true;
			} }

		public double SpreaderVolume {
			get { return m_SpreaderVolume; }
			set {
				m_SpreaderVolume = value;
				IsDirty = true;
			} }

		public double NumberOfLoads {
			get { return m_NumberOfLoads; }
			set {
				m_NumberOfLoads = value;
				IsDirty = true;
			} }

		public double Rate {
			get { return m_Rate; }
			set {
				m_Rate = value;
				IsDirty = true;
			} }

		public int SeasonCode {
			get { return m_SeasonCode; }
			set {
				m_SeasonCode = value;
				IsDirty = true;
			} }

		public String Season {
			get { return m_Season; }
			set {
				String w = value ?? "";
				m_Season = w;
				IsDirty = true;
			} }

		public String AppDate {
			get { return m_AppDate; }
			set {
				String w = value ?? "";
				m_AppDate = w;
				IsDirty = true;
			} }

		public String DriverName {
			get { return m_DriverName; }
			set {
				String w = value ?? "";
				m_DriverName = w;
				IsDirty = true;
			} }

		public String SoilConditions {
			get { return m_SoilConditions; }
			set {
				String w = value ?? "";
				m_SoilConditions = w;
				IsDirty = true;
			} }

		public int ConditionsCode {
			get { return m_ConditionsCode; }
			set {
				m_ConditionsCode = value;
				IsDirty = true;
			} }

		public String Weather {
			get { return m_Weather; }
			set {
				String w = value ?? "";
				m_Weather = w;
				IsDirty = true;
			} }

		public String Application {
			get { return m_Application; }
			set {
				String w = value ?? "";
				m_Application = w;
				IsDirty = true;
			} }

		public int IncorpCode {
			get { return m_IncorpCode; }
			set {
				m_IncorpCode = value;
				IsDirty = true;
			} }

		public bool Nitrification {
			get { return m_Nitrification; }
			set {
				m_Nitrification = value;
				IsDirty = true;
			} }

		public String Notes {
			get { return m_Notes; }
			set {
				String w = value ?? "";
				m_Notes = w;
				IsDirty = true;
			} }

		/// <summary>
		/// Replaces an empty Season, AppDate, SoilConditions or Application with the value its
		/// field starts with; for example, an empty Season becomes Fall. Each assignment goes
		/// through a setter, so it marks the object dirty.
		/// </summary>
		public void Validate() {
			if (fieldName == null) { fieldName = ""; }
			if (fieldName.Length == 0) { fieldName = ""; }
			if (sourceName == null) { sourceName = ""; }
			if (sourceName.Length == 0) { sourceName = ""; }
			if (sourceClass == null) { sourceClass = ""; }
			if (sourceType == null) { sourceType = ""; }
			if (Season == null) { Season = "Fall"; }
			if (Season.Length == 0) { Season = "Fall"; }
			if (AppDate == null) { AppDate = "1980-01-01"; }
			if (AppDate.Length == 0) { AppDate = "1980-01-01"; }
			if (DriverName == null) { DriverName = ""; }
			if (SoilConditions == null) { SoilConditions = "saturated"; }
			if (SoilConditions.Length == 0) { SoilConditions = "saturated"; }
			if (Weather == null) { Weather = ""; }
			if (Application == null) { Application = "Surface"; }
			if (Application.Length == 0) { Application = "Surface"; }
			if (Notes == null) { Notes = ""; }
		}

		/// <summary>
		/// Merges obj into the shared list and returns true only when no entry shared its ID, so
		/// it was appended as new. Entries are matched by ID, so other logs on the same field are
		/// not matches.
		/// </summary>
		public bool AddToList(NutrientDailyLog obj, bool save) {
			// FindAll returns a new list holding the same object references. Changing an element's
			// fields therefore updates the shared list, while reordering this local list does not.
			List<NutrientDailyLog> list = BasicDataAccess.Data.NutrientDailyLogList.FindAll(delegate(NutrientDailyLog f)
			{
				return f.ID.Equals(obj.ID);
			});
			int count = list.Count;
			if (count == 0) {
				BasicDataAccess.Data.NutrientDailyLogList.Add(obj);
			} else {
				// Among the entries with obj's ID, looks for one that also has obj's fieldID. If
				// none does, obj is appended alongside them, and the first of them is the one kept
				// by the deletion loop.
				int w = list.FindIndex(delegate(NutrientDailyLog f)
				{
					return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID);
				});
				// A matched entry can have an empty ID only when obj's own ID is empty. In that
				// case the entry is not updated, and obj is appended instead.
				if (w < 0 || list[w] == null || list[w].ID.Equals(Guid.Empty)) {
					BasicDataAccess.Data.NutrientDailyLogList.Add(obj);
				} else {
					NutrientDailyLog existing = list[w];
					// CopyTo writes obj's fields into the existing object itself and keeps its ID.
					// The shared list entry therefore changes in place and becomes dirty.
					existing = obj.CopyTo(existing.ID, existing);
					// Swaps the updated entry to position 0 so the deletion loop keeps it. For
					// example, with matches A, B and C where C is updated, the list becomes C, B,
					// A, and then B and A are deleted.
					list[w] = list[0];
					list[0] = existing;
				}
			}
			// Every match after the first is deleted; an entry updated above was moved first. For
			// example, with three matches, list[1] and list[2] are deleted and list[0] is kept.
			// The type is then saved even when save is false.
			if (count > 0) {
				for (int i = 1; i < count; i++) {
					BasicDataAccess.Data.Delete(list[i]);
				}
				BasicDataAccess.Data.Save(typeof(NutrientDailyLog));
			}
			if (save) { BasicDataAccess.Data.Save(typeof(NutrientDailyLog)); }
			// Returns false after an update, and also when obj was appended beside same-ID entries
			// on another field.
			return (count == 0);
		}

		/// <summary>
		/// Copies every data field of this object into obj, creating obj when it is null, and
		/// returns it. obj's ID ends as objID unless objID is Guid.Empty; in that case it takes
		/// this object's ID. Every value goes through a setter, so the result is marked dirty.
		/// </summary>
		public NutrientDailyLog CopyTo(Guid objID, NutrientDailyLog obj) {
			if (obj == null) { obj = new NutrientDailyLog(); }
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.fieldID = this.fieldID;
			obj.fieldName = this.fieldName;
			obj.fieldAcres = this.fieldAcres;
			obj.sourceID = this.sourceID;
			obj.sourceName = this.sourceName;
			obj.sourceClass = this.sourceClass;
			obj.sourceType = this.sourceType;
			obj.plannedAppID = this.plannedAppID;
			obj.CropYear = this.CropYear;
			obj.AcresCode = this.AcresCode;
			obj.AcresApplied = this.AcresApplied;
			obj.PercentOfField = this.PercentOfField;
			obj.SpreaderVolume = this.SpreaderVolume;
			obj.NumberOfLoads = this.NumberOfLoads;
			obj.Rate = this.Rate;
			obj.SeasonCode = this.SeasonCode;
			obj.Season = this.Season;
			obj.AppDate = this.AppDate;
			obj.DriverName = this.DriverName;
			obj.SoilConditions = this.SoilConditions;
			obj.ConditionsCode = this.ConditionsCode;
			obj.Weather = this.Weather;
			obj.Application = this.Application;
			obj.IncorpCode = this.IncorpCode;
			obj.Nitrification = this.Nitrification;
			obj.Notes = this.Notes;
			if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
			return obj;
		}

		public override bool Equals(Object obj) {
			// Check for null values and compare run-time types.
			if (obj == null || this.GetType() != obj.GetType()) { return false; }

			// Compares every data field but not IsDirty. Doubles use ==, so a NaN in any double
			// field makes the comparison false, even against the same object.
			return (this.ID == ((NutrientDailyLog)obj).ID) 
				&& (this.farmID == ((NutrientDailyLog)obj).farmID) 
				&& (this.fieldID == ((NutrientDailyLog)obj).fieldID) 
				&& (this.fieldName == ((NutrientDailyLog)obj).fieldName) 
				&& (this.fieldAcres == ((NutrientDailyLog)obj).fieldAcres) 
				&& (this.sourceID == ((NutrientDailyLog)obj).sourceID) 
				&& (this.sourceName == ((NutrientDailyLog)obj).sourceName) 
				&& (this.sourceClass == ((NutrientDailyLog)obj).sourceClass) 
				&& (this.sourceType == ((NutrientDailyLog)obj).sourceType) 
				&& (this.plannedAppID == ((NutrientDailyLog)obj).plannedAppID) 
				&& (this.CropYear == ((NutrientDailyLog)obj).CropYear) 
				&& (this.AcresCode == ((NutrientDailyLog)obj).AcresCode) 
				&& (this.AcresApplied == ((NutrientDailyLog)obj).AcresApplied) 
				&& (this.PercentOfField == ((NutrientDailyLog)obj).PercentOfField) 
				&& (this.SpreaderVolume == ((NutrientDailyLog)obj).SpreaderVolume) 
				&& (this.NumberOfLoads == ((NutrientDailyLog)obj).NumberOfLoads) 
				&& (this.Rate == ((NutrientDailyLog)obj).Rate) 
				&& (this.SeasonCode == ((NutrientDailyLog)obj).SeasonCode) 
				&& (this.Season == ((NutrientDailyLog)obj).Season) 
				&& (this.AppDate == ((NutrientDailyLog)obj).AppDate) 
				&& (this.DriverName == ((NutrientDailyLog)obj).DriverName) 
				&& (this.SoilConditions == ((NutrientDailyLog)obj).SoilConditions) 
				&& (this.ConditionsCode == ((NutrientDailyLog)obj).ConditionsCode) 
				&& (this.Weather == ((NutrientDailyLog)obj).Weather) 
				&& (this.Application == ((NutrientDailyLog)obj).Application) 
				&& (this.IncorpCode == ((NutrientDailyLog)obj).IncorpCode) 
				&& (this.Nitrification == ((NutrientDailyLog)obj).Nitrification) 
				&& (this.Notes == ((NutrientDailyLog)obj).Notes) 
			;
		}

		/// <summary>
		/// Hashes only the ID. Objects that Equals treats as equal share an ID, so they hash alike.
		/// </summary>
		public override int GetHashCode() {
            return this.ID.GetHashCode();
		}

		/// <summary>
		/// Builds one object from a row. A column the record lacks makes the indexer throw, and the
		/// inner catch supplies a default. A conversion failure escapes and is rethrown by the
		/// outer catch.
		/// </summary>
		private class Mapper : MapperBase<NutrientDailyLog> {
			protected override NutrientDailyLog Map(IDataRecord record) {
				try {
					NutrientDailyLog tmp = new NutrientDailyLog();
					String s = null;
					Guid g;

					// A missing ID column falls back to a new random ID. A value under 36
					// characters, such as the empty text of a null column, becomes Guid.Empty.
					// Text that still fails to parse leaves the constructor's random ID.
					try { s = record["ID"].ToString(); } catch { s = Guid.NewGuid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.ID = g; }

					// The other Guid columns fall back to Guid.Empty when the column is missing or
					// its value is too short.
					try { s = record["farmID"].ToString(); } catch { s = new Guid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.farmID = g; }

					try { s = record["fieldID"].ToString(); } catch { s = new Guid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.fieldID = g; }

					try { s = record["fieldName"].ToString(); } catch { s = ""; }
					tmp.fieldName = s;

					try { s = record["fieldAcres"].ToString(); } catch { s = "0"; }
					if (s == "") { s = "0"; }
					tmp.fieldAcres = Convert.ToDouble(s);

					try { s = record["sourceID"].ToString(); } catch { s = new Guid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.sourceID = g; }

					try { s = record["sourceName"].ToString(); } catch { s = ""; }
					tmp.sourceName = s;

					try { s = record["sourceClass"].ToString(); } catch { s = ""; }
					tmp.sourceClass = s;

					try { s = record["sourceType"].ToString(); } catch { s = ""; }
					tmp.sourceType = s;

					try { s = record["plannedAppID"].ToString(); } catch { s = new Guid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.plannedAppID = g; }

					try { s = record["CropYear"].ToString(); } catch { s = "0"; }
					// Unlike the double columns, an empty value is passed to Convert.ToInt32 as it
					// is. That throws a FormatException and ends the mapping.
					tmp.CropYear = Convert.ToInt32(s);

					try { s = record["AcresCode"].ToString(); } catch { s = "-1"; }
					tmp.AcresCode = Convert.ToInt32(s);

					try { s = record["AcresApplied"].ToString(); } catch { s = "0"; }
					if (s == "") { s = "0"; }
					tmp.AcresApplied = Convert.ToDouble(s);

					try { s = record["PercentOfField"].ToString(); } catch { s = "100"; }
					// A missing column gives 100, but an empty value gives 0.
					if (s == "") { s = "0"; }
					tmp.PercentOfField = Convert.ToDouble(s);

					try { s = record["SpreaderVolume"].ToString(); } catch { s = "0"; }
					if (s == "") { s = "0"; }
					tmp.SpreaderVolume = Convert.ToDouble(s);

					try { s = record["NumberOfLoads"].ToString(); } catch { s = "0"; }
					if (s == "") { s = "0"; }
					tmp.NumberOfLoads = Convert.ToDouble(s);

					try { s = record["Rate"].ToString(); } catch { s = "0"; }
					if (s == "") { s = "0"; }
					tmp.Rate = Convert.ToDouble(s);

					try { s = record["SeasonCode"].ToString(); } catch { s = "0"; }
					tmp.SeasonCode = Convert.ToInt32(s);

					try { s = record["Season"].ToString(); } catch { s = "Fall"; }
					tmp.Season = s;

					try { s = record["AppDate"].ToString(); } catch { s = "1980-01-01"; }
					tmp.AppDate = s;

					try { s = record["DriverName"].ToString(); } catch { s = ""; }
					tmp.DriverName = s;

					try { s = record["SoilConditions"].ToString(); } catch { s = "saturated"; }
					tmp.SoilConditions = s;

					try { s = record["ConditionsCode"].ToString(); } catch { s = "0"; }
					tmp.ConditionsCode = Convert.ToInt32(s);

					try { s = record["Weather"].ToString(); } catch { s = ""; }
					tmp.Weather = s;

					try { s = record["Application"].ToString(); } catch { s = "Surface"; }
					tmp.Application = s;

					try { s = record["IncorpCode"].ToString(); } catch { s = "0"; }
					tmp.IncorpCode = Convert.ToInt32(s);

					try { s = record["Nitrification"].ToString(); } catch { s = "false"; }
					// Convert.ToBoolean accepts only the text True or False, in any letter case.
					// Any other text throws.
					tmp.Nitrification = Convert.ToBoolean(s);

					try { s = record["Notes"].ToString(); } catch { s = ""; }
					tmp.Notes = s;

					// Cleared last because every setter above marked the object dirty, so a
					// freshly loaded object starts unchanged.
					tmp.IsDirty = false;
					return tmp;
				} catch {
					throw;
				}
			}
		}
		/// <summary>
		/// Supplies the private Mapper to its base reader. The second constructor sets the
		/// connection string the base uses.
		/// </summary>
		public class Reader : SnapPlusReaderBase<NutrientDailyLog> {
			protected override MapperBase<NutrientDailyLog> GetMapper() {
				return new Mapper();
			}
			public Reader() { }
			public Reader(String connectionString) {
				base.ConnectionString = connectionString;
			}
		}
	}
}
