/*
 * Read-only view of a round detail with four virtual string properties, including the row id held
 * as text, and with no base class, key or logic.
 */
namespace ZenleLin.Models.Rounds.ReadOnlyViews
{
    public class RoundDetailsSummary
    {
        #region Constructors and Destructors

        public RoundDetailsSummary()
        {
        }

        #endregion

        public virtual string rod_u_row_id { get; set; }

        public virtual string asm_c_description { get; set; }

        public virtual string asm_c_asset_id { get; set; }

        public virtual string lom_c_description { get; set; }
    }
}
