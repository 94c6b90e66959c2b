/*
 * The constructors clear IsDirty after the field initialisers run and set UndoVisible, which every
 * property setter tests; the parameterless form sets it true.
 */
namespace SnapPlus
{
	namespace DejaDAL
	{
		public partial class PitSources
		{
			public PitSources()
			{
				_PitSources( true );
			}

			public PitSources( bool type )
			{
				_PitSources( type );
			}

			private	void	_PitSources( bool type )
			{
				IsDirty = false;
				UndoVisible = type;
			}

			public	bool	UndoVisible
			{
				get; set;
			}

			public bool IsDirty
			{
				get { return m_isDirty; }
				set { m_isDirty = value; }
			}

			private bool m_isDirty = true;
		}
	}
}
