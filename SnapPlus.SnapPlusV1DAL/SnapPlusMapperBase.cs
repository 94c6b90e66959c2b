/*
 * Default mapper: ignores the row and returns a new T from its parameterless constructor.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
	public class SnapPlusMapperBase<T> : MapperBase<T>
	{
		protected override T Map(IDataRecord record)
		{
			return Activator.CreateInstance<T>();
		}
	}
}
