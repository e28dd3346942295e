/*
 * Reads every UserMaster row through Db.Connection.QueryAsync and keeps the result in Users, so
 * callers can reuse the last loaded list without querying again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Models.Common;
using ZenleLin.Core.Services;
using Newtonsoft.Json;
using ZenleLin.Core.Database;

namespace ZenleLin.Repository.Modules
{
    public class UserService
    {
        public UserService() { }

        /// <summary>
        /// Null until GetCurrentSiteUsersAsync completes; each later call replaces it with a fresh
        /// result.
        /// </summary>
        public List<UserMaster> Users { get; private set; }

        public async Task<List<UserMaster>> GetCurrentSiteUsersAsync()
        {
            Users = await Db.Connection.QueryAsync<UserMaster>("select * from UserMaster");
            return Users;
        }

        public Guid CurrentUserRowId
        {
            get { return default(Guid); }
        }
    }
}
