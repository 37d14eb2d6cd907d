/*
 * A WPF dialog window whose buttons and header events end it by setting DialogResult to true or
 * false. Header tab changes fade in one of three named pages. Helper methods read the display DPI
 * and the smallest screen dimension, and can narrow the window. The constructor sizes the window
 * from the _Dock element once InitializeComponent has created it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;

using System.Drawing;
using System.Windows.Forms;

namespace PririLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        BitmapImage buttonUp = new BitmapImage(new Uri("/PririLix;component/Images/welcome_button.png", UriKind.Relative)); 
        
        public MainWindow()
        {
            InitializeComponent();
            // The window is sized as the dock plus fixed margins: a dock 400 high by 600 wide
            // gives a window 426 by 608.
            Height = _Dock.Height + 26;
            Width = _Dock.Width + 8;
        }

        
        private void btn1Click(object sender, RoutedEventArgs e)
        {
            // In WPF, setting DialogResult on a window opened with ShowDialog closes it and
            // returns this value to the caller.
            this.DialogResult = true;
        }

        private void btn2Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void button1_LButtonDown(object sender, RoutedEventArgs e)
        {
        }

        private void button1_LButtonUp(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void button2_LButtonDown(object sender, RoutedEventArgs e)
        {
        }

        private void button2_LButtonUp(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }


        public void setKeyboardImage(string imageFilename)
        {
            // The path is relative, so it is resolved against the application rather than against
            // the file system's working folder.
            var bi = new BitmapImage(new Uri(imageFilename, UriKind.Relative));
            image6.Source = bi;
        }

        private double GetDpiScalling()
        {
            // IntPtr.Zero gives a Graphics for the whole desktop. The larger of the two axes is
            // returned, so DpiX 96 and DpiY 120 gives 120.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return Math.Max(g.DpiX, g.DpiY);
            }
        }
        private int GetMinScreenDimention()
        {
            // If no screens are listed, int.MaxValue is returned unchanged. With screens of
            // 1920x1080 and 1280x1024, the result is 1024.
            int minDimension = int.MaxValue;
            foreach (System.Windows.Forms.Screen s in System.Windows.Forms.Screen.AllScreens)
            {
                Rectangle r = s.Bounds;
                minDimension = Math.Min(minDimension, r.Height);
                minDimension = Math.Min(minDimension, r.Width);
            }
            return minDimension;
        }

        private void MakeWindowSmaller()
        {
            Width = 594;
            // The dock is narrowed together with the window, so the two widths stay equal.
            _Dock.Width = 594;
        }

        void _Header_DragMoveWindow(object sender, EventArgs e)
        {
            DragMove();
        }

        void _Header_Exit(object sender, EventArgs e)
        {
            DialogResult = true;
            Close();
        }

        public void _Header_TabChange(int tab)
        {
            // Any tab value other than 0, 1 or 2 starts no animation.
            switch (tab)
            {
                case 0:
                    FadeIn("_SettingsPage");
                    break;
                case 1:
                    FadeIn("_TutorialPage");
                    break;
                case 2:
                    FadeIn("_LanguagePage");
                    break;
            }
        }

        private void FadeIn(string name)
        {
            Storyboard storyboard = new Storyboard();
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, 200);

            DoubleAnimation animate = new DoubleAnimation();
            animate.From = 0.0;
            animate.To = 1.0;
            animate.Duration = new Duration(duration);
            // The target is looked up by name, which is why Begin gets this window as the scope
            // holding those names. The element's opacity rises from 0 to 1 over 200 ms.
            Storyboard.SetTargetName(animate, name);
            Storyboard.SetTargetProperty(animate, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Children.Add(animate);

            storyboard.Begin(this);
        }

    }
}
