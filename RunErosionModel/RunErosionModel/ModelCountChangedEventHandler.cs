/*
 * Declares the delegate type for handlers of model-count change events.
 */
namespace RunErosionModel
{
    public delegate void ModelCountChangedEventHandler(object sender, ModelCountChangedEventArgs e);
};
