/*
 * Exposes one constant key string through a static property, so callers need no instance.
 */
namespace EvteDex.WorkRequest
{
    public class RaygunUsageKey
    {
        public static string ApplicationUsageKey
        {
            get
            {
                return "YOUR_RAYGUN_API_KEY";
            }
        }
    }
}
