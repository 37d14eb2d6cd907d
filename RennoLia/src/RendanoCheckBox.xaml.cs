/*
 * Draws a checkbox as an image that a left-button release toggles, swapping between on and off
 * bitmaps loaded in the constructor and then raising CheckClick with Id and the new state. A text
 * label shows in either a right or a left label element, chosen by TextOnRight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace RennoLia
{
	public partial class RendanoCheckBox : UserControl
	{
        /// <summary>
        /// id is the Id property and on is the state after the toggle.
        /// </summary>
        public delegate void OnCheckClick(string id, bool on);

        public event OnCheckClick CheckClick;
        private string _id = "";
        private string _label = "";
        private bool _textOnRight = true;

        BitmapImage _checkbox_on, _checkbox_off;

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
        /// Only swaps the image; it never raises CheckClick, which only a mouse release does.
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
                    _CheckBox.Source = _checkbox_on;
                }
                else
                {
                    _CheckBox.Source = _checkbox_off;
                }
            }
        }
        /// <summary>
        /// Text goes only into the element for the current side; switching TextOnRight afterwards
        /// doesn't move it, so set the side before the label.
        /// </summary>
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
                SetTextProperties();
                if (_textOnRight)
                {
                    _LableTextBox_Right.Content = _label;
                }
                else
                {
                    _LableTextBox_Left.Content = _label;
                }
            }
        }
        public bool TextOnRight
        {
            get
            {
                return _textOnRight;
            }
            set
            {
                _textOnRight = value;
                SetTextProperties();
            }
        }

        public RendanoCheckBox()
		{
			this.InitializeComponent();
            _checkbox_on = new BitmapImage(new Uri("/RennoLia;component/Images/Checkbox_On.png", UriKind.Relative));
            _checkbox_off = new BitmapImage(new Uri("/RennoLia;component/Images/Checkbox_Off.png", UriKind.Relative));  
		}

        /// <summary>
        /// Toggling happens before the event, so handlers see the new state; with no subscribers
        /// only the image changes.
        /// </summary>
        private void _CheckBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Checked)
            {
                Checked = false;
            }
            else
            {
                Checked = true;
            }
            if (CheckClick != null)
            {
                CheckClick(_id, _checked);
            }
        }

        /// <summary>
        /// Shows one side's label element and collapses the other, whose margin is reset to zero.
        /// </summary>
        void SetTextProperties()
        {
            if (_textOnRight)
            {
                _LableTextBox_Right.Visibility = Visibility.Visible;
                _LableTextBox_Left.Visibility = Visibility.Collapsed;
                _LableTextBox_Left.Margin = new Thickness(0);
            }
            else
            {
                _LableTextBox_Left.Visibility = Visibility.Visible;
                _LableTextBox_Right.Visibility = Visibility.Collapsed;
                _LableTextBox_Right.Margin = new Thickness(0);
            }
        }
    }
}
