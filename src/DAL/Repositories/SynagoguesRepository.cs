/*
 * Reads rows from the database functions sp_get_menu and sp_get_prayers, opening a new connection
 * for each call and mapping the rows onto classes through Dapper.
 */
using Dapper;
using EvteRel.DAL.StoredProcedures;
using Npgsql;
using System.Collections.Generic;

namespace EvteRel.DAL.Repositories
{
    public class SynagoguesRepository
    {
        public static string ConnectionString = "Host=localhost;Database=evterel;Username=evterel;Password=evterel";

        public IEnumerable<SpGetMenu> GetMenu(int type)
        {
            // Dapper buffers every row by default, so the result stays usable after the using
            // block closes the connection.
            using (var connection = new NpgsqlConnection(ConnectionString))
                return connection.Query<SpGetMenu>("select * from sp_get_menu(@type)", new { type });
        }

        public IEnumerable<SpGetPrayers> GetPrayers(int id)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
                return connection.Query<SpGetPrayers>("select * from sp_get_prayers(@id)", new { id });
        }
    }
}
