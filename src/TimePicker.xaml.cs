/*
 * Holds a 12-hour clock time as an hour from 1 to 12, a minute from 0 to 59 and an "AM" or "PM"
 * string, and shows it in the text box tb_time as text such as "9:05 PM". The up and down button
 * handlers step one part, wrapping at the ends of its range, then call refreshBox to rewrite the
 * box. tb_time_TextChanged parses the box text back into the three fields, clamping each part,
 * rewrites the box in the standard form and raises TimeChanged. The Hour, Min and isAm properties
 * clamp what they are given and also call refreshBox.
 */
namespace ElraVel
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    /// <summary>
    /// Interaction logic for TimePicker.xaml
    /// </summary>
    public partial class TimePicker : UserControl
    {
        private int _hour = 12;     // Default value for displayed hour in the box
        private string _amPm = "AM";// Default value for AM or PM
        private int _min;           //  used for Min property

        /// <summary>
        /// Scratch values for tb_time_TextChanged; they keep their value between calls, so a part
        /// that cannot be read from the text reuses the last value read.
        /// </summary>
        private int tempHour;
        private int tempMin;
        private bool tempIsAm;
	
        public TimePicker()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wraps 12 to 1 without touching AM/PM, so stepping up from 12 PM shows 1 PM.
        /// </summary>
        private void btn_hourUp_Click(object sender, RoutedEventArgs e)
        {
            if (_hour < 12)
            {
                _hour++;
            }
            else
            {
                _hour = 1;
            }
            refreshBox();
        }

        /// <summary>
        /// Wraps 59 to 0 without carrying into the hour.
        /// </summary>
        private void btn_minUp_Click(object sender, RoutedEventArgs e)
        {
            if (_min < 59)
            {
                _min++;
            }
            else
            {
                _min = 0;
            }
            refreshBox();
        }

        private void btn_ampmUp_Click(object sender, RoutedEventArgs e)
        {
            if (_amPm == "AM")
            {
                _amPm = "PM";
            }
            else
            {
                _amPm = "AM";
            }
            refreshBox();
        }

        private void btn_hourDown_Click(object sender, RoutedEventArgs e)
        {
            if (_hour > 1)
            {
                _hour--;
            }
            else
            {
                _hour = 12;
            }
            refreshBox();
        }

        private void btn_minDown_Click(object sender, RoutedEventArgs e)
        {
            if (_min > 0)
            {
                _min--;
            }
            else
            {
                _min = 59;
            }
            refreshBox();
        }

        /// <summary>
        /// Same toggle as the up button, since there are only two states.
        /// </summary>
        private void btn_ampmDown_Click(object sender, RoutedEventArgs e)
        {
            if (_amPm == "AM")
            {
                _amPm = "PM";
            }
            else
            {
                _amPm = "AM";
            }
            refreshBox();
        }

        private void tb_time_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The hour is the text before the colon, read as one digit if the colon is at
                // index 1 ("9:05 PM") or two digits if it is at index 2 ("10:30 AM"). Non-digit
                // text makes int.Parse throw, and the catch leaves _hour as it was.
                if (tb_time.Text.IndexOf(":", 0, tb_time.Text.Length) == 1)
                {
                    tempHour = int.Parse(tb_time.Text.Substring(0, 1));
                }
                else if (tb_time.Text.IndexOf(":", 0, tb_time.Text.Length) == 2)
                {
                    tempHour = int.Parse(tb_time.Text.Substring(0, 2));
                }

                if (tempHour < 1)
                {
                    _hour = 1;
                }
                else if (tempHour > 12)
                {
                    _hour = 12;
                }
                else
                {
                    _hour = tempHour;
                }
            }
            catch (Exception) { }

            try
            {
                // The minute start depends on where the colon is. For "9:05 PM", Substring(2, 4
                // - 2) gives "05". For "10:30 AM" or "09:30 AM", Substring(3, 5 - 3) gives "30".
                // A space is needed after the minutes, or the parse throws.
                if (tb_time.Text.IndexOf(":", 0, tb_time.Text.Length) == 1)
                {
                    tempMin = int.Parse(tb_time.Text.Substring(2, tb_time.Text.IndexOf(" ", 0, tb_time.Text.Length) - 2));
                }
                else
                {
                    tempMin = int.Parse(tb_time.Text.Substring(3, tb_time.Text.IndexOf(" ", 0, tb_time.Text.Length) - 3));
                }
                // int.Parse accepts a sign, so "9:-5 PM" reads -5 and is clamped to 0.
                if (tempMin < 0)
                {
                    _min = 0;
                }
                else if (tempMin > 59)
                {
                    _min = 59;
                }
                else
                {
                    _min = tempMin;
                }
            }
            catch (Exception) { }

            // Accepts a full "AM"/"PM" or a lone "A"/"P" as the last character; the match is
            // case-sensitive. If neither matches, tempIsAm keeps its last value, and text shorter
            // than two characters throws and leaves _amPm unchanged.
            try
            {
                if (tb_time.Text.Substring(tb_time.Text.Length - 2, 2) == "AM" || tb_time.Text.Substring(tb_time.Text.Length - 1, 1) == "A")
                {
                    tempIsAm = true;
                }
                else if (tb_time.Text.Substring(tb_time.Text.Length - 2, 2) == "PM" || tb_time.Text.Substring(tb_time.Text.Length - 1, 1) == "P")
                {
                    tempIsAm = false;
                }

                if (tempIsAm)
                {
                    _amPm = "AM";
                }
                else
                {
                    _amPm = "PM";
                }
            }
            catch (Exception) { }

            // Puts the clamped values back in standard form; for example "13:7 P" reads hour 13
            // clamped to 12, minute 7 and PM, and is shown as "12:07 PM".
            refreshBox();
            this.RaiseEvent(new RoutedEventArgs(TimeChangedEvent));
        }

        /// <summary>
        /// Show current time in the text box
        /// </summary>
        private void refreshBox()
        {
            // Pads single-digit minutes with a zero so 9 and 5 show as "9:05" rather than "9:5".
            if (_min < 10)
            {
                tb_time.Text = string.Format("{0}:0{1} {2}", _hour, _min, _amPm);
            }
            else
            {
                tb_time.Text = string.Format("{0}:{1} {2}", _hour, _min, _amPm);
            }
        }

        /// <summary>
        /// Public accessor and mutator property of hour
        /// </summary>
        public int Hour
        {
            get { return _hour; }
            // Clamps rather than wraps, so 0 becomes 1 and 13 becomes 12; a 24-hour value is not
            // converted to PM.
            set
            {
                if (value < 1)
                {
                    _hour = 1;
                }
                else if (value > 12)
                {
                    _hour = 12;
                }
                else
                {
                    _hour = value;
                }

                refreshBox();
            }
        }

        /// <summary>
        /// Public accessor and mutator property of _min
        /// </summary>
        public int Min
        {
            get { return _min; }
            set
            {
                if (value < 0)
                {
                    _min = 0;
                }
                else if (value > 59)
                {
                    _min = 59;
                }
                else
                {
                    _min = value;
                }
                refreshBox();
            }
        }
        /// <summary>
        /// True only when the stored string is exactly "AM".
        /// </summary>
        public bool isAm
        {
            get
            {
                if (_amPm == "AM")
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                    _amPm = "AM";
                else
                    _amPm = "PM";
                refreshBox();
            }
        }

        /// <summary>
        /// Bubbles, so a parent element can handle TimeChanged from any TimePicker inside it.
        /// </summary>
        public static RoutedEvent TimeChangedEvent = EventManager.RegisterRoutedEvent("TimeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TimePicker));
        public event RoutedEventHandler TimeChanged
        {
            add { AddHandler(TimeChangedEvent, value); }
            remove { RemoveHandler(TimeChangedEvent, value); }
        }
    }
}
