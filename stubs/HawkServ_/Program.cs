// Stand-in for the server's entry point in HawkServ_.dll: the launcher calls only this.
using System;

namespace HawkServ_.Gui {
    public static class Program {
        public static void Main(string[] args) {
            Console.WriteLine("HawkServ_ stand-in started with: " + string.Join(" ", args));
        }
    }
}
