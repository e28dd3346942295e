/*
 * Site modes; the aliases share values, so Single, MultiSite and OnlineForUser cannot be told
 * apart.
 */
namespace ZenleLin.Core.Elements
{
    public enum SiteSelectionModes
    {
        OnlineForUser, LocalSiteMaster, ToSite, Issue,
        Receiving = ToSite, Issuing = Issue, MultiSite = OnlineForUser, Single = OnlineForUser
    }
}
