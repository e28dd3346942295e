// Stand-in for MvvmCross 4's MvxPropertyInjector: the project only constructs it (linker includes).
namespace MvvmCross.Platform.IoC
{
    public class MvxPropertyInjector
    {
    }
}
