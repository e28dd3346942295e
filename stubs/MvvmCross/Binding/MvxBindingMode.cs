// Stand-in for MvvmCross 4's binding modes.
namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay
    }
}
