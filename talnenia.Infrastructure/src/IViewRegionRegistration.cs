namespace talnenia.Infrastructure
{
    /// <summary>
    /// MEF metadata of a [ViewExport]: the view's contract name and the region it goes into.
    /// </summary>
    public interface IViewRegionRegistration
    {
        string ViewName { get; }
        string RegionName { get; }
    }
}
