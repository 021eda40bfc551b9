namespace ElraVel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        /// <summary>
        /// Always kept between _minValue and _maxValue by the buttons, the text handler and the
        /// Value setter.
        /// </summary>
        private int _numValue;          // Default value for displayed number in the box
        private int _maxValue = 100;    // Default max value property 
        /// <summary>
        /// Holds the parsed text before clamping, so typed values outside the range never reach
        /// _numValue directly.
        /// </summary>
        private int _temp;
        private int _minValue;          // Default min value property
        public NumericUpDown()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event handler to increment number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_up_Click(object sender, RoutedEventArgs e)
        {
            // The up button stops at the maximum and does not wrap around.
            if (_numValue < _maxValue)
            {
                _numValue++;
                refreshBox();
            }
        }

        /// <summary>
        /// event handler to decrement number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_down_Click(object sender, RoutedEventArgs e)
        {
            // The down button stops at the minimum and does not wrap around.
            if (_numValue > _minValue)
            {
                _numValue--;
                refreshBox();
            }
        }

        /// <summary>
        /// Make sure text has only valid integers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_num_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text that int.Parse rejects (empty, letters, a lone minus sign, a number too big for
            // an int) falls to the catch block, which puts the last good number back in the box.
            try
            {
                // The number is clamped rather than rejected, so typing 250 with a maximum of 100
                // shows 100.
                _temp = int.Parse(tb_num.Text);
                if (_temp > _maxValue)
                {
                    _numValue = _maxValue;
                }
                else if (_temp < _minValue)
                {
                    _numValue = _minValue;
                }
                else
                {
                    _numValue = _temp;
                }
                // Rewriting the text can raise TextChanged again. The second pass parses an
                // in-range number and writes the same text, so it settles there.
                refreshBox();
            }
            catch (Exception)
            {
                refreshBox();
            }
            // This is raised on every text change, including a rejected or clamped entry, so
            // handlers should read Value and not assume it changed.
            this.RaiseEvent(new RoutedEventArgs(ValueChangedEvent)); // Raise an event to make sure we update the time
        }

        /// <summary>
        /// Show current number in the text box
        /// </summary>
        private void refreshBox()
        {
            tb_num.Text = _numValue.ToString();
        }

        /// <summary>
        /// public accessor/mutator property of value
        /// </summary>
        public int Value
        {
            get { return _numValue; }
            // This setter does not raise ValueChanged itself. The event comes from the TextChanged
            // handler when refreshBox alters the box text.
            set
            {
                if (value < _minValue)
                {
                    _numValue = _minValue;
                }
                else if (value > _maxValue)
                {
                    _numValue = _maxValue;
                }
                else
                {
                    _numValue = value;
                }
                refreshBox();
            }
        }

        /// <summary>
        /// public accessor/mutator property of min value
        /// </summary>
        public int minValue
        {
            get { return _minValue; }
            set
            {
                // The minimum can never pass the current maximum; a larger request stores the
                // maximum instead. The current value is not re-clamped here.
                if (value < _maxValue)
                {
                    _minValue = value;
                }
                else
                {
                    _minValue = _maxValue;
                }
            }
        }

        /// <summary>
        /// public accessor/mutator property of max value
        /// </summary>
        public int maxValue
        {
            get { return _maxValue; }
            set
            {
                // The maximum can never drop below the current minimum. Setting it first keeps a
                // new minimum from being capped at the old maximum.
                if (value > _minValue)
                {
                    _maxValue = value;
                }
                else
                {
                    _maxValue = _minValue;
                }
            }
        }

        public static RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("NumberValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NumericUpDown));
        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }
    }
}
