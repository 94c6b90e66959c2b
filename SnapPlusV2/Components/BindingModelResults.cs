/*
 * An empty results class; its constructor does nothing and it holds no state.
 */
namespace SnapPlusV2.Components
{
    public class BindingModelResults
    {
        public BindingModelResults()
        {

        }
    }
}
