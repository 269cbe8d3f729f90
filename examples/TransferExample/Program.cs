/*
 * Runs one Engine transfer from the command line and sends the engine's log lines and each
 * translated record to the console. Connection details reach the engine through
 * RequestDBConectInfo only when both optional arguments are given; otherwise the handler leaves
 * TranslationArgs as the engine supplied it. Any exception from the transfer is printed and gives
 * exit code 1.
 */
using System;
using System.Data;
using Pelmevia.Utility;
using TransferEng;

namespace TransferExample
{
    /// <summary>
    /// Transfers one input file into the database as one definition of the XML file says.
    /// Usage: TransferExample definitions.xml definition input-file [connection-string database]
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: TransferExample <definitions.xml> <definition> <input file> [<connection string> <database>]");
                return (2);
            }

            // Logger is static, so it must be set before DoTransfer and it serves every Engine in
            // the process.
            Engine.Logger = delegate (WtLogLevel level, string str)
            {
                Console.WriteLine(level + ": " + str);
            };

            Engine engine = new Engine();
            engine.RequestDBConectInfo += delegate (TranslationArgs arg)
            {
                if (args.Length >= 5)
                {
                    arg.ConnectionString = args[3];
                    arg.DatabaseName = args[4];
                }
            };
            engine.PostTranslateEvent += delegate (DataRow dr, TranslationArgs arg)
            {
                // Prints the definition name, the running record count and the record's field
                // values joined by " | ".
                Console.WriteLine(arg.Definition + " record " + arg.RecordCount + ": " + string.Join(" | ", dr.ItemArray));
                return (true);
            };

            try
            {
                engine.DoTransfer(args[0], args[1], args[2], "");
            }
            catch (Exception exce)
            {
                // Prints the whole exception, including any WtDbException's inner provider error,
                // and then reports failure through the exit code.
                Console.WriteLine(exce);
                return (1);
            }
            return (0);
        }
    }
}
