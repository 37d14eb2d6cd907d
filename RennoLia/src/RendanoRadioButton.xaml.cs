/*
 * Draws a radio button as an image that a left-button release toggles between on and off bitmaps,
 * then raises RadioClick with Id. It does not clear other buttons; the owner must do that, as
 * Language does by matching Ids.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace RennoLia
{
    public partial class RendanoRadioButton : UserControl
    {
        /// <summary>
        /// Passes only the Id; a handler that needs the state reads Checked.
        /// </summary>
        public delegate void OnRadioClick(string id);

        public event OnRadioClick RadioClick;

        private string _id = "";

        BitmapImage _radio_on, _radio_off;

        private bool _checked;
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Setting this in code swaps the image without raising RadioClick.
        /// </summary>
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                _checked = value;
                if (_checked)
                {
                    _RadioButton.Source = _radio_on;
                }
                else
                {
                    _RadioButton.Source = _radio_off;
                }
            }
        }
        /// <summary>
        /// The on and off images are resource URIs inside the RennoLia assembly and must be built
        /// into it.
        /// </summary>
        public RendanoRadioButton()
        {
            InitializeComponent();
            _radio_on = new BitmapImage(new Uri("/RennoLia;component/Images/Radio_Button_On.png", UriKind.Relative));
            _radio_off = new BitmapImage(new Uri("/RennoLia;component/Images/Radio_Button_Off.png", UriKind.Relative));
        }

        /// <summary>
        /// Acts as a toggle: clicking a checked button unchecks it unless a handler re-checks it.
        /// </summary>
        private void _RadioButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Checked)
            {
                Checked = false;
            }
            else
            {
                Checked = true;
            }
            if (RadioClick != null)
            {
                RadioClick(_id);
            }
        }
    }
}
