namespace Client.WallController.Sources.Tags.Interfaces
{
    /// <summary>
    /// A tree node that groups the sources of one provider.
    /// </summary>
    public interface IProviderTreeNode : ITreeNode
    {
    }
}
