/*
 * One shared dictionary that maps each record type to its loaded list, read and written by
 * V1DataAccess.
 */
using System;
using System.Collections.Generic;
using SnapPlus.SnapPlusV1DAL.SQL;

namespace SnapPlus.SnapPlusV1DAL
{
	public class DataList
	{
		public static DataList GetList { get { return instance; } }

		public Dictionary<Type, Object> Lookup = new Dictionary<Type, Object>();

		private static readonly DataList instance = new DataList();

		private DataList()
		{
		}
	}
}
