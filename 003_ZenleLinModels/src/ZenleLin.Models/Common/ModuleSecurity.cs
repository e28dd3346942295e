/*
 * Pairs a module key with one SecurityLevels value. Nothing here maps a level to the actions it
 * allows.
 */
namespace ZenleLin.Models.Common
{
    public class ModuleSecurity
    {
        public ModuleSecurity()
        {
        }

        public string ModuleKey { get; set; }
        
        public SecurityLevels SecurityLevel { get; set; }

        public enum SecurityLevels
        {
            /// <summary>
            /// Only None is given a value; the rest count on from it, so Delete is 1, Read 2,
            /// Update 3, Create 4, All 5 and UnpackReceipt 6. Reordering them changes any stored
            /// numbers.
            /// </summary>
            None = 0,
            Delete,
            Read,
            Update,
            Create,
            All,
            UnpackReceipt,
        }
    }
}
