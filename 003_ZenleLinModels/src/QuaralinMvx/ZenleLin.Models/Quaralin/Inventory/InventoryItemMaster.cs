/*
 * Holds an inventory item definition mapped to SQLite: description, model, manufacturer, category
 * and status. It also holds how the item's serial value and up to five numbered address values are
 * shaped, each with an int length and a caption string.
 */
using System;

using Newtonsoft.Json;

using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class InventoryItemMaster : QuaralinModelBase 
    {
        public InventoryItemMaster()
        {
        }

        public Guid iim_u_row_id { get; set; }

        public string iim_c_description { get; set; }

        public string iim_c_model { get; set; }

        public string iim_c_notes { get; set; }

        /// <summary>
        /// Serial and address settings come in numbered slots one to five. Each int length here
        /// pairs with the caption of the same number further down.
        /// </summary>
        public int iim_i_serial_number_length { get; set; }
        public int iim_i_address_count { get; set; }
        public string iim_c_manufacturer { get; set; }
        public string iim_c_equipcategory { get; set; }
        public string iim_c_fcstname { get; set; }
        public string iim_c_status { get; set; }

        public int iim_i_address1length { get; set; }
        public int iim_i_address2length { get; set; }
        public int iim_i_address3length { get; set; }
        public int iim_i_address4length { get; set; }
        public int iim_i_address5length { get; set; }
        public string iim_c_serialcaption { get; set; }
        public string iim_c_address1caption { get; set; }
        public string iim_c_address2caption { get; set; }
        public string iim_c_address3caption { get; set; }
        public string iim_c_address4caption { get; set; }
        public string iim_c_address5caption { get; set; }

        /// <summary>
        /// These pattern strings carry no [Ignore], so SQLite.Net maps them as columns alongside
        /// the iim_ fields.
        /// </summary>
        public string cSerial_Regex { get; set; }
        public string cAddress1_Regex { get; set; }
        public string cAddress2_Regex { get; set; }
        public string cAddress3_Regex { get; set; }
        public string cAddress4_Regex { get; set; }
        public string cAddress5_Regex { get; set; }
    }
}
