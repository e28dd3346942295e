/*
 * Reads the safety groups linked to a source row, either as one text block or as a count. Both
 * queries use the same inner join and filter, so the count equals the number of entries the text
 * would hold.
 */
using System;
using ZenleLin.Repository.Modules;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Models.Common;

namespace ZenleLin.Repository.Modules
{
    public class SafetyGroupsService
    {
        public SafetyGroupsService()
        {
        }


        public async Task<string> GetSafetyGroups(Guid sfm_u_row_id)
        {
            // Each linked group becomes one entry: its description in square brackets, a fixed run
            // of spaces, then its details. Entries are joined with char(10), a line feed, so two
            // linked groups give two lines.
            return await Db.Connection.ExecuteScalarAsync<string>(@"SELECT
				                            group_concat('[' || sfm_c_description || ']                                                     ' || sfm_c_details, char(10)) as expr1
				                            FROM safetygroupmaster
				                            inner join safetygroupjoin on sfm_u_row_id = sgj_u_sfm_u_row_id
				                            where sgj_u_source_row_id = ?", sfm_u_row_id);
        }

        public async Task<int> GetSafetyGroupCount(Guid asm_u_ptm_u_row_id)
        { 

            // Counts join rows, so a group linked twice to the same source is counted twice, just
            // as it would appear twice in the concatenated text.
            return await Db.Connection.ExecuteScalarAsync<int>(@"SELECT 
                    COUNT(*)
                    FROM SafetyGroupMaster
					INNER JOIN SafetyGroupJoin ON sfm_u_row_id = sgj_u_sfm_u_row_id
					WHERE sgj_u_source_row_id = ?", asm_u_ptm_u_row_id);
        }

    }
}
