/*
 * Holds one row of sp_get_prayers; Dapper fills each property from the result column of the same
 * name.
 */
namespace EvteRel.DAL.StoredProcedures
{
    /// <summary>
    /// A row of sp_get_prayers.
    /// </summary>
    public class SpGetPrayers
    {
        public int id { get; set; }

        public string synagogue_name { get; set; }

        public string start_time { get; set; }

        public string subject { get; set; }

        public string coordinate { get; set; }
    }
}
