// Stand-in for MvvmCross 4's Android binding context (MvvmCross.Binding.Droid.BindingContext): the binding context
// an MvxActivity owns; its DataContext is the activity's view model.
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Binding.Droid.BindingContext
{
    /// <summary>
    /// Empty in this stub, unlike MvvmCross's class, which also inflates bound layouts through
    /// BindingInflate.
    /// </summary>
    public class MvxAndroidBindingContext : MvxBindingContext
    {
    }
}
