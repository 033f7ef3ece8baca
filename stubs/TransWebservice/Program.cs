// Stand-in for the transfer web service that TransClient calls (trans.asmx, SOAP 1.1 at
// http://localhost:59530/). It receives uploaded files, hands out files waiting for a farm and
// clears fetched ones, all from a local data folder.
//
// Start: mono TransWebservice.exe <dataFolder> [prefix]      (prefix default http://localhost:59530/)
//
// Data folder layout (read anew on every request):
//   <data>/accounts.txt                   one account per line: Betriebsnummer;user;password
//                                         (empty lines and lines starting with # are ignored)
//   <data>/protokoll-id.txt               last protocol ID handed out (created on first use)
//   <data>/<Betriebsnummer>/<Dateityp>/   files waiting for the farm; GetData hands them out
//   <data>/<Betriebsnummer>/fetched/<Dateityp>/  files the client cleared with ClearDownloads
//   <data>/<Betriebsnummer>/received/     zips received with PostData, named <ProtokollID>_<name>
// "received" and "fetched" are never handed out as a Dateityp.
using System;

namespace TransWebservice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("Usage: mono TransWebservice.exe <dataFolder> [prefix]");
                return 2;
            }

            string prefix = args.Length > 1 ? args[1] : TransService.DefaultPrefix;
            using (var service = new TransService(args[0], prefix))
            {
                service.Start();
                Console.WriteLine("TransWebservice listening on " + prefix + "trans.asmx, data in " + service.DataFolder);
                Console.WriteLine("Press Ctrl+C to stop.");
                var stop = new System.Threading.ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
