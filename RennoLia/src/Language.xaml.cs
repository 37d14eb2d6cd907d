/*
 * Builds a three-column language picker with one row per index, pairing _Languages with
 * _NativeNames. Each row has a name label, a checkbox that adds or removes the _Languages entry in
 * _ActiveLanguages, and a radio button whose click sets Current. The visibility handler builds the
 * rows once, if InitializeForm has not yet run, so the lists and Current must be filled before
 * then. Current holds a native name, because radio Ids come from _NativeNames, and setting it
 * re-marks the radio buttons so only the matching one is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace RennoLia
{
    public partial class Language : UserControl
    {
        /// <summary>
        /// Read directly while rows are built, so a value set before InitializeForm still checks
        /// the right radio button even though the setter finds no buttons yet.
        /// </summary>
        private string _currentLang;
        public string Current
        {
            get
            {
                return _currentLang;
            }
            set
            {
                _currentLang = value;
                _SetCurrentLanguage(_currentLang);
            }
        }
        
        /// <summary>
        /// _Languages and _NativeNames are paired by index; _ActiveLanguages holds _Languages
        /// entries in the order they were added.
        /// </summary>
        public List<string> _Languages = new List<string>();
        public List<string> _NativeNames = new List<string>();
        public List<string> _ActiveLanguages = new List<string>();
        
        /// <summary>
        /// Set by InitializeForm; a second call would append a duplicate set of rows.
        /// </summary>
        private bool _initialized;

        public Language()
        {
            this.InitializeComponent();
        }

        public void InitializeForm()
        {
            // Only the shorter list counts: 5 codes and 4 native names give rows 0 to 3, with
            // endIndex 3.
            int count = Math.Min(_NativeNames.Count, _Languages.Count);
            int endIndex = count - 1;

            for (int i = 0; i < count; ++i)
            {
                Label language_lable = _GetLanguageLable(_NativeNames[i]);
                RendanoCheckBox active = _GetActiveLanguage(_Languages[i]);
                RendanoRadioButton current = _GetCurrentLanguage(_NativeNames[i]);

                // make last element be padded
                if (i == endIndex)
                {
                    Thickness paddingBottom = new Thickness(0, 0, 0, 20);
                    language_lable.Margin = paddingBottom;
                    active.Margin = paddingBottom;
                    current.Margin = paddingBottom;
                }

                // The three panels are parallel columns, so each gets exactly one child per row,
                // in the same order.
                _Lables.Children.Add(language_lable);
                _Active.Children.Add(active);
                _Current.Children.Add(current);
            }

            _initialized = true;
        }

        public string GetActiveLanguages()
        {
            return string.Join(",", _ActiveLanguages.ToArray());
        }

        /// <summary>
        /// Follows _Languages order, e.g. {en, fr, de} with only fr active gives "en,de".
        /// </summary>
        public string GetInactiveLanguages()
        {
            List<string> inactive_languages = new List<string>();

            foreach (var lang in _Languages)
            {
                if (!_ActiveLanguages.Contains(lang))
                {
                    inactive_languages.Add(lang);
                }
            }

            return string.Join(",", inactive_languages.ToArray());
        }

        private Label _GetLanguageLable(string language)
        {
            Label lable = new Label();
      
            lable.Content = language;
            lable.Foreground = Brushes.White;
            lable.FontFamily = new FontFamily("Helvetica");
            lable.FontWeight = FontWeights.Bold;
            lable.FontSize = 15;
            lable.HorizontalAlignment = HorizontalAlignment.Right;

            return lable;
        }

        private RendanoCheckBox _GetActiveLanguage(string language)
        {
            RendanoCheckBox checkBox = new RendanoCheckBox();

            if (_ActiveLanguages.Contains(language))
            {
                checkBox.Checked = true;
            }
            else
            {
                checkBox.Checked = false;
            }

            checkBox.Label = " "; // hack to get layout right
            checkBox.Id = language;
            checkBox.CheckClick += new RendanoCheckBox.OnCheckClick(active_CheckClick);
            return checkBox;
        }

        /// <summary>
        /// Runs after the checkbox has flipped itself, so on is the new state; setting Checked in
        /// code raises nothing and leaves this list unchanged.
        /// </summary>
        void active_CheckClick(string id, bool on)
        {
            if (on)// turning on
            {
                _ActiveLanguages.Add(id);
            }
            else
            {
                _ActiveLanguages.Remove(id);
            }
        }

        private RendanoRadioButton _GetCurrentLanguage(string language)
        {
            RendanoRadioButton button = new RendanoRadioButton();
           
            if (_currentLang == language)
            {
                button.Checked = true;
            }
            else
            {
                button.Checked = false;
            }

            button.Id = language;
            button.RadioClick += new RendanoRadioButton.OnRadioClick(current_RadioClick);

            return button;
        }

        /// <summary>
        /// The radio button toggles itself first, so clicking a checked one turns it off, and this
        /// setter then turns it back on while clearing the rest.
        /// </summary>
        void current_RadioClick(string id)
        {
            Current = id;
        }

        /// <summary>
        /// If no Id matches, for example a null language, every button ends up cleared.
        /// </summary>
        private void _SetCurrentLanguage(string language)
        {
            // Every child of _Current is cast to RendanoRadioButton, so nothing else may be added
            // to that panel. Ids are matched with ordinal, case-sensitive string equality.
            foreach (RendanoRadioButton child in _Current.Children)
            {
                if (language == child.Id)
                {
                    child.Checked = true;
                }
                else
                {
                    child.Checked = false;
                }
            }
        }

        /// <summary>
        /// IsVisible changes both on showing and hiding; only the first change builds the rows.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!_initialized)
            {
                InitializeForm();
            }         
        }
                
    }
}
