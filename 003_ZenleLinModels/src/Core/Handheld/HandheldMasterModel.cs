/*
 * Plain data holders for a handheld device record, its notification channel and a channel update,
 * shaped for JSON through Newtonsoft.Json. None of the three classes has logic, validation or
 * shared state, so properties may be set and read in any order. Converting between the string
 * dates of NotificationChannel and the DateTime fields of HandHeldMaster is left to the caller.
 */
using System;
using Newtonsoft.Json;

namespace ZenleLin.Core.Handheld
{
    /// <summary>
    /// With no arguments the attribute keeps Newtonsoft.Json's default opt-out member
    /// serialization, so every public property below is written and read.
    /// </summary>
    [JsonObject()]
    public class HandHeldMaster
    {

        public HandHeldMaster()
        {
        }

        public string uModUser_usm_u_row_id { get; set; }

        public string cSessionID { get; set; }

        /// <summary>
        /// A non-nullable Guid, so a new instance holds Guid.Empty until it is set.
        /// </summary>
        public Guid hhm_u_row_id { get; set; }

        public string hhm_c_deviceID { get; set; }

        public string hhm_c_activation_status { get; set; }

        /// <summary>
        /// The DateTime fields are non-nullable: unset they hold DateTime.MinValue, and a JSON null
        /// for them makes Newtonsoft.Json fail to deserialize.
        /// </summary>
        public DateTime hhm_d_activationdate { get; set; }

        public DateTime hhm_d_lastsyncstart { get; set; }

        /// <summary>
        /// An int, so it reads 0 both when never set and when a stored value is zero.
        /// </summary>
        public int nLastSyncSeconds { get; set; }

        public string hhm_c_device_type { get; set; }

        public string hhm_c_device_oem { get; set; }

        public int hhm_i_syncallowedcount { get; set; }

        public string hhm_c_activationrequestinfo { get; set; }

        public string hhm_c_lastsynclog { get; set; }

        public Guid hhm_u_sim_u_row_id { get; set; }

        public Guid hhm_u_activationid { get; set; }

        public string sim_c_site_id { get; set; }
 
        public string sim_c_description { get; set; }
  
        public string cSiteTree { get; set; }
   
        public string UserLastnameFirstName { get; set; }
 
        public string _cVersionString { get; set; }

        public string hhm_c_tag { get; set; }

        public string hhm_c_serialnumber { get; set; }

        public string hhm_c_appname { get; set; }

        public string hhm_c_appversion { get; set; }

        public string hhm_c_cultureinfo_id { get; set; }

        public string sim_c_address_1 { get; set; }

        public string sim_c_address_2 { get; set; }

        public string sim_c_city { get; set; }

        public string sim_c_state { get; set; }

        public string sim_c_zip_code { get; set; }

        public string sim_c_phone { get; set; }

        public string sim_u_ctm_u_row_id_country { get; set; }

        public string sim_U_ctm_u_row_id_timezone { get; set; }
 
        public Guid usm_u_row_id { get; set; }

        public string stm_c_description { get; set; }

        public string hhm_c_notification_channel_uri { get; set; }

        public string hhm_c_notification_type { get; set; }

        public DateTime hhm_d_notification_channel_create_date { get; set; }

        public DateTime hhm_d_notification_channel_last_mod_date { get; set; }

        public DateTime hhm_d_notification_channel_expiration_date { get; set; }
    }

    /// <summary>
    /// It has no JsonObject attribute, but Newtonsoft.Json still serializes its public properties
    /// by default.
    /// </summary>
    public class NotificationChannel
    {
        public NotificationChannel()
        {
        }

        public Guid hhm_u_row_id { get; set; }

        public string hhm_c_device_id { get; set; }

        public string hhm_c_notification_channel_uri { get; set; }

        public string hhm_c_notification_type { get; set; }

        /// <summary>
        /// These three dates are strings here, unlike the DateTime fields of the same names in
        /// HandHeldMaster, so no date parsing happens in this class.
        /// </summary>
        public string hhm_d_notification_channel_create_date { get; set; }

        public string hhm_d_notification_channel_last_mod_date { get; set; }

        public string hhm_d_notification_channel_expiration_date { get; set; }

        public Guid usm_u_row_id { get; set; }

        public Guid sim_u_row_id { get; set; }
    }

    [JsonObject()]
    public class NotificationChannelModel
    {
        public NotificationChannelModel()
        {
        }

        public string AppId { get; set; }
        public string ChannelType { get; set; }
        public string ChannelUri { get; set; }
        /// <summary>
        /// Non-nullable, so it is DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime ChannelUpdated { get; set; }
    }
}
