namespace EvteRel.DAL.StoredProcedures
{
    /// <summary>
    /// A row of sp_get_menu.
    /// </summary>
    public class SpGetMenu
    {
        public int id { get; set; }

        public string name { get; set; }

        public int? parentRef { get; set; }
    }
}
