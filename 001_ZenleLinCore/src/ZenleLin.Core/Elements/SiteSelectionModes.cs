namespace ZenleLin.Core.Elements
{
    public enum SiteSelectionModes
    {
        OnlineForUser, LocalSiteMaster, ToSite, Issue
    }
}
