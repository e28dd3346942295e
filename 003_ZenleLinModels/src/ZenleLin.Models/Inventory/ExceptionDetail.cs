/*
 * Plain holder of four strings (serial, result, resultmsg and detailtype), with no primary key
 * attribute and no logic of its own.
 */
namespace ZenleLin.Models.Inventory
{
    public class ExceptionDetail : QuaralinModelBase
    {

        #region Constructors and Destructors

        public ExceptionDetail()
        {
        }

        #endregion

        public string serial { get; set; }

        public string resultmsg { get; set; }

        public string result { get; set; }

        public string detailtype { get; set; }
    }
}
