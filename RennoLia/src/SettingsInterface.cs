/*
 * Wraps one MainWindow, created together with this object, and exposes setters and getters that
 * read and write its header, settings, tutorial and language controls directly. Values set before
 * Show are what the dialog displays. Show blocks in ShowDialog until the dialog ends and reports
 * whether it ended with a true DialogResult. Getters read the controls live, so after Show they
 * return what the user left. Languages are kept as two parallel lists, internal names and native
 * names, linked by index.
 */
using System;
using System.Windows;
using System.Collections.Generic;

namespace RennoLia
{
	public class SettingsInterface
	{
		/// <summary>
		/// The only window this object drives; it is built when the SettingsInterface is
		/// constructed, not when Show runs.
		/// </summary>
		private MainWindow window = new MainWindow();
		/// <summary>
		/// Maps a language-name prefix to the settings controls collapsed for that language;
		/// RemoveSettingsForLanguage walks it in order.
		/// </summary>
		private readonly KeyValuePair<string, Preference[]>[] removedPreferenceTable = new KeyValuePair<string, Preference[]>[] {
			new KeyValuePair<string, Preference[]>("Arabic"  , new Preference[] { Preference.AutoCapitalization }),
			new KeyValuePair<string, Preference[]>("Chinese" , new Preference[] { Preference.AutoCapitalization, Preference.AutoSpace }),
			new KeyValuePair<string, Preference[]>("Japanese", new Preference[] { Preference.AutoCapitalization, Preference.AutoSpace }),
			new KeyValuePair<string, Preference[]>("Korean"  , new Preference[] { Preference.AutoCapitalization, Preference.AutoSpace }),
			new KeyValuePair<string, Preference[]>("Persian" , new Preference[] { Preference.AutoCapitalization }),
			new KeyValuePair<string, Preference[]>("Thai"    , new Preference[] { Preference.AutoCapitalization, Preference.AutoSpace }),
			new KeyValuePair<string, Preference[]>("Urdu"    , new Preference[] { Preference.AutoCapitalization })
		};

		public SettingsInterface()
		{

		}

		public bool Show(int tab)
		{
		window.Topmost = true;

		window._Header.Tab = tab;
		
		// The Tab setter ignores indexes outside 0 to 2 and the tab already selected (0 at first),
		// raising no TabChange then, so the requested tab is passed to _Header_TabChange directly
		// either way.
		window._Header_TabChange(tab);
		window.ShowDialog();
		
		// DialogResult is a nullable bool: null and false both make Show return false, and only
		// true returns true. The window is closed on both paths, and WPF does not let a closed
		// window be shown again, so one SettingsInterface can show its dialog once.
		if (window.DialogResult != null && (bool)window.DialogResult)
		{
			window.Close();
			return true;
		}
		
		window.Close();
		return false;
		}

		/// <summary>
		/// Only a visible window is touched; setting DialogResult to false ends a running
		/// ShowDialog, so a pending Show then returns false.
		/// </summary>
		public void Close()
		{
			if (window.IsVisible)
			{
				window.DialogResult = false;
				window.Close();
			}
		}

		public void SetVersion(string version)
		{
			window._Version.Content = version;
		}

		/// <summary>
		/// Only the names "SHOWWCW" and "OPERATION" are recognised; any other name changes nothing.
		/// </summary>
		public void SetRange(string sliderName, int min, int max)
		{
			switch (sliderName)
			{
				case "SHOWWCW":
					window._Settings._WordChoiceWindow.Min = min;
					window._Settings._WordChoiceWindow.Max= max;
					break;
				case "OPERATION":
					window._Settings._SpeedVsAccuracy.Min = min;
					window._Settings._SpeedVsAccuracy.Max = max;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// An empty title or description is replaced by fileName; null is passed through unchanged.
		/// </summary>
		public void SetTutorial(string fileName, string title, string description)
		{
			if (title == "")
				title = fileName;
			if (description == "")
				description = fileName;
			window._Tutorial.SetTip(fileName, title, description);
		}

		/// <summary>
		/// Appends to the parallel _Languages and _NativeNames lists, so the entries from the n-th
		/// call share index n. The active list records the internal name, not the native one.
		/// </summary>
		public void PopulateLanguage(string language, string nativeName, bool isActive)
		{
			window._Language._Languages.Add(language);
			window._Language._NativeNames.Add(nativeName);

			if (isActive)
				window._Language._ActiveLanguages.Add(language);
		}

		/// <summary>
		/// Current is given a native name here, the same form that RemoveSettingsForLanguage and
		/// GetCurrentLanguage look up in _NativeNames.
		/// </summary>
		public void SetCurrentLanguage(string language)
		{
			window._Language.Current = language;
            RemoveSettingsForLanguage(language);
		}

		public void SetTutorialLanguage(string language, string directory, bool showTutorialSplash)
		{
			window._Tutorial.ShowSplash                  = showTutorialSplash;
			window._Tutorial._tutorialDir = directory;
			window._Tutorial._helpLanguage         = language;
		}

		public string GetCurrentLanguage()
		{
			// Maps the native name in Current back to the internal name at the same index. If
			// Current is not among the native names, IndexOf gives -1 and the indexer throws.
			int index = window._Language._NativeNames.IndexOf(window._Language.Current);
			return window._Language._Languages[index];
		}

		public string GetMessageLanguage()
		{
			return window._Language.Current;
		}

		public string GetInactiveLanguages()
		{
			return window._Language.GetInactiveLanguages();
		}

        private void RemoveSettingsForLanguage(string language)
        {
            // An unknown native name gives index -1, and the catch below turns the out-of-range
            // lookup into a no-op.
            int index = window._Language._NativeNames.IndexOf(language);

            try
            {
                language = window._Language._Languages[index];
            }
            catch
            {
                return;
            }

            for (int i = 0; i < removedPreferenceTable.Length; i++)
            {
                // Prefix match on the internal name: for example "Chinese Traditional" matches
                // "Chinese" and collapses both AutoCapitalization and AutoSpace, while "Urdu"
                // collapses only AutoCapitalization. The return below means only the first
                // matching row applies. Languages with no row leave both controls as they are.
                if (language.StartsWith(removedPreferenceTable[i].Key))
                {
                    for (int j = 0; j < removedPreferenceTable[i].Value.Length; j++)
                    {
                        switch (removedPreferenceTable[i].Value[j])
                        {
                            case Preference.AutoCapitalization:
                                window._Settings._AutoCapitalization.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                            case Preference.AutoSpace:
                                window._Settings._AutoSpace.Visibility = System.Windows.Visibility.Collapsed;
                                break;
                        }
                    }

                    return;
                }
            }
        }

		public void SetDisplayTrace(bool value)
		{
			window._Settings._ShowCompleteTrace.Checked = value;
		}

		public void SetAutoSpaceCheck(bool value)
		{
			window._Settings._AutoSpace.Checked = value;
		}

		public void SetShowWCW(int value)
		{
			window._Settings._WordChoiceWindow.Value = value;
		}

		public void SetZ1Operation(int value)
		{
			window._Settings._SpeedVsAccuracy.Value = value;
		}

		public void SetEnableAutoCaps(bool value)
		{
			window._Settings._AutoCapitalization.Checked = value;
		}

		/// <summary>
		/// The value goes into window.restartValue as well as the checkbox; GetSetAsDefault reads
		/// only the checkbox.
		/// </summary>
		public void SetSetAsDefault(bool value)
		{
			window._Settings._SetAsDefault.Checked = value;
			window.restartValue = value;
		}

		/// <summary>
		/// Getters read the controls at call time, so after Show they return what the user left,
		/// whether or not the dialog ended with true.
		/// </summary>
		public bool GetDisplayTrace()
		{
			return window._Settings._ShowCompleteTrace.Checked;
		}

		public bool GetAutoSpaceCheck()
		{
			return window._Settings._AutoSpace.Checked;
		}

		public int GetShowWCW()
		{
			return window._Settings._WordChoiceWindow.Value;
		}

		public int GetZ1Operation()
		{
			return window._Settings._SpeedVsAccuracy.Value;
		}

		public bool GetEnableAutoCaps()
		{
			return window._Settings._AutoCapitalization.Checked;
		}

		public bool GetSetAsDefault()
		{
			return window._Settings._SetAsDefault.Checked;
		}

		/// <summary>
		/// Maps a numeric textID from RendanoHelpTag to the control whose text it sets; IDs without
		/// a case, such as 1 or 4, are ignored. Only "\n" is removed, so "Auto\nSpace" becomes
		/// "AutoSpace" but "Auto\r\nSpace" keeps its "\r".
		/// </summary>
		public void SetText(string text, int textID)
		{
			// remove new lines before assigning the text
			text = text.Replace("\n", "");

			switch (textID)
			{
				case (int)RendanoHelpTag.TUTORIAL_TAG:
					window._Header._TutorialLabel.Content = text;
					break;
				case (int)RendanoHelpTag.MESSAGE_LANGUAGE_TAG:
					window._Header._LanguageLabel.Content = text;
					break;
				case (int)RendanoHelpTag.DISPLAY_TRACE_TAG:
					window._Settings._ShowCompleteTrace.Label  = text;
					break;
				case (int)RendanoHelpTag.AUTO_SPACE_TAG:
					window._Settings._AutoSpace.Label             = text;
					break;
                // The settings caption doubles as window.restartTitle; together with
                // DEFAULT_KEYBOARD_RESTART, which fills restartMsg, these IDs supply the window's
                // restart texts.
                case (int)RendanoHelpTag.SETTINGS_TAG:
                    window._Header._SettingsLabel.Content = text;
                    window.restartTitle = text;
					break;
                case (int)RendanoHelpTag.ACTIVE_LANG:
                    window._Language._ActiveLabel.Content = text;
					break;
                case (int)RendanoHelpTag.CURRENT_LANG:
                    window._Language._CurrentLabel.Content = text;
					break;
				case (int)RendanoHelpTag.RENDANO_OPERATION_TAG:
					window._Settings._SpeedVsAccuracy._LabelHeading.Content = text;
					break;
				case (int)RendanoHelpTag.RENDANO_OPERATION_RANGE_TAG_MIN:
					window._Settings._SpeedVsAccuracy._LabelMin.Content = text;
					break;
                case (int)RendanoHelpTag.RENDANO_OPERATION_RANGE_TAG_MAX:
					window._Settings._SpeedVsAccuracy._LabelMax.Content = text;
					break;
				case (int)RendanoHelpTag.SHOW_CHOICE_LIST_TAG:
					window._Settings._WordChoiceWindow._LabelHeading.Content = text;
					break;
				case (int)RendanoHelpTag.SHOW_CHOICE_LIST_RANGE_TAG_MIN:
					window._Settings._WordChoiceWindow._LabelMin.Content = text;
					break;
                case (int)RendanoHelpTag.SHOW_CHOICE_LIST_RANGE_TAG_MAX:
					window._Settings._WordChoiceWindow._LabelMax.Content = text;
					break;
				case (int)RendanoHelpTag.AUTO_CAPS_TAG:
					window._Settings._AutoCapitalization.Label = text;
					break;

                case (int)RendanoHelpTag.DEFAULT_KEYBOARD_TAG:
                    window._Settings._SetAsDefault.Label = text;
                    break;

                case (int)RendanoHelpTag.DEFAULT_KEYBOARD_RESTART:
                    window.restartMsg = text;
					break;
			}		
		}

		/// <summary>
		/// Settings that RemoveSettingsForLanguage can collapse; each value has its own case there.
		/// </summary>
		private enum Preference
		{
			AutoSpace,
			AutoCapitalization
		}

		/// <summary>
		/// The explicit values are the integers callers pass to SetText as textID, so each member
		/// must keep its number; most members have no case in SetText.
		/// </summary>
		private enum RendanoHelpTag
	    {
		    RENDANO_OPTIONS_TAG             = 1,
		    RENDANO_HELP_TAG                = 2,
		    TUTORIAL_TAG                  = 3,
		    ABOUT_TAG                     = 4,
		    RENDANO_TM_TAG                  = 5,
		    PREFERENCES_TAG               = 6,
		    MESSAGE_LANGUAGE_TAG          = 7,
		    HELP_LANGUAGE_TAG             = 8,
		    DISPLAY_TRACE_TAG             = 9,
		    DEFAULT_TAG                   = 10,
		    DISPLAY_TRACE_RANGE_TAG_MIN   = 11,
		    DISPLAY_TRACE_RANGE_TAG_MAX   = 12,
		    AUTO_SPACE_TAG                = 13,
		    PREDICT_WORDS_TAG             = 14,
		    SHOW_BLUE_CHARS_TAG           = 15,
		    ENABLE_RUBBING_TAG            = 16,
		    ENABLE_TIP_INDICATOR_TAG      = 17,
		    ENABLE_AUDIO_FEEDBACK_TAG     = 18,
		    TRACK_STATS_TAG               = 19,
		    OPERATION_TAG                 = 20,
		    RENDANO_OPERATION_TAG           = 21,
		    RENDANO_OPERATION_RANGE_TAG_MIN = 22,
		    RENDANO_OPERATION_RANGE_TAG_MAX = 23,
		    SHOW_CHOICE_LIST_TAG          = 24,
		    SHOW_CHOICE_LIST_RANGE_TAG_MIN= 25,
		    SHOW_CHOICE_LIST_RANGE_TAG_MAX= 26,
		    AUTO_INSERT_WORD_TAG          = 27,
		    AUTO_INSERT_TIME_TAG          = 28,
		    RENDANO_LANGUAGE_TAG            = 29,
		    DO_NOT_SHOW_TAG               = 30,
		    HELP_TAG                      = 31,
		    ABOUT_RENDANO_TAG               = 32,
		    MORE_HELP_TAG                 = 33,
		    MORE_TIPS_TAG                 = 34,
		    NEXT_TAG                      = 35,
		    BACK_TAG                      = 36,
		    MENU_TAG                      = 37,
		    TIPS_TAG                      = 38,
		    RENDANO_TIP_TAG                 = 39,
		    AUTO_CAPS_TAG                 = 40,
		    YES_BUTTON_TAG                = 41,
		    NO_BUTTON_TAG                 = 42,
		    RENDANO_EXIT_TAG                = 43,
		    RENDANO_TASKBAR_TIP_TAG         = 44,
		    RENDANO_BALLON_TIP_TITLE_TAG    = 45,
		    RENDANO_BALLON_TIP_MSG_TAG      = 46,
		    ENABLE_HAPTIC_FEEDBACK_TAG    = 47,
		    VIDEO_TAG                     = 48,
		    WHAT_IS_RENDANO                 = 49,
		    WHAT_IS_RENDANO_2               = 50,
			MAKE_DBL                      = 51,
			MAKE_DBL_2                    = 52,
			WORD_CHOICE                   = 53,
			WORD_CHOICE_2                 = 54,
			CAP_LETTER                    = 55,
			CAP_LETTER_2                  = 56,
			ADD_WORD                      = 57,
			ADD_WORD_2                    = 58,
			ADV_TIPS                      = 59,
			ADV_TIPS_2                    = 60,
			MORE_LANGS                    = 61,
			SUGGESTED_WORD                = 62,
			SUGGESTED_WORD_2              = 63,
            SETTINGS_TAG                  = 64,
            ACTIVE_LANG                   = 65,
            CURRENT_LANG                  = 66,

            DEFAULT_KEYBOARD_TAG          = 67,
            DEFAULT_KEYBOARD_RESTART      = 68
	    };
	}
}
