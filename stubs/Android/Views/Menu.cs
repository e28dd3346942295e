// Stand-in for Android.Views.IMenuItem and IMenuItemOnMenuItemClickListener (Mono.Android): named by the code only.
namespace Android.Views
{
    public interface IMenuItem
    {
    }

    public interface IMenuItemOnMenuItemClickListener
    {
        bool OnMenuItemClick(IMenuItem item);
    }
}
