/*
 * Shows one selectable tip row: a number, a title, a description and a clickable box image.
 * Setting Title, Description or Number writes the value straight into the matching XAML element.
 * MoreButton turns the row into a "more" variant with no number, a blue title and its own pair of
 * box images. A mouse press or release on the box redraws it from the live left-button state, and
 * a release raises TipClick with TipID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Input;

using System.Windows.Threading;

namespace RennoLia
{
    /// <summary>
    /// Interaction logic for RendanoTipOption.xaml
    /// </summary>
    public partial class RendanoTipOption : UserControl
    {
        /// <summary>
        /// The handler receives only the tip's id string, not the control, so listeners identify
        /// the row by TipID.
        /// </summary>
        public delegate void OnTipClick(string id);
        public event OnTipClick TipClick;

        private string _tipTitle; 
        public string Title
        {
            get
            {
                return this._tipTitle;
            }
            set
            {
                this._tipTitle = value;
                this._Title.Content = this._tipTitle;
            }
        }

        private string _tipDescription;
        public string Description
        {
            get
            {
                return this._tipDescription;
            }
            set
            {
                this._tipDescription = value;
                this._Description.Text = this._tipDescription;
            }
        }

        private string _number;
        public string Number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
                this._Number.Content = this._number;
            }
        }

        private bool _MoreButton = false;
        public bool MoreButton
        {
            get
            {
                return this._MoreButton;
            }
            set
            {
                this._MoreButton = value;

                // we do not want to show any numbers if we are in the more button
                if (this._MoreButton)
                {
                    // Goes through the Number setter, so the number label is cleared as well as
                    // the field. Only the true case changes the number and colour; setting false
                    // switches the images back only.
                    this.Number = "";
                    SolidColorBrush blueColor = new SolidColorBrush(Color.FromRgb(73, 155, 255));
                    this._Title.Foreground = blueColor;
                }

                // Redraws the box right away so its image matches the new mode without waiting for
                // a click.
                HandleButtonState();
            }
        }

        /// <summary>
        /// Starts empty rather than null, so TipClick passes "" until an id is assigned.
        /// </summary>
        private string _TipID = "";
        public string TipID
        {
            get
            {
                return this._TipID;
            }
            set
            {
                this._TipID = value;
            }
        }

        public RendanoTipOption()
        {
            InitializeComponent();
        }

        #region Button Images
        private readonly BitmapImage _Button_On = new BitmapImage(new Uri("/RennoLia;component/Images/Tutorial_Box_Clicked.png", UriKind.Relative));
        private readonly BitmapImage _Button_Off = new BitmapImage(new Uri("/RennoLia;component/Images/Tutorial_Box_Unclicked.png", UriKind.Relative));

        private readonly BitmapImage _MoreButton_On = new BitmapImage(new Uri("/RennoLia;component/Images/Tutorial_MoreBox_Clicked.png", UriKind.Relative));
        private readonly BitmapImage _MoreButton_Off = new BitmapImage(new Uri("/RennoLia;component/Images/Tutorial_MoreBox_Unclicked.png", UriKind.Relative));
        #endregion

        #region Button Events
        private void _Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HandleButtonState();
        }

        private void _Button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The button is already up at this point, so HandleButtonState picks the unclicked
            // image before the event fires.
            HandleButtonState();

            if (TipClick != null)
                TipClick(this._TipID);
        }

        private void HandleButtonState()
        {
            // Reads the global mouse state at call time rather than the event args: inside the
            // press handler this is Pressed and gives the clicked image; inside the release
            // handler it gives the unclicked one.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (_MoreButton)
                    this._Button.Source = this._MoreButton_On;
                else
                    this._Button.Source = this._Button_On;
            }
            else
            {
                if (_MoreButton)
                    this._Button.Source = this._MoreButton_Off;
                else
                    this._Button.Source = this._Button_Off;
            }
        }
        #endregion
    }
}
