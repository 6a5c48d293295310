/*
 * Makes sure three DLLs sit in the working directory, downloading any that are missing from a
 * fixed base URL, then hands control to the server's own entry point. Main runs as a labelled
 * retry loop: each pass re-checks the files, launches if all are present, gives up with manual
 * instructions after four failed attempts, or otherwise downloads what is missing and pauses
 * before the next pass.
 */
using System;
using System.Threading;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;

namespace Starter {
    class Program {
        static WebClient Client = new WebClient();
        static string url = "https://downloads.example/server/";
        /// <summary>
        /// Each flag turns true once its file is found or downloaded and is never reset, so later
        /// passes fetch only the files still missing.
        /// </summary>
        static bool hawkserv = false; static bool mysql = false; static bool irc = false;
        static void Main(string[] args) {
            int tries = 0;
            Console.WriteLine("Checking folder for required files...");
            RELOOP: {
                if (File.Exists("HawkServ_.dll")) { Console.WriteLine("Found \"HawkServ_.dll\"!"); hawkserv = true; }
                if (File.Exists("MySql.Data.dll")) { Console.WriteLine("Found \"MySql.Data.dll\"!"); mysql = true; }
                if (File.Exists("IRC.Network.dll")) { Console.WriteLine("Found \"IRC.Network.dll\"!"); irc = true; }
                Console.WriteLine();


                // Tries grows by one per failed pass, so after attempts 1 to 4 fail, the fifth
                // check sees 4 > 3 and stops retrying.
                if(tries > 3) {
                    Console.WriteLine("I'm afraid I can't download the file for some reason!");
                    Console.WriteLine("Go to \"" + url + "\" yourself and download it, please.");
                    Console.WriteLine("Place it inside my folder, near HawkServ.exe, and restart me.");
                    Console.WriteLine("Press ENTER to close this window.");
                    Console.ReadLine();
                } else if(hawkserv && mysql && irc) {
                    openServer(args);
                } else {
                    tries++;
                    if (tries == 1) {
                        Console.WriteLine("You do not have the required DLLs!");
                        Console.WriteLine("I'll download them for you. Just wait.");
                        Console.WriteLine("Downloading from \"" + url + "\"");
                        Console.WriteLine();
                    }
                    Console.WriteLine("Attempt " + tries + "!");
                    try {
                        // A failure stops the remaining downloads in this block, but files fetched
                        // earlier keep their flags set.
                        if(hawkserv == false)  { Console.WriteLine("Downloading \"HawkServ_.dll\"..."); Client.DownloadFile(url + "HawkServ_.dll", "HawkServ_.dll"); Console.WriteLine("Download complete!"); hawkserv = true; Console.WriteLine(""); }
                        if (mysql == false) { Console.WriteLine("Downloading \"MySql.Data.dll\"...");  Client.DownloadFile(url + "MySql.Data.dll",  "MySql.Data.dll");  Console.WriteLine("Download complete!"); mysql = true;     Console.WriteLine(""); }
                        if (irc == false)   { Console.WriteLine("Downloading \"IRC.Network.dll\"...");  Client.DownloadFile(url + "IRC.Network.dll",  "IRC.Network.dll");  Console.WriteLine("Download complete!"); irc = true;       Console.WriteLine(""); }
                    } catch { Console.WriteLine(); Console.WriteLine("!!!! I am unable to download the file, trying again..."); goto SKIPDISPOSED; }
                    // Reached only when every missing file downloaded, so the next pass finds all
                    // flags true and launches; a failure jumps past this and reuses the same
                    // client.
                    Client.Dispose();
                    Console.WriteLine("Finished downloading! Let's try this again, shall we?"); SKIPDISPOSED: {}


                    // Four 250 ms sleeps give about a one-second pause before re-checking.
                    for (int i = 0; i < 4; i++) {
                        Thread.Sleep(250);
                        Console.Write(""); 
                    }
                    Console.WriteLine();
                    goto RELOOP;
                }
            } //CLOSING
            // Printed after the server's Main returns or after the give-up prompt.
            Console.WriteLine("Bye!"); 
        }

        /// <summary>
        /// Without inlining, Main never references the HawkServ_ type itself, so that assembly is
        /// only loaded once openServer is actually called, after the files exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void openServer(string[] args) {
            HawkServ_.Gui.Program.Main(args);
        }

    }
}
