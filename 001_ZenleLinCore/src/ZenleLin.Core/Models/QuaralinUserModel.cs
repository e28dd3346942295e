using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using ZenleLin.Core.Handheld;

namespace ZenleLin.Core.Models
{
    /// <summary>
    /// Quaralin user model.
    /// </summary>
    [JsonObjectAttribute(MemberSerialization.OptOut)]
    public class QuaralinUserModel
    {
        public QuaralinUserModel()
        {
            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.FullName = string.Empty;
            this.Email = string.Empty;

            NotificationChannels = new List<NotificationChannelModel>();
        }

        /// <summary>
        /// Gets or sets the user row id.
        /// </summary>
        /// <value>The user row id.</value>
        public Guid usm_u_row_id { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the full name.
        /// </summary>
        /// <value>The full name.</value>
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the phone.
        /// </summary>
        /// <value>The phone.</value>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the notification channels.
        /// </summary>
        /// <value>The notification channels.</value>
        public List<NotificationChannelModel> NotificationChannels { get; set; }

        /// <summary>
        /// Clear this instance.
        /// </summary>
        public void Clear()
        {
            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.FullName = string.Empty;
            this.Email = string.Empty;
            this.Phone = string.Empty;
        }
    }
}
