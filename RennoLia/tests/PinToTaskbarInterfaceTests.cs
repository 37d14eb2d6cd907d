/*
 * Exercises PinToTaskbarInterface.PinUnpin against the Shell32 classes, which record a pin as a
 * ".lnk" file in a taskbar folder under APPDATA whose text is the pinned file's path. Each test
 * instance builds its own temporary root, and the constructor points APPDATA into it. Dispose
 * restores the variable and deletes the root. Tests judge pin state only by counting files under
 * that AppData folder.
 */
using System;
using System.IO;
using PinToTaskbar;
using Xunit;

namespace RennoLia.Tests
{
    /// <summary>
    /// Runs PinUnpin through the shell stand-in in stubs/, with APPDATA pointed at a fresh folder so
    /// that the taskbar folder starts empty.
    /// </summary>
    public class PinToTaskbarInterfaceTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance gets a distinct
        /// root.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "pin-" + Guid.NewGuid().ToString("N"));
        private readonly string _appData;
        /// <summary>
        /// Read at field initialisation, before the constructor overwrites APPDATA, so Dispose can
        /// put the previous value back.
        /// </summary>
        private readonly string _oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        private readonly PinToTaskbarInterface _pinner = new PinToTaskbarInterface();

        public PinToTaskbarInterfaceTests()
        {
            _appData = Path.Combine(_root, "AppData");
            Directory.CreateDirectory(_appData);
            // This is process-wide, and FolderItem.Verbs reads APPDATA on every call, so the pin
            // entries land under _appData.
            Environment.SetEnvironmentVariable("APPDATA", _appData);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("APPDATA", _oldAppData);
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Programs sit beside AppData rather than inside it, so they are never counted as pinned
        /// entries.
        /// </summary>
        private string CreateProgram(string name)
        {
            string path = Path.Combine(_root, name);
            // The content is irrelevant; ParseName only requires that the file exists.
            File.WriteAllText(path, "program");
            return path;
        }

        private string[] PinnedEntries()
        {
            // AllDirectories is needed because entries sit several folders deep, under
            // Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar.
            return Directory.GetFiles(_appData, "*", SearchOption.AllDirectories);
        }

        [Fact]
        public void PinsAnExistingFileAndUnpinsItAgain()
        {
            string program = CreateProgram("Keyboard.exe");

            _pinner.PinUnpin(program, true);
            string entry = Assert.Single(PinnedEntries());
            Assert.Equal("Keyboard.exe.lnk", Path.GetFileName(entry));
            // The entry's text is the full path of the pinned file.
            Assert.Equal(program, File.ReadAllText(entry));

            _pinner.PinUnpin(program, false);
            Assert.Empty(PinnedEntries());
        }

        [Fact]
        public void FileThatDoesNotExistLeavesTheTaskbarAsItWas()
        {
            _pinner.PinUnpin(Path.Combine(_root, "Missing.exe"), true);

            Assert.Empty(PinnedEntries());
        }

        [Fact]
        public void VerbThatTheItemDoesNotOfferDoesNothing()
        {
            string pinned = CreateProgram("Pinned.exe");
            string other = CreateProgram("Other.exe");
            _pinner.PinUnpin(pinned, true);

            // A pinned item offers only unpin, and an unpinned one only pin.
            _pinner.PinUnpin(pinned, true);
            _pinner.PinUnpin(other, false);

            // Only the first pin survives, unchanged by the two calls that did nothing.
            Assert.Equal("Pinned.exe.lnk", Path.GetFileName(Assert.Single(PinnedEntries())));
        }
    }
}
