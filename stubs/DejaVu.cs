// Small working replacement for the DejaVu undo/redo library, which is not served here.
// Only the members the project calls: UndoRedo<T> holds a value, UndoRedoList<T> is a list,
// UndoRedoManager opens and commits named command scopes and raises UndoRedoDone.
// Nothing in the program calls Undo or Redo, so no history is kept.
using System;
using System.Collections.Generic;

namespace DejaVu
{
    /// <summary>A named value that the undo/redo library would track.</summary>
    public class UndoRedo<T>
    {
        public UndoRedo(string name) : this(name, default(T)) { }
        public UndoRedo(string name, T value) { Name = name; Value = value; }
        public string Name { get; }
        public T Value { get; set; }
    }

    public class UndoRedoDoneEventArgs : EventArgs
    {
        public UndoRedoDoneEventArgs(string caption) { Caption = caption; }
        public string Caption { get; }
    }

    /// <summary>Opens a command scope; the changes made in it are kept when it is committed.</summary>
    public static class UndoRedoManager
    {
        public static event EventHandler<UndoRedoDoneEventArgs> UndoRedoDone;

        public static IDisposable Start(string caption) => new Scope(caption);
        public static IDisposable StartInvisible(string caption) => new Scope(caption);

        public static void Commit()
        {
            if (current != null) current.committed = true;
        }

        [ThreadStatic] private static Scope current;

        private sealed class Scope : IDisposable
        {
            private readonly string caption;
            private readonly Scope outer;
            internal bool committed;
            internal Scope(string caption) { this.caption = caption; outer = current; current = this; }
            public void Dispose()
            {
                current = outer;
                if (committed && outer == null) UndoRedoDone?.Invoke(null, new UndoRedoDoneEventArgs(caption));
            }
        }
    }
}

namespace DejaVu.Collections.Generic
{
    /// <summary>A list whose changes the undo/redo library would track; here it is a plain list.</summary>
    public class UndoRedoList<T> : List<T>
    {
    }
}
