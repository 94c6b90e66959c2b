/*
 * Turns each row of a reader into a T through the subclass's Map and collects the rows into an
 * undoable list.
 */
using System.Data;
using DejaVu.Collections.Generic;

namespace DejaDAL.Abstract
{
  public abstract class MapperBase<T>
  {

    protected abstract T Map(IDataRecord record);

    /// <summary>
    /// An empty reader gives an empty list. If Map throws, the partly filled list is dropped.
    /// </summary>
    public UndoRedoList<T> MapAll(IDataReader reader)
    {
      var list = new UndoRedoList<T>();
      while (reader.Read()) {
        try {
          list.Add(this.Map(reader));
        } catch {
          throw;
        }
      }

      return list;
    }

  }
}
