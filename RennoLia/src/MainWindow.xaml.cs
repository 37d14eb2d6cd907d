/*
 * Sets up the main window: it wires header events, sizes the window from the smallest screen and
 * the desktop DPI, and switches between three pages. The constructor picks a layout before any
 * scaling: a compact layout first, then a DPI shrink of the dock, then copying the dock's final
 * size onto the window and view box. Header tab events show one page and fade it in by name. On
 * exit, a message box appears when the default-setting checkbox differs from restartValue.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Shell;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Windows.Forms;

namespace RennoLia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        public string restartTitle;
        public string restartMsg;

        /// <summary>
        /// Compared with the settings checkbox on exit; if they differ, restartMsg and restartTitle
        /// are shown.
        /// </summary>
        public bool restartValue = false;
        [DllImport("user32.dll")]
        public static extern
        bool SetProp(
            IntPtr hWnd,
            string lpString,
            IntPtr hData
            );

        public MainWindow()
        {
            InitializeComponent();

            // Deferred to Loaded because WindowInteropHelper.Handle is still IntPtr.Zero in the
            // constructor, before the native window exists.
            Loaded += (s, args) =>
            {
                WindowInteropHelper helper = new WindowInteropHelper(this);
                SetProp(helper.Handle, "MicrosoftTabletPenServiceProperty", new IntPtr(16842777));
            };

            // subcribe to tab change
            _Header.TabChange += new OnTabChange(_Header_TabChange);
            _Header.Exit += _Header_Exit;

            // subscribe to move window
            _Header.DragMoveWindow += _Header_DragMoveWindow;

            int minScreenDimentionsPx = GetMinScreenDimention();
            double dpi = GetDpiScalling();

            // Both dimensions of every screen are checked, so a single portrait or small monitor
            // of 600 px or less triggers the compact layout.
            if (minScreenDimentionsPx <= 600)
            {
                MakeWindowSmaller();
            }
            // The dock is divided by the scale factor so its physical size stays roughly constant.
            // For example, at 144 dpi the factor is 1.5 and a width of 900 becomes 600. Because
            // the compact layout runs first, its 594 at 120 dpi becomes 475. The (int) cast
            // truncates.
            if (dpi > 96) // assuming default to 96 dpi
            {
                double factor = dpi / 96;
                if (factor > 0)
                {
                    _Dock.Height = (int)(_Dock.Height / factor);
                    _Dock.Width = (int)(_Dock.Width / factor);

                }
            }
        
            // Window and view box take the dock's size only after both adjustments, so the two
            // adjustments stack.
            this.Height = _Dock.Height;
            this.Width = _Dock.Width;
            _ViewBox.Height = _Dock.Height;
            _ViewBox.Width = _Dock.Width;
           

        }

        /// <summary>
        /// A Graphics for the null window handle measures the desktop. The larger of the horizontal
        /// and vertical DPI is used.
        /// </summary>
        private double GetDpiScalling()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return Math.Max(graphics.DpiX, graphics.DpiY);
            }
        }

        private int GetMinScreenDimention()
        {
            // Starts at Int32.MaxValue, which is also the result if no screens are reported. With
            // 1920x1080 and 1024x600 screens the result is 600.
            int minScreenDem = Int32.MaxValue;
            foreach (Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                System.Drawing.Rectangle screenBounds = screen.Bounds;
                minScreenDem = System.Math.Min(minScreenDem, screenBounds.Height);
                minScreenDem = System.Math.Min(minScreenDem, screenBounds.Width);
            }
            return minScreenDem;
        }

        /// <summary>
        /// The window and dock are set to a fixed width of 594, and the logo column is collapsed so
        /// the content fits.
        /// </summary>
        private void MakeWindowSmaller()
        {
            // fixed size 594
            Width = 594;
            _Dock.Width = 594;
            // remove logo
            _Column1.Width = new GridLength(0);
            _LogoSide.Visibility = Visibility.Collapsed;
            _Header.MakeHeaderSmaller();

        }
        private void _Header_DragMoveWindow(object sender, EventArgs e)
        {
            DragMove();
        }

        private void _Header_Exit(object sender, EventArgs e)
        {
            // The message appears only when the checkbox state differs from restartValue.
            if (_Settings._SetAsDefault.Checked != restartValue)
            {
                System.Windows.MessageBox.Show(restartMsg, restartTitle, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        
            // Setting DialogResult is valid only when the window was opened with ShowDialog.
            DialogResult = true;
            Close();
        }

       

        public void _Header_TabChange(int tab)
        {
            // Tab indexes 0 to 2 map to the tutorial, settings and language pages. Any other value
            // leaves the pages unchanged.
            switch (tab)
            {
                case 0:
                    _TutorialPage.Visibility = Visibility.Visible;
                    _SettingsPage.Visibility = Visibility.Collapsed;
                    _LanguagePage.Visibility = Visibility.Collapsed;
                    FadeIn("_TutorialPage");
                    break;
                case 1:
                    _TutorialPage.Visibility = Visibility.Collapsed;
                    _SettingsPage.Visibility = Visibility.Visible;
                    _LanguagePage.Visibility = Visibility.Collapsed;
                    FadeIn("_SettingsPage");
                    break;
                case 2:
                    _TutorialPage.Visibility = Visibility.Collapsed;
                    _SettingsPage.Visibility = Visibility.Collapsed;
                    _LanguagePage.Visibility = Visibility.Visible;
                    FadeIn("_LanguagePage");
                    break;
            }
        }

        /// <summary>
        /// The name is resolved in this window's name scope through Begin(this), so it must match
        /// an x:Name. The opacity animates from 0 to 1 over 200 ms.
        /// </summary>
        private void FadeIn(string name)
        {
            Storyboard storyboard = new Storyboard();
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, 200);
            DoubleAnimation animation = new DoubleAnimation();
            animation.From = 0.0;
            animation.To = 1.0;
            animation.Duration = new Duration(duration);
            Storyboard.SetTargetName(animation, name);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Children.Add(animation);
            storyboard.Begin(this);

        }
    }
}
