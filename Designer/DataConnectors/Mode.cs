namespace Quaretix.InShop.DataConnectors
{
    /// <summary>
    /// How an exchange with an accounting program moves its data: Delta the changes only, All
    /// everything, AllSynchronization / ChangeSynchronization everything / the changes both
    /// ways, Update existing records only, Import into the shop only, Skeleton the structure
    /// (categories) only.
    /// </summary>
    public enum Mode
    {
        Delta,
        All,
        AllSynchronization,
        Update,
        ChangeSynchronization,
        Import,
        Skeleton
    }
}
