/*
 * Record base class with a public List of T; Equals and GetHashCode stay reference-based unless
 * overridden.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.SnapPlusV1DAL
{
	public class SnapPlusBase<T>
	{
		public List<T> List;

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
