namespace ZenleLin.Models.Work
{
    using SQLite.Net.Attributes;

    //for SQL Rows that only contain Photo Image column
    public class WorkOrderImage
    {
        public byte[] woa_m_Photo { get; set; }
    }
}
