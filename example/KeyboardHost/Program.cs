// Example host: does the keyboard host's part for the welcome and settings dialogs, so that they
// can be tried on Windows. Usage: KeyboardHost [tab 0-2] [native name of the current language]
using System;
using System.IO;
using RennoLia;

namespace KeyboardHost
{
    /// <summary>
    /// Shows the welcome window, then fills in and shows the settings dialog, printing each result
    /// and the final settings to the console.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// textIDs for SettingsInterface.SetText, as the host numbers them.
        /// </summary>
        private static readonly Tuple<int, string>[] Texts =
        {
            Tuple.Create(3, "Tutorial"),
            Tuple.Create(64, "Settings"),
            Tuple.Create(7, "Language"),
            Tuple.Create(9, "Show complete trace"),
            Tuple.Create(13, "Auto-spacing"),
            Tuple.Create(40, "Auto-capitalization"),
            Tuple.Create(67, "Set as default keyboard"),
            Tuple.Create(24, "Show word choice window"),
            Tuple.Create(25, "Never"),
            Tuple.Create(26, "Always"),
            Tuple.Create(21, "Speed vs. accuracy"),
            Tuple.Create(22, "Speed"),
            Tuple.Create(23, "Accuracy"),
            Tuple.Create(65, "Active"),
            Tuple.Create(66, "Current"),
            Tuple.Create(68, "Restart the computer for the default keyboard to change.")
        };

        /// <summary>
        /// WPF windows need a single-threaded apartment for ShowDialog.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // int.Parse throws on a non-numeric first argument, and no range check is made here,
            // so any number is passed straight to Show.
            int tab = args.Length > 0 ? int.Parse(args[0]) : 0;
            // The default equals the native name given for EnglishUS below.
            string currentLanguage = args.Length > 1 ? args[1] : "English (US)";

            PririLix.MainWindow welcome = new PririLix.MainWindow();
            welcome.setKeyboardImage("Images/keyboard.png");
            // ShowDialog blocks until the welcome window closes, so the settings dialog is built
            // only afterwards.
            Console.WriteLine("Welcome dialog answered: " + welcome.ShowDialog());

            SettingsInterface settings = new SettingsInterface();
            settings.SetVersion("Version 1.0");
            // SetText takes the text first and the host's ID second, the reverse of the tuple
            // order.
            foreach (Tuple<int, string> text in Texts)
                settings.SetText(text.Item2, text.Item1);
            // Both sliders get the range 0-100, so the values 50 and 30 set below fall inside it.
            settings.SetRange("SHOWWCW", 0, 100);
            settings.SetRange("OPERATION", 0, 100);
            settings.SetDisplayTrace(true);
            settings.SetAutoSpaceCheck(true);
            settings.SetEnableAutoCaps(false);
            settings.SetSetAsDefault(false);
            settings.SetShowWCW(50);
            settings.SetZ1Operation(30);

            settings.PopulateLanguage("EnglishUS", "English (US)", true);
            settings.PopulateLanguage("Japanese", "日本語", true);
            settings.PopulateLanguage("German", "Deutsch", false);
            settings.SetCurrentLanguage(currentLanguage);

            // This yields the executable's folder plus "Tutorial" and a trailing separator, for
            // example "C:\App\Tutorial\".
            string tutorialDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tutorial") + Path.DirectorySeparatorChar;
            settings.SetTutorialLanguage("EnglishUS", tutorialDir, true);
            settings.SetTutorial("WhatIsRendano", "What is Rendano?", "Type by sliding from letter to letter.");
            settings.SetTutorial("IME", "Input methods", "");

            // The getters below run only after Show returns, so they print whatever state the
            // dialog left behind.
            Console.WriteLine("Show returned: " + settings.Show(tab));
            Console.WriteLine("DisplayTrace: " + settings.GetDisplayTrace());
            Console.WriteLine("AutoSpaceCheck: " + settings.GetAutoSpaceCheck());
            Console.WriteLine("EnableAutoCaps: " + settings.GetEnableAutoCaps());
            Console.WriteLine("SetAsDefault: " + settings.GetSetAsDefault());
            Console.WriteLine("ShowWCW: " + settings.GetShowWCW());
            Console.WriteLine("Z1Operation: " + settings.GetZ1Operation());
            Console.WriteLine("CurrentLanguage: " + settings.GetCurrentLanguage());
            Console.WriteLine("MessageLanguage: " + settings.GetMessageLanguage());
            Console.WriteLine("InactiveLanguages: " + settings.GetInactiveLanguages());
        }
    }
}
