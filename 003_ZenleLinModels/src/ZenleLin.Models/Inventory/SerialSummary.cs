/*
 * Row of serial-level exception data: a Guid id, a last-modified date, serial, exception code and
 * message, a description, display strings for exception, billing, alert and row colour, and an
 * integer nAddToAlertCounter. No logic is attached.
 */
using System;


namespace ZenleLin.Models.Inventory
{
    public class SerialSummary : QuaralinModelBase
    {
        public SerialSummary()
        {
        }


        public Guid tcd_u_row_id { get; set; }

        public DateTime tcd_d_last_mod_date { get; set; }

        public String tcd_c_serial { get; set; }

        public String tcd_c_exceptioncode { get; set; }

        public String tcd_c_exceptionmsg { get; set; }

        public String iim_c_description { get; set; }

        public String cException { get; set; }

        public String cBillingEntityHeadend { get; set; }

        public String cAlert { get; set; }

        public String cRowColor { get; set; }

        public int nAddToAlertCounter { get; set; }
    }
}
