/*
 * Fills a shared, sortable list with numRows rows of random sample values for display. It also
 * keeps a separate copy of each row in SourceRaw and each row's name in SourceNames, all three in
 * the same order. Init clears the three lists first, so each call replaces the previous data. A
 * failure part way through is logged and makes Init return false, and rows added before the
 * failure remain.
 */
using System;
using System.Collections.Generic;

using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Tabs
{
    public class MapsTab : AbstractSnapPlus
    {
        private const string exceptionHeader = "MapsTab exception: ";
        private const string className = "MapsTab: ";

        /// <summary>
        /// These are the rows handed out for display. SourceRaw holds separate MapsData objects
        /// with the same values.
        /// </summary>
        public MySortableBindingList<MapsData> GridDataSource = new MySortableBindingList<MapsData>();
        private Boolean Initialized = false;
        private List<MapsData> m_SourceRaw = new List<MapsData>();
        private List<string> m_SourceNames = new List<string>();
        public List<MapsData> SourceRaw
        {
            get { return m_SourceRaw; }
            set { m_SourceRaw = value; }
        }
        public List<string> SourceNames
        {
            get { return m_SourceNames; }
            set { m_SourceNames = value; }
        }
        private static readonly MapsTab instance = new MapsTab();
        private MapsTab() { }
        public static MapsTab Data
        {
            get { return instance; }
        }

        public Boolean Init(int numRows)
        {
            try
            {
                // The flag is set before the loop so that it reads true on success. The catch
                // block sets it back to false.
                Initialized = true;
                GridDataSource.Clear();
                SourceRaw.Clear();
                SourceNames.Clear();
                // A numRows of zero or less leaves all three lists empty, and Init still returns
                // true.
                for(int i = 0; i < numRows;i++)
                {
                    MapsData t = new MapsData();
                    t.Name = SnapPlus.Utility.Parsers.Data.RandomString(5, true);
                    t.Col1 = SnapPlus.Utility.Parsers.Data.GetPassword();
                    t.Col2 = SnapPlus.Utility.Parsers.Data.RandomNumber(1000, 9999).ToString();
                    int n1 = SnapPlus.Utility.Parsers.Data.RandomNumber(0, 9999);
                    // Pads to four digits. For example, 7 becomes "0007", 42 becomes "0042" and
                    // 512 becomes "0512".
                    if (n1 < 10)
                        t.Col3 = "000" + n1.ToString();
                    else if (n1 < 100)
                        t.Col3 = "00" + n1.ToString();
                    else if (n1 < 1000)
                        t.Col3 = "0" + n1.ToString();
                    else
                        t.Col3 = n1.ToString();
                    // Tracing the padding: 5 becomes "0005", 42 becomes "0042" and 123 stays
                    // "123". Four random characters are then appended to that text.
                    n1 = SnapPlus.Utility.Parsers.Data.RandomNumber(0, 999);
                    if (n1 < 10)
                        t.Col4 = "000" + n1.ToString();
                    else if (n1 < 100)
                        t.Col4 = "00" + n1.ToString();
                    else
                        t.Col4 = n1.ToString();
                    t.Col4 += SnapPlus.Utility.Parsers.Data.RandomString(4, false);
                    n1 = SnapPlus.Utility.Parsers.Data.RandomNumber(0,20000);
                    // Dividing by 10 leaves one decimal place. For example, 12345 becomes 1234.5.
                    double n2 = Convert.ToDouble(n1) / 10;
                    t.Col5 = n2;
                    n1 = SnapPlus.Utility.Parsers.Data.RandomNumber(-10000, 10000);
                    // The range is symmetric around zero and gets one decimal place. For example,
                    // -4321 becomes -432.1.
                    n2 = Convert.ToDouble(n1) / 10;
                    t.Col6 = n2;
                    t.Col7 = SnapPlus.Utility.Parsers.Data.RandomNumber(1, 9999);
                    t.Col8 = SnapPlus.Utility.Parsers.Data.RandomNumber(-9999, 9999);
                    // Col9 holds a random day of the current year as text.
                    t.Col9 = DateTimeUtil.getRandomDay(DateTime.Now.Year);
                    GridDataSource.Add(t);
                    MapsData s = new MapsData();
                    // The copy is a distinct MapsData instance, so SourceRaw does not share
                    // objects with GridDataSource.
                    Classes.CopyTo(t, s);
                    SourceRaw.Add(s);
                    SourceNames.Add(t.Name);
                }
            }
            catch (Exception e)
            {
                string message = "Failed to initialize Maps tab.  " + e.Message + e.StackTrace;
                Log.WriteEntry(message,Log.Error);
                Initialized = false;
            }
            return Initialized;
        }

        public Boolean sourceIsActive()
        {
            return false;
        }

        /// <summary>
        /// A plain row holder whose properties become the grid columns. Col5 and Col6 carry
        /// one-decimal values, Col7 and Col8 carry whole numbers, and Col9 carries a date as text.
        /// </summary>
        public class MapsData
        {
            private string m_Name;
            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
            private string m_Col1;
            public string Col1
            {
                get { return m_Col1; }
                set { m_Col1 = value; }
            }
            private string m_Col2;
            public string Col2
            {
                get { return m_Col2; }
                set { m_Col2 = value; }
            }
            private string m_Col3;
            public string Col3
            {
                get { return m_Col3; }
                set { m_Col3 = value; }
            }
            private string m_Col4;
            public string Col4
            {
                get { return m_Col4; }
                set { m_Col4 = value; }
            }
            private double m_Col5;
            public double Col5
            {
                get { return m_Col5; }
                set { m_Col5 = value; }
            }
            private double m_Col6;
            public double Col6
            {
                get { return m_Col6; }
                set { m_Col6 = value; }
            }
            private int m_Col7;
            public int Col7
            {
                get { return m_Col7; }
                set { m_Col7 = value; }
            }
            private int m_Col8;
            public int Col8
            {
                get { return m_Col8; }
                set { m_Col8 = value; }
            }
            private string m_Col9;
            public string Col9
            {
                get { return m_Col9; }
                set { m_Col9 = value; }
            }
        } //end class
    }

   
}
