namespace ZenleLin.Models.Work
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class WorkOrderFilter
    {
        /// <summary>
        /// Mode of Work Order list requested
        /// </summary>
        public string Mode { get; set; }

        #region List Filters

        /// <summary>
        /// My Requests filter
        /// </summary>
        public bool MyRequests { get; set; }

        /// <summary>
        /// Status filter
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Priority Filter
        /// </summary>
        public string Priority { get; set; }

        /// <summary>
        /// Work Type filter
        /// </summary>
        public string WorkType { get; set; }

        /// <summary>
        /// Due Date Filter
        /// </summary>
        public string DueDate { get; set; }

        /// <summary>
        /// Search Text
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// Site id to store search results
        /// </summary>
        public Guid sim_u_row_id { get; set; }

        /// <summary>
        /// Count of results to return
        /// </summary>
        public int? PageSize { get; set; }

        /// <summary>
        /// Page number for pagination of results
        /// </summary>
        public int? PageNumber { get; set; }

        /// <summary>
        /// Gets the Asset Guid filter if specified
        /// </summary>
        public Guid? asm_u_row_id { get; set; }

        /// <summary>
        /// Gets a flag indicating that the list needs to be requeried from the server
        /// </summary>
        public bool refreshList { get; set; }

        #endregion
    }
}
