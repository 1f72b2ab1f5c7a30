// The start: a text-mode stand-in for the phone. `dotnet run --project stubs/Phone -- android` (or ios)
// loads the app, prints its screen and then reads one command a line from standard input.
using System;
using System.Linq;

namespace EvteRel.Phone
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var phone = new Phone(args.FirstOrDefault() ?? "android");
            Console.WriteLine(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    var said = phone.Do(line.Trim());
                    if (said != null)
                        Console.WriteLine(said);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
                Console.WriteLine("----" + Environment.NewLine + phone.Screen());
            }
        }
    }
}
