/*
 * Reads Add.xml from the working directory, deserializes it and passes the entries to AddDSN, then
 * appends a timestamped result or the exception text to ODBCTool.log. The -q switch hides the
 * console window first. The log writer is opened before the try block and is flushed and closed at
 * the end.
 */
using System;
using System.Xml.Serialization;

using System.IO;

using System.Runtime.InteropServices;

namespace ODBC_Tool
{
    class Program
    {
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private static void Main(string[] args)
        {
            Console.Title = "ODBC Tool";

            // The title was set just above so that FindWindow can find this console by it;
            // nCmdShow 0 hides the window.
            if (args.Length > 0 && args[0] == "-q")
            {
                IntPtr ptrWnd = FindWindow(null, Console.Title);

                if (ptrWnd != IntPtr.Zero)
                {
                    ShowWindow(ptrWnd, 0);
                }
            }

            // The path is relative, so the log goes into the current working directory and grows
            // across runs.
            TextWriter logfile_tw = File.AppendText("ODBCTool.log");
            // Each run starts with a blank line, then the local time and the Windows account
            // running the tool.
            logfile_tw.WriteLine(Environment.NewLine + DateTime.Now + " - " +
                System.Security.Principal.WindowsIdentity.GetCurrent().Name);

            try
            {
                String sAddXMLFile = "Add.xml";

                Console.WriteLine("OBDC Tool (c)2008 Fabrikam Ltd");
                Console.WriteLine("This tool adds any specified DSNs");

                if (File.Exists(sAddXMLFile))
                {
                    Console.WriteLine("Add.xml detected. Processing...");

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ODBCs));

                    ODBCs oODBCs;
                    using (FileStream fileStream = new FileStream(sAddXMLFile, FileMode.Open))
                    {
                        // Malformed XML, or a root element or namespace that does not match, makes
                        // Deserialize throw, and the catch below logs it.
                        oODBCs = (ODBCs)xmlSerializer.Deserialize(fileStream);
                    }

                    AddDSN oAddDSN = new AddDSN();

                    bool bRet = oAddDSN.TryAddDSN(oODBCs);

                    // True only when every DSN was added.
                    if (bRet)
                    {
                        Console.WriteLine("DSN added");
                        logfile_tw.WriteLine("DSN added");
                    }
                    else
                    {
                        Console.WriteLine("DSN not added");
                        logfile_tw.WriteLine("DSN not added");
                    }

                }
                else
                {
                    Console.WriteLine("Add.xml not found");
                    logfile_tw.WriteLine("Add.xml not found");
                }
            }
            catch (Exception e)
            {
                // Only the log gets the exception text; nothing is printed to the console.
                logfile_tw.WriteLine(e.ToString());
                // Waits for a key so a visible console shows the failure; with -q the window is
                // hidden, so it does not wait.
                if (!(args.Length > 0 && args[0] == "-q"))
                {
                    Console.Read();
                }
            }

            // Writes the buffered log text to the file before it is closed.
            logfile_tw.Flush();
            logfile_tw.Close();
            logfile_tw.Dispose();
        }
    }
}
