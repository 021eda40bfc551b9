namespace ElraVel.Example
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// One window with a NumericUpDown and a TimePicker; the title shows their current values.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var number = new NumericUpDown();
            var time = new TimePicker();
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(number);
            panel.Children.Add(time);
            var window = new Window { Title = "ElraVel", Content = panel, Width = 240, SizeToContent = SizeToContent.Height };

            // Set maxValue before Value, so Value is clamped into the new range.
            number.maxValue = 10;
            number.Value = 5;
            time.Hour = 9;
            time.Min = 5;
            time.isAm = false;

            number.ValueChanged += (sender, e) => window.Title = "Value: " + number.Value;
            time.TimeChanged += (sender, e) => window.Title = string.Format("Time: {0}:{1:00} {2}", time.Hour, time.Min, time.isAm ? "AM" : "PM");

            new Application().Run(window);
        }
    }
}
