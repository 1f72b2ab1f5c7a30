using Dapper;
using EvteRel.DAL.Repositories;
using Npgsql;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvteRel.Tests
{
    /// <summary>
    /// Points the app at the test database and writes its rows before any test runs: two roots of
    /// menu 1, the first with one child, and one row of menu 2.
    /// </summary>
    public static class TestSetup
    {
        [ModuleInitializer]
        public static void Seed()
        {
            SynagoguesRepository.ConnectionString = "Host=localhost;Database=evterel_test;Username=evterel;Password=evterel";
            using (var connection = new NpgsqlConnection(SynagoguesRepository.ConnectionString))
            {
                // Truncating with restart identity numbers the menu rows 1 to 4 in insertion
                // order, and both the prayer rows' menu_ref values and the tests rely on those
                // ids.
                connection.Execute("truncate menu, prayers restart identity");
                // Dapper runs the insert once for each object in the array, binding its properties
                // by name.
                connection.Execute("insert into menu (type, name, parent_ref, coordinate) values (@type, @name, @parent, @coordinate)", new[]
                {
                    new { type = 1, name = "Shacharit", parent = (int?)null, coordinate = (string)null },
                    new { type = 1, name = "Mincha", parent = (int?)null, coordinate = "31.7,35.2" },
                    new { type = 1, name = "Ohel Moshe", parent = (int?)1, coordinate = "31.9,34.8" },
                    new { type = 2, name = "Lesson", parent = (int?)null, coordinate = (string)null },
                });
                // Menu 3 is Ohel Moshe and menu 2 is Mincha; Neitz is inserted before Vatikin, the
                // opposite of their start-time order.
                connection.Execute("insert into prayers (menu_ref, start_time, subject) values (@menu, @start::time, @subject)", new[]
                {
                    new { menu = 3, start = "07:15", subject = "Neitz" },
                    new { menu = 3, start = "06:30", subject = "Vatikin" },
                    new { menu = 2, start = "13:30", subject = (string)null },
                });
            }
        }

        /// <summary>
        /// What the stand-ins print while the action runs.
        /// </summary>
        public static string Printed(Action action)
        {
            var console = Console.Out;
            var printed = new StringWriter();
            // Everything printed during the action lands in this writer until the finally block
            // restores the previous writer, even if the action throws.
            Console.SetOut(printed);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
        }
    }
}
