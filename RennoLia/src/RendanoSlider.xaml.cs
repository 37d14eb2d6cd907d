/*
 * Implements a horizontal slider whose state is a fraction from 0 to 1, mapped to an integer
 * between Min and Max. Pointer presses, drags with the left button held and releases turn the x
 * position into that fraction through Percent, while the Value setter clamps an integer and
 * derives the fraction from it. Either path redraws by shifting the thumb's left margin by _range
 * times the fraction, after Initialize re-measures the bounds from the thumb and control widths.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace RennoLia
{
	public partial class RendanoSlider : UserControl
	{
        private int _max = 100;
        private string _header = "Header";
        private string _leftLabel = "Left Label";
        private string _rightLabel = "Right Label";

        /// <summary>
        /// Pointer x positions of the thumb's centre at each end: half the thumb width in from
        /// either side of the control.
        /// </summary>
        double _bounds_left;
        double _bounds_right;
        /// <summary>
        /// Thumb travel in pixels; Initialize overwrites it with 216 before every redraw.
        /// </summary>
        double _range;

        private double _percent;
        private int _min;
        private int _value;

        /// <summary>
        /// Clamps to 0 to 1, so a pointer left of the track gives Min and one right of it gives
        /// Max.
        /// </summary>
        private double Percent
        {
            get
            {
                return _percent;
            }
            set
            {
                if (value < 0)
                {
                    _percent = 0;
                }
                else if (value > 1)
                {
                    _percent = 1;
                }
                else
                {
                    _percent = value;
                }

                // The value is Min plus a share of the span (Max - Min), e.g. Min 10, Max 110,
                // fraction 0.25 gives 35.
                _value = Min + (int)(_percent * (Max - Min));
                UpdateSlider();
            }
        }

        /// <summary>
        /// Changing Min or Max neither redraws nor rescales the fraction, so Value moves: fraction
        /// 0.5 reads 50 with 0 to 100 and 100 after Max becomes 200.
        /// </summary>
        public int Max
        {
            get { return _max; }
            set {  _max = value; }
        }

        public int Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public int Value
        {
            // Read back from the fraction rather than the stored field, so it reflects the thumb
            // position. Rounded, since a value set here, such as 29 of 0 to 100, comes back as
            // 28.999... from the fraction.
            get { return Min + (int)System.Math.Round(_percent * (Max - Min)); }
            set
            {
                if (value <= Min)
                {
                    _value = Min;
                }
                else if (value >= Max)
                {
                    _value = Max;
                }
                else
                {
                    _value = value;
                }

                // E.g. 25 of 0 to 100 gives 0.25, drawn as a 54-pixel margin (216 × 0.25).
                _percent = (double)(_value - Min) / (Max - Min);
                UpdateSlider();
            }
        }

        public string Header
        {
            get { return _header; }
            set {  _header = value; _LabelHeading.Content = _header;  }
        }

        public string LeftLabel
        {
            get { return _leftLabel; }
            set { _leftLabel = value; _LabelMin.Content = _leftLabel; }
        }

        public string RightLabel
        {
            get { return _rightLabel; }
            set { _rightLabel = value; _LabelMax.Content = _rightLabel; }
        }

        public RendanoSlider()
		{
			this.InitializeComponent();
            // Recomputed by Initialize, which the size and visibility handlers and every redraw
            // call.
            _bounds_left = _SliderBox.ActualWidth/2;
            _bounds_right = this.Width - _bounds_left;
            _range = _bounds_right - _bounds_left;

            Brush foreColor = new SolidColorBrush(Color.FromRgb(135,135,135));
            _LabelMax.Foreground = foreColor;
            _LabelMin.Foreground = foreColor;
        }

        private void Initialize()
        {
            _bounds_left = _SliderBox.ActualWidth / 2;
            _bounds_right = this.Width - _bounds_left;

            _range = 216;
            _SiderBar.Width = Width;
        }

        private void UpdateSlider()
        {
            Initialize();

            _SliderBox.Margin = new Thickness(_range * _percent, 0, 0, 0);
        }
        
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // E.g. Width 240 and a 24-pixel thumb give bounds 12 and 228, so x 120 gives 108 / 216
            // = 0.5.
            Percent = (e.GetPosition(this).X - _bounds_left) / (_bounds_right - _bounds_left);
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Percent = (e.GetPosition(this).X - _bounds_left) / (_bounds_right - _bounds_left);
            }
        }

        /// <summary>
        /// Applied again on release so the final pointer position is kept.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Percent = (e.GetPosition(this).X - _bounds_left) / (_bounds_right - _bounds_left);
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Initialize();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Initialize();
        }
	}
}
