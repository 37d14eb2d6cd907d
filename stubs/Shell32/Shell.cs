// Stand-in for the Windows shell's COM library (Shell32), which these machines lack. It holds only
// what PinToTaskbarInterface calls. A pinned file is an entry in a taskbar folder under the user's
// application data folder (APPDATA when set), so pins last between runs.
using System;
using System.IO;

namespace Shell32
{
    public interface Shell
    {
        Folder NameSpace(object vDir);
    }

    public class ShellClass : Shell
    {
        /// <summary>
        /// Returns null for a folder that does not exist, as the shell does.
        /// </summary>
        public Folder NameSpace(object vDir)
        {
            string path = Convert.ToString(vDir);
            return Directory.Exists(path) ? new Folder(path) : null;
        }
    }

    public class Folder
    {
        private readonly string _path;

        internal Folder(string path)
        {
            _path = path;
        }

        public FolderItem ParseName(string bName)
        {
            string path = Path.Combine(_path, bName);
            return File.Exists(path) ? new FolderItem(path) : null;
        }
    }

    public class FolderItem
    {
        private readonly string _path;

        internal FolderItem(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Offers the pin verb while the file has no entry in the taskbar folder, and the unpin
        /// verb while it has one.
        /// </summary>
        public FolderItemVerbs Verbs()
        {
            string appData = Environment.GetEnvironmentVariable("APPDATA");
            if (string.IsNullOrEmpty(appData))
                appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string taskbar = Path.Combine(appData, "Microsoft", "Internet Explorer", "Quick Launch", "User Pinned", "TaskBar");
            string entry = Path.Combine(taskbar, Path.GetFileName(_path) + ".lnk");

            if (File.Exists(entry))
                return new FolderItemVerbs(new FolderItemVerb("Unpin from Tas&kbar", () => File.Delete(entry)));

            return new FolderItemVerbs(new FolderItemVerb("Pin to Tas&kbar", () =>
            {
                Directory.CreateDirectory(taskbar);
                File.WriteAllText(entry, _path);
            }));
        }
    }

    public class FolderItemVerbs
    {
        private readonly FolderItemVerb[] _verbs;

        internal FolderItemVerbs(params FolderItemVerb[] verbs)
        {
            _verbs = verbs;
        }

        public int Count
        {
            get { return _verbs.Length; }
        }

        public FolderItemVerb Item(object index)
        {
            return _verbs[Convert.ToInt32(index)];
        }
    }

    public class FolderItemVerb
    {
        private readonly Action _action;

        internal FolderItemVerb(string name, Action action)
        {
            Name = name;
            _action = action;
        }

        public string Name { get; private set; }

        public void DoIt()
        {
            _action();
        }
    }
}
