using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.Services
{
    public static class Serializer
    {
        #region ParseOutbox

        /// <summary>
        /// The row id of the entity an outbox item carries: its payload's first "xxx_u_row_id" value.
        /// </summary>
        public static Guid ParseOutbox(Outbox item)
        {
            var entity = JObject.Parse(item.out_c_payload);
            var rowId = entity.Properties().First(p => p.Name.EndsWith("_u_row_id", StringComparison.OrdinalIgnoreCase));

            return Guid.Parse((string)rowId.Value);
        }

        #endregion
    }
}
