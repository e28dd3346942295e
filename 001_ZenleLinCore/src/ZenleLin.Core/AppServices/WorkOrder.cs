/*
 * Calls the work orders service under trwebservices. Unassigned orders and order notes are read
 * with typed GETs, while listing by filter and saving an order use JSON POSTs. A non-success
 * status therefore surfaces as a NetworkCallException from RestRequest.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenleLin.Core.Models;
using ZenleLin.Models.Work;

namespace ZenleLin.Core.Services
{
    public class WorkOrder
    {
        private const string TRWEBSERIVCES = @"trwebservices";
        private const string WORK_ORDER_SVC = @"WorkOrders.svc";

        public static async Task<ObservableCollection<WorkOrderMaster>> GetUnassignedWorkOrders(Guid siteId)
        {
            // This path has no leading slash, unlike the others, so the address ends in
            // "WorkOrders.svc/sites/{id}/unassignedworkorders".
            string methodUrl = string.Format("sites/{0}/unassignedworkorders", siteId);

            // Create Work Order Master Object
            var results = await RestRequest.GetRequest<ObservableCollection<WorkOrderMaster>>(TRWEBSERIVCES, methodUrl, WORK_ORDER_SVC);
            return results;
        }

        /// <summary>
        /// The single master is sent wrapped in a one-item list, and the reply is read as a
        /// ResponseObject.
        /// </summary>
        public static async Task<ResponseObject> UpdateWorkOrder(QuaralinUserModel user, WorkOrderMaster workOrderMaster)
        {
            // Create Work Order Master Object
            var results = await RestRequest.PostRequest<ResponseObject, System.Collections.Generic.List<WorkOrderMaster>>(TRWEBSERIVCES, @"/workorder/master", new System.Collections.Generic.List<WorkOrderMaster>() { workOrderMaster}, WORK_ORDER_SVC);
            return results;
        }

        public static async Task<ObservableCollection<WorkOrderMaster>> GetWorkOrders(WorkOrderFilter filter)
        {
            // Create Work Order Master Object
            var results = await RestRequest.PostRequest<ObservableCollection<WorkOrderMaster>, WorkOrderFilter>(TRWEBSERIVCES, @"/workorder/list", filter, WORK_ORDER_SVC);
            return results;
        }

        public static async Task<ObservableCollection<WorkOrderActivity>> GetWorkOrderNotes(string work_kind, Guid wom_u_row_id)
        {
            // Example: kind "PM" and an id give "/workorder/notes/PM/{id}", appended after the
            // service name.
            string methodUrl = string.Format(@"/workorder/notes/{0}/{1}", work_kind, wom_u_row_id);
            var results = await RestRequest.GetRequest<ObservableCollection<WorkOrderActivity>>(TRWEBSERIVCES,  methodUrl, WORK_ORDER_SVC);
            return results;
        }
    }
}
