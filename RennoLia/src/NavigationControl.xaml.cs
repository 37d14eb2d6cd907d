/*
 * Provides a back/home/next navigation strip made of three images that act as buttons. Pressing
 * the left mouse button on an image swaps in its pressed bitmap, and releasing it puts back the
 * normal bitmap and then raises the matching click event. Parent code subscribes to OnBackClick,
 * OnHomeClick and OnNextClick to act on a click. DisplayHome shows or hides the home image and
 * resizes the strip to suit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace RennoLia
{
    /// <summary>
    /// Interaction logic for NavigationControl.xaml
    /// </summary>
    public partial class NavigationControl : UserControl
    {
        public NavigationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default of true does not run the setter, so visibility and width come from the XAML
        /// until DisplayHome is assigned.
        /// </summary>
        private bool _displayHome = true;
        public bool DisplayHome
        {
            get
            {
                return this._displayHome;
            }
            set
            {
                this._displayHome = value;
                // Hidden still reserves layout space for the home image, so the width is set
                // explicitly: 450 with home shown and 300 without.
                if (this._displayHome)
                {
                    this._Home.Visibility = System.Windows.Visibility.Visible;
                    this.Width = 450;
                }
                else
                {
                    this._Home.Visibility = System.Windows.Visibility.Hidden;
                    this.Width = 300;
                }
            }
        }

        #region Button Images
        /// <summary>
        /// Each pair holds a normal and a pressed bitmap, loaded per instance from the RennoLia
        /// assembly resources by relative pack URI, and handed to the image's Source on mouse down
        /// and up.
        /// </summary>
        private readonly BitmapImage _BackUp = new BitmapImage(new Uri("/RennoLia;component/Images/Nav_Back.png", UriKind.Relative));
        private readonly BitmapImage _BackPressed = new BitmapImage(new Uri("/RennoLia;component/Images/Nav_Pressed_Back.png", UriKind.Relative));

        private readonly BitmapImage _HomeUp = new BitmapImage(new Uri("/RennoLia;component/Images/Nav_Home.png", UriKind.Relative));
        private readonly BitmapImage _HomePressed = new BitmapImage(new Uri("/RennoLia;component/Images/Nav_Pressed_Home.png", UriKind.Relative));

        private readonly BitmapImage _NextUp = new BitmapImage(new Uri("/RennoLia;component/Images/Nav_Next.png", UriKind.Relative));
        private readonly BitmapImage _NextPressed = new BitmapImage(new Uri("/RennoLia;component/Images/Nav_Pressed_Next.png", UriKind.Relative));
        #endregion

        #region Image Events
        /// <summary>
        /// Only changes the picture; the click is reported on release.
        /// </summary>
        private void _Back_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._Back.Source = _BackPressed;
        }

        /// <summary>
        /// The normal bitmap is restored before the event is raised, so a handler that navigates
        /// away leaves the button drawn unpressed.
        /// </summary>
        private void _Back_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this._Back.Source = _BackUp;

            // Raised only when something has subscribed; the control itself is the sender and no
            // data is passed.
            if (OnBackClick != null)
                OnBackClick(this, EventArgs.Empty);
        }

        private void _Home_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._Home.Source = _HomePressed;
        }

        private void _Home_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this._Home.Source = _HomeUp;

            if (OnHomeClick != null)
                OnHomeClick(this, EventArgs.Empty);
        }

        private void _Next_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._Next.Source = _NextPressed;
        }

        private void _Next_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this._Next.Source = _NextUp;

            if (OnNextClick != null)
                OnNextClick(this, EventArgs.Empty);
        }
        #endregion

        #region Events
        /// <summary>
        /// Fires when the back button is clicked
        /// </summary>
        public event EventHandler OnBackClick;

        /// <summary>
        /// Fires when the home button is clicked
        /// </summary>
        public event EventHandler OnHomeClick;

        /// <summary>
        /// Fires when the next button is clicked
        /// </summary>
        public event EventHandler OnNextClick;
        #endregion
    }
}
