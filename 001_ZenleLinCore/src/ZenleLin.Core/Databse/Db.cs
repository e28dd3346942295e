using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenleLin.Models.DbAccess;
using MvvmCross.Platform;
using SQLite.Net.Interop;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Models.WorkOrders;
using ZenleLin.Models.Dispenser;

namespace ZenleLin.Core.Database
{
    public class Db
    {
        public Db()
        {
        }

        public static IDBAsyncConnection Connection
        {
            get
            {
                IDBAsyncConnection connection = Mvx.Resolve<IDBAsyncConnection>();
                connection.Init();
                return connection;
            }
        }


        public async static Task Init()
        {
            await CreateDatabase();           
        }


        /// <summary>
        /// Based on the tables we have setup or creates them if they don't exist.
        /// </summary>
        public async static Task CreateDatabase()
        {
          
            var connection = Connection;
                       
            List<Type> tablesToCreate = new List<Type>
            {
                typeof(TboUser),
                typeof(TboDatabaseInfo),
                typeof(TblNSGroup),
                typeof(TblNSPriority),
                typeof(TboApplication),
                typeof(TboAppSetting),
                typeof(TboPerformanceIssue),
                typeof(TboNotificationInfo),

                typeof(TblWorkOrderDispenserCompound),

                typeof(TboWorkOrderDispenserLog),
                typeof(TblWorkOrderDispenser),
                typeof(TblWorkOrder),
                typeof(TblWorkOrderBarcode),

                typeof(TblFooterStatus),
                typeof(TblWorkOrderService),
                typeof(TboSyncRequestLog),

                typeof(TblAccount),
                typeof(TblCustomer),
                typeof(TblCustomerBarcode),

                 typeof(TboInventoryHeader),
                 typeof(TboInventoryLine),
                 typeof(TblEquipment),
                 typeof(TblEquipmentType),
                 typeof(TblEquipmentModel),
                 typeof(TblEquipmentManufacturer),
            };

            foreach (var table in tablesToCreate)
            {
                await connection.CreateTableAsync(table);
            }

        }
    }
}
