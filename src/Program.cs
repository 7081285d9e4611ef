/*
 * Removes one span of text from a file named on the command line. The span runs from the first
 * occurrence of a start string up to, but not including, the next end string after it. The result
 * goes to a sibling file, which then replaces the original while the original is kept as a backup.
 */
namespace RenoveString
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Reflection;
    using System.Diagnostics;

    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                string version = "Ver：" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                Console.WriteLine("RemoveString.exe"+version);
                Console.WriteLine("Usage: RemoveString.exe Start_String End_String FileName");
            }
            else
            {
                string startstr = args[0];
                string endstr = args[1];
                string filepath = args[2];
                string allText;

                string newstr = "";
                // Lets callers pass line breaks as the literal text \r\n, which becomes a real
                // CRLF.
                string HY_Start = startstr.Replace("\\r\\n", "\r\n");
                string HY_End = endstr.Replace("\\r\\n", "\r\n");

                if (!File.Exists(filepath))
                {
                    // A missing file exits silently, outside the try, so "Finish." is not printed.
                    return;
                }

                allText = File.ReadAllText(filepath);

                var newfile = filepath + "1";
                try
                {
                    if (allText.Contains(HY_Start))
                    {
                        Console.WriteLine("find ");
                        int start_index = allText.IndexOf(HY_Start);
                        // The search begins after the start string. Example: "a<x>b</x>c" gives
                        // start 1, end 5, so 4 characters are removed, leaving "a</x>c". A missing
                        // end string gives -1, and Remove throws into the catch.
                        int end_index = allText.IndexOf(HY_End, start_index + HY_Start.Length);
                        newstr = allText.Remove(start_index, end_index - start_index);
                        if (File.Exists(newfile))
                        {
                            File.Delete(newfile);
                        }
                        StreamWriter sw = new StreamWriter(newfile, true, new UTF8Encoding(false));
                        sw.Write(newstr);
                        sw.Close();
                        // The original is saved as filepath.backup.
                        File.Replace(newfile, filepath, filepath + ".backup", false);
                    }
                    else
                    {
                        Console.WriteLine("not find xml");
                        return;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception: " + e.Message);
                }
                finally
                {
                    Console.WriteLine("Finish.");
                }
            }
        }
    }
}
