/*
 * Renders a three-tab header strip. The Tab property decides which tab image shows its on state,
 * which label is white and which divider is visible. Mouse-up on a tab image sets Tab, which
 * checks the index, repaints through _SetTabs and then raises TabChange. The close and mouse-down
 * handlers only forward to the Exit and DragMoveWindow events for the hosting window to act on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RennoLia {
  public partial class Header : UserControl {
    /// <summary>
    /// Starts at 0, the state the constructor paints, so tab 0 is shown without TabChange ever
    /// being raised.
    /// </summary>
    private int _tab;
    /// <summary>
    /// Each tab has an off and an on image in the assembly's resources, and _SetTabs swaps between
    /// them.
    /// </summary>
    private readonly BitmapImage _Tutorial_Off = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Tutorial_Off.png", UriKind.Relative));
    private readonly BitmapImage _Tutorial_On = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Tutorial_On.png", UriKind.Relative));
    private readonly BitmapImage _Settings_Off = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Settings_Off.png", UriKind.Relative));
    private readonly BitmapImage _Settings_On = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Settings_On.png", UriKind.Relative));
    private readonly BitmapImage _Language_Off = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Language_Off.png", UriKind.Relative));
    private readonly BitmapImage _Language_On = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Language_On.png", UriKind.Relative));
    private readonly BitmapImage _Divider = new BitmapImage(new Uri("/RennoLia;component/Images/Tab_Divider.png", UriKind.Relative));
    /// <summary>
    /// Valid tabs run from _min_tabs (0, never assigned) up to but excluding _max_tabs, so 0, 1 and
    /// 2.
    /// </summary>
    private readonly int _max_tabs = 3;
    private readonly int _min_tabs;
    private readonly Brush _darkTextColor = new SolidColorBrush(Color.FromRgb(96, 96, 96));
    private readonly Brush _lightTextColor = Brushes.White;

    public event EventHandler Exit;

    public event OnTabChange TabChange;

    public event EventHandler DragMoveWindow;

    public int Tab {
      get {
        return this._tab;
      }
      // Out-of-range values and the current value are dropped silently, so a repeated click
      // neither repaints nor raises TabChange. Example: from tab 1, setting 3 is ignored, while
      // setting 2 repaints and then fires TabChange(2).
      set {
        if (value < this._min_tabs || value >= this._max_tabs || value == this._tab)
          return;
        this._tab = value;
        this._SetTabs();
        if (this.TabChange == null)
          return;
        this.TabChange(this._tab);
      }
    }

    public Header() {
      this.InitializeComponent();
      // Runs after InitializeComponent because _SetTabs writes to the named XAML elements, which
      // exist only from then on.
      this._SetTabs();
    }

    /// <summary>
    /// Sets fixed widths for the control and three grid columns; the selected tab and its painting
    /// are left unchanged.
    /// </summary>
    public void MakeHeaderSmaller() {
      this.Width = 594.0;
      this._c1.Width = new GridLength(18.0);
      this._c2.Width = new GridLength(18.0);
      this._c3.Width = new GridLength(150.0);
    }

    private void _Tutorial_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      this.Tab = 0;
    }

    private void _Settings_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      this.Tab = 1;
    }

    private void _Language_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      this.Tab = 2;
    }

    /// <summary>
    /// Each case sets all three images, both dividers and all three label colours, so the result
    /// depends only on _tab and not on what was shown before. Divider1 shows only for tab 2 and
    /// Divider2 only for tab 0, and tab 1 hides both. Any other value leaves everything as it was.
    /// </summary>
    private void _SetTabs() {
      switch(this._tab) {
        case 0:
          this._Tutorial.Source = _Tutorial_On;
          this._Settings.Source = _Settings_Off;
          this._Language.Source = _Language_Off;
          this._Divider1.Visibility = System.Windows.Visibility.Hidden;
          this._Divider2.Visibility = System.Windows.Visibility.Visible;
          this._TutorialLabel.Foreground  = this._lightTextColor;
          this._SettingsLabel.Foreground  = this._darkTextColor;
          this._LanguageLabel.Foreground  = this._darkTextColor;
          break;
        case 1:
          this._Tutorial.Source = _Tutorial_Off;
          this._Settings.Source = _Settings_On;
          this._Language.Source = _Language_Off;
          this._Divider1.Visibility = System.Windows.Visibility.Hidden;
          this._Divider2.Visibility = System.Windows.Visibility.Hidden;
          this._TutorialLabel.Foreground  = this._darkTextColor;
          this._SettingsLabel.Foreground  = this._lightTextColor;
          this._LanguageLabel.Foreground  = this._darkTextColor;
          break;
        case 2:
          this._Tutorial.Source = _Tutorial_Off;
          this._Settings.Source = _Settings_Off;
          this._Language.Source = _Language_On;
          this._Divider1.Visibility = System.Windows.Visibility.Visible;
          this._Divider2.Visibility = System.Windows.Visibility.Hidden;
          this._TutorialLabel.Foreground  = this._darkTextColor;
          this._SettingsLabel.Foreground  = this._darkTextColor;
          this._LanguageLabel.Foreground  = this._lightTextColor;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Raises Exit only when it has subscribers; the header itself closes nothing.
    /// </summary>
    private void _Close_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      if (this.Exit == null)
        return;
      this.Exit(this, EventArgs.Empty);
    }

    private void _Header_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      this.DragMoveWindow(this, EventArgs.Empty);
    }
  }
}
