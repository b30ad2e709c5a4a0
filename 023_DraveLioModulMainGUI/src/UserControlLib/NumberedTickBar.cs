/*
 * Tick bar that draws a text label at each tick, taking labels in order from a fixed list of five
 * and using an empty label for any later tick. Labels are spread proportionally across the width
 * left after ReservedSpace, centred on their ticks, and drawn before the base tick marks.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class NumberedTickBar : TickBar
    {
        public NumberedTickBar() : base()
        {
        }

        protected override void OnRender(DrawingContext dc)
        {
            string[] numbers = "0,25,50,75,100".Split(',');

            FormattedText FT_Number;
            System.Drawing.Size renderSize = new System.Drawing.Size((int)ActualWidth, (int)ActualHeight);
            double range = this.Maximum - this.Minimum;
            double margin_side = ReservedSpace * 0.5;
            renderSize.Width -= (int)ReservedSpace;   // prevents the numbers from printing out to the side
            // Example: with ActualWidth 210, ReservedSpace 10, Minimum 0 and Maximum 100, there
            // are 200 / 100 = 2 pixels per unit and a 5-pixel side margin, so the label at i = 50
            // is centred on x = 105.
            double Pixels_Per_Unit = renderSize.Width
                                    / (Maximum - Minimum);

            int j = 0;
            // i counts from zero as an offset from Minimum and includes range itself, so range 100
            // with TickFrequency 25 yields five labels.
            for (double i = 0; i <= range; i += TickFrequency)
            {
                string n;
                try
                {
                    n = numbers[j];
                }
                catch (IndexOutOfRangeException)
                {
                    n = "";
                }
                FT_Number = new FormattedText(n,
                                              CultureInfo.GetCultureInfo("en-us"),
                                              FlowDirection.LeftToRight,
                                              new Typeface("Verdana"),
                                              12, Brushes.Black);
                dc.DrawText(FT_Number, new System.Windows.Point(Pixels_Per_Unit * i + margin_side - FT_Number.Width / 2, 10));
                j++;
            }

            base.OnRender(dc);

        }
    }
}
