/*
 * Shows a set of HTML tutorial pages inside a user control, starting from a menu of numbered tip
 * buttons. Callers register pages with SetTip, and the first time visibility changes,
 * CreateDynamicly drops pages whose file is missing or empty and lays out the remaining buttons in
 * two rows. Clicking a button, or Back/Next in the navigation bar, sets _currTip and calls
 * ShowTip, which loads the file into the frame. Home returns to the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;

namespace RennoLia
{
    /// <summary>
    /// Interaction logic for Tutorial.xaml
    /// </summary>
    public partial class Tutorial : UserControl
    {
        /// <summary>
        /// Id of the page being shown. After the menu is built it is the first valid tip, or stays
        /// null if none survived the check.
        /// </summary>
        private string _currTip = null;
        private bool _initialized = false;

        /// <summary>
        /// Maps a page id to a small dictionary holding "title" and "desc". Entries must be added
        /// before the control first changes visibility.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> Tips = new Dictionary<string, Dictionary<string, string>>();
        public string _helpLanguage = "EnglishUS";
        public string _tutorialDir = @"Debug\Rendano\Tutorial\";
        private bool _showSplash = true;
        /// <summary>
        /// Valid page ids in button order. Back and Next walk this list.
        /// </summary>
        private List<string> _tips = new List<string>();
        private string _tutorialExt = ".htm";
        private string[] TutorialPageNames = new string[] {"WhatIsRendano", "IME", "DoubleLetters", "CapWord", "SelectWord", "TeachWord", "Bouncing", "Breakup", "SwKey"};

        public bool ShowSplash
        {
            get { return _showSplash; }
            set { _showSplash = value; }
        }


        public Tutorial()
        {
            InitializeComponent();
            _Navigation.OnBackClick += new EventHandler(_Navigation_OnBackClick);
            _Navigation.OnHomeClick += new EventHandler(_Navigation_OnHomeClick);
            _Navigation.OnNextClick += new EventHandler(_Navigation_OnNextClick);
        }

        
        /// <summary>
        /// Dictionary.Add throws if the same file id is registered twice.
        /// </summary>
        public void SetTip(string file, string title, string description)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("title", title);
            dict.Add("desc", description);

            this.Tips.Add(file, dict);
        }

        public void CreateDynamicly()
        {
            // Copies the keys first, because removing entries while enumerating the live key
            // collection would throw.
            string[] keys = this.Tips.Keys.ToArray();
            foreach (string key in keys)
            {
                if (!CheckValidTutorialFile(key))
                {
                    this.Tips.Remove(key);
                }
            }

            int idx = 1;
            foreach (string key in this.Tips.Keys.ToArray())
            {
                RendanoTipOption tip = new RendanoTipOption();
                tip.Title = this.Tips[key]["title"];
                tip.Description = this.Tips[key]["desc"];
                tip.Number = idx.ToString();
                tip.TipID = key;
                tip.TipClick += new RendanoTipOption.OnTipClick(tip_TipClick);
                _tips.Add(key);

                // Puts the first half of the tips, rounded up, in row 1. For example, 5 tips gives
                // 2.5, which rounds to 3, so tips 1 to 3 go in row 1 and tips 4 and 5 in row 2.
                if (idx <= Math.Round((Double)Tips.Count / 2, MidpointRounding.AwayFromZero))
                {
                    if (idx == 1)
                    {
                        _currTip = key;
                    }
                    _TipsRow1.Children.Add(tip);
                }
                else
                {
                    _TipsRow2.Children.Add(tip);
                }
                idx++;
            }

        }
        
        private bool CheckValidTutorialFile(string page)
        {
            // Builds a path relative to the working directory, for example
            // Debug\Rendano\Tutorial\EnglishUS-IME.htm.
            page = _tutorialDir + _helpLanguage + @"-" + page + _tutorialExt;
            FileInfo info = new FileInfo(page);
           
            if (!File.Exists(info.FullName))
                return false;

            if (info.Length <= 0)
                return false;

            return true;
        }

        private void _Navigation_OnBackClick(object sender, EventArgs e)
        {
            PrevTutorial();
        }

        private void _Navigation_OnHomeClick(object sender, EventArgs e)
        {
            Home();
        }

        private void _Navigation_OnNextClick(object sender, EventArgs e)
        {
            NextTutorial();
        }

        void tip_TipClick(string id)
        {
            _currTip = id;
            ShowTip();
        }

        private void ShowTip()
        {
            // Uses the same path scheme as CheckValidTutorialFile, so a page that passed that
            // check resolves to the same file here.
            string path = _tutorialDir + _helpLanguage + @"-" + _currTip + _tutorialExt;

            if  (!File.Exists(new FileInfo(path).FullName))
            {
                MessageBox.Show("Couldn't find tutorial file");
                return;
            }

            Uri uri = new Uri(new FileInfo(path).FullName, UriKind.RelativeOrAbsolute);
            _TutorialFrame.Source = uri;

            // Swaps the tip menu for the frame and the navigation bar. Home reverses this.
            _DisplayContent.Visibility = System.Windows.Visibility.Hidden;
            _TutorialFrame.Visibility = System.Windows.Visibility.Visible;
            _Navigation.Visibility = System.Windows.Visibility.Visible;
        }

        private void PrevTutorial()
        {
            int idx = _tips.IndexOf(_currTip);

            // Wraps backwards: with 3 tips, index 0 becomes -1 and then 2, the last tip.
            idx--;
            if (idx == -1)
                idx = _tips.Count - 1;

            _currTip = _tips[idx];
            ShowTip();
        }

        private void Home()
        {
            _DisplayContent.Visibility = System.Windows.Visibility.Visible;
            _Navigation.Visibility = System.Windows.Visibility.Hidden;
            _TutorialFrame.Visibility = System.Windows.Visibility.Hidden;
        }

        private void NextTutorial()
        {
            int idx = _tips.IndexOf(_currTip);

            idx++;
            // Wraps forwards: with 3 tips, index 2 becomes 3, which equals Count, so it resets to
            // 0.
            if (idx == _tips.Count)
                idx = 0;
            
            _currTip = _tips[idx];
            ShowTip();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Builds the menu only once, so tips must be registered before the control is first
            // shown. When the splash menu is turned off, the Home button is hidden and the first
            // tip opens directly.
            if (!_initialized)
            {
                CreateDynamicly();
                if (!_showSplash)
                {
                    _Navigation.DisplayHome = false;
                    ShowTip();
                }
                _initialized = true;
            }
        }
    }
}
