/*
 * Declares one public class in this namespace, with no members.
 */
namespace ZenleLin.Repository.Modules
{

    /// <summary>
    /// Has no fields or methods, so instances carry no state.
    /// </summary>
    public class CommonServices
    {
       
    }

   
}
