using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Shell32;
using System.Runtime.InteropServices;
using System.IO;

namespace PinToTaskbar
{
    public class PinToTaskbarInterface
    {
        // *******************************************************
        // LibLoad constant for dynamic constant retrieval
        // *******************************************************
        const UInt32 LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

        // *******************************************************
        // DLL imports
        // *******************************************************
        [DllImport("kernel32", CharSet = CharSet.Auto)] public static extern IntPtr LoadLibrary(String lpFileName);
        [DllImport("kernel32", CharSet = CharSet.Auto)] public static extern bool FreeLibrary(IntPtr hFile);
        /// <summary>
        /// With BufferMax 0, LoadString returns a read-only pointer into the module's own string
        /// table instead of copying, and that text is not null-terminated.
        /// </summary>
        [DllImport("User32", CharSet = CharSet.Auto)] public static extern int LoadString(IntPtr hInstance, int uID, out IntPtr buffer, int BufferMax);

        /// <summary>
        /// Does nothing and reports nothing when the file is missing, shell32.dll cannot be loaded,
        /// the verb string is not found, or no verb of the item matches it.
        /// </summary>
        public void PinUnpin(string filePath, bool pin)
        {
            if (!System.IO.File.Exists(filePath))
                return;

            // Create the Shell
            Shell32.Shell shell = new Shell32.ShellClass();

            // Get the requested folder and item
            string folder = System.IO.Path.GetDirectoryName(filePath);
            string file = System.IO.Path.GetFileName(filePath);

            // fetch folder and folder item
            Shell32.Folder objFolder = shell.NameSpace(folder);
            // ParseName takes only the file name, resolved inside the folder opened above.
            Shell32.FolderItem folderItem = objFolder.ParseName(file);

            // Enumerate the item's verbs
            FolderItemVerbs itemVerbs = folderItem.Verbs();

            // *****************************************
            // NOTE: Since the verbs are included in 
            // Shell32, the verb strings are localized
            // so we need to perform a lookup into the
            // string resources of shell32.dll
            // *****************************************

            // Get shell32.dll
            IntPtr dll = LoadLibrary("shell32.dll");

            // If it fails to load return.... should never happen
            if (dll == IntPtr.Zero)
            {
                shell = null;
                return;
            }

            // *****************************************
            // ***** PIN / UNPIN VERB *****
            int nChars;
            IntPtr pVerbName;
            int nVerbId;
            // based on incoming value, do a pin or an unpin
            if (pin)
                nVerbId = 5386;   // Magic pin number for shell32.dll
            else
                nVerbId = 5387;   // Magic unpin number for shell32.dll

            // Load the requested verb (string) from the language library
            nChars = LoadString(dll, nVerbId, out pVerbName, 0);
            if (nChars != 0)
            {
                // Convert to .NET string
                String strLocVerbName = Marshal.PtrToStringAuto(pVerbName, nChars);

                // iterate verbs looking for the requested verb
                for (int i = 0; i < itemVerbs.Count; i++)
                {
                    // get verb and name & perform a string comparison
                    FolderItemVerb QueryVerb = itemVerbs.Item(i);
                    // An exact, case-sensitive ordinal comparison; only the first matching verb is
                    // run.
                    if (QueryVerb.Name.Equals(strLocVerbName))
                    {
                        // VERB LOCATED - EXECUTE IT
                        QueryVerb.DoIt();

                        // cleanup and return
                        shell = null;
                        // Freed only after the string was copied, since pVerbName points into the
                        // loaded module's memory.
                        FreeLibrary(dll);
                        return;
                    }
                }
            }
            // free shell32.dll object
            FreeLibrary(dll);
            shell = null;
        }
    }
}
