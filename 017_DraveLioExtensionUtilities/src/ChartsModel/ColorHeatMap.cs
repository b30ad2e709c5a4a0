/*
 * Maps numeric measurements to heat-map colors. Each value becomes a 0–1 ratio between two bounds,
 * and the color is interpolated between the neighbouring stops of a linear gradient brush. The
 * public GetColorForValue overloads call the private GenerateNewColor/GetColor pairs, log any
 * exception and fall back to a dark red. One pair takes its bounds from the application's selected
 * charge, or 0 to 100 when none is selected; the other takes them from the caller. GetColor may
 * force Alpha to 255 and GenerateNewColor restores it afterwards, so Alpha is instance state that
 * changes during each call.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Linq;
using DraveLio.Interfaces.V1;
using DraveLio.UIs.Interfaces;
using DraveLio.Model;
using DraveLio.Model.App;


namespace DraveLio.Extension.Utilities.ChartsModel
{
    public class ColorHeatMap
    {
        #region Members

        /// <summary>
        /// Alpha applied to generated colors: 255 (opaque) unless the byte constructor sets it.
        /// </summary>
        private byte m_alpha = 255;
        /// <summary>
        /// Filled once by initColorsBlocks with colors carrying the Alpha in effect at
        /// construction.
        /// </summary>
        public List<System.Drawing.Color> ColorsOfMap = new List<System.Drawing.Color>();

        #endregion

        public ColorHeatMap()
        {
            initColorsBlocks();
        }

        public ColorHeatMap(byte alpha)
        {
            // Alpha must be set before initColorsBlocks, or ColorsOfMap would be built with the
            // default 255.
            Alpha = alpha;
            initColorsBlocks();
        }

        /// <summary>
        /// The private setter means only the constructor and GetColor change it, and
        /// GenerateNewColor puts GetColor's change back.
        /// </summary>
        public byte Alpha
        {
            get { return m_alpha; }
            private set { m_alpha = value; }
        }
        
        /// <summary>
        /// Builds a new list of 25 predefined brushes on every call, so a caller can add or remove
        /// entries without touching another caller's list.
        /// </summary>
        public static List<Brush> GetListeOfCustomColors()
        {            
            List<Brush> brushes = new List<Brush>()
            {
            Brushes.Blue,
            Brushes.Green,
            Brushes.Black,
            Brushes.Red,
            Brushes.Magenta,
            Brushes.BlueViolet,
            Brushes.Brown,
            Brushes.Aqua,
            Brushes.Gold,
            Brushes.Cyan,
            Brushes.DarkGoldenrod,
            Brushes.Yellow,
            Brushes.DarkGreen,
            Brushes.DarkSalmon,
            Brushes.Violet,
            Brushes.DodgerBlue,
            Brushes.Indigo,
            Brushes.Maroon,
            Brushes.MediumSeaGreen,
            Brushes.MediumVioletRed,
            Brushes.Navy,
            Brushes.Purple,
            Brushes.Crimson,
            Brushes.DarkCyan,
            Brushes.DarkBlue
            };

            return brushes;
        }

        public System.Drawing.Color GetColorForValue(double val)
        {
            // Returned when the conversion throws, for example when the gradient has no stop on
            // one side of the ratio; the exception is logged first.
            System.Drawing.Color resultcolor = System.Drawing.Color.FromArgb(Alpha, 200, 00, 00);
            try
            {
                resultcolor = GenerateNewColor(val);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("get_color(2020-01-009(CAC40)", ex, "");
            }
            return resultcolor;
        }

        public System.Drawing.Color GetColorForValue(double value, double minimumn, double maximum)
        {
            // Same fallback and logging as the single-argument overload.
            System.Drawing.Color resultcolor = System.Drawing.Color.FromArgb(Alpha, 200, 00, 00);
            try
            {
                resultcolor = GenerateNewColor(value, minimumn, maximum);
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("get_color(01-009(CAC40)", ex, "");
            }
            return resultcolor;
        }


        /// <summary>
        /// NaN gives opaque white. Otherwise only R, G and B come from GetColor, whose interpolated
        /// alpha is dropped in favour of Alpha, which GetColor may have just raised to 255.
        /// </summary>
        System.Drawing.Color GenerateNewColor(double value)
        {
            if (double.IsNaN(value))
            {
                return System.Drawing.Color.FromArgb(255, 255, 255, 255);
            }

            byte previousAlpha = Alpha;
            try
            {
                var colormediea = GetColor(value);
                return System.Drawing.Color.FromArgb(Alpha, colormediea.R, colormediea.G, colormediea.B);
            }
            finally
            {
                Alpha = previousAlpha;
            }
        }

        /// <summary>
        /// Same as the single-argument version, but with bounds from the caller.
        /// </summary>
        System.Drawing.Color GenerateNewColor(double value, double minimum, double maximum)
        {
            if (double.IsNaN(value))
            {
                return System.Drawing.Color.FromArgb(255, 255, 255, 255);
            }

            byte previousAlpha = Alpha;
            try
            {
                var colormediea = GetColor(value, minimum, maximum);
                return System.Drawing.Color.FromArgb(Alpha, colormediea.R, colormediea.G, colormediea.B);
            }
            finally
            {
                Alpha = previousAlpha;
            }
        }

        private Color GetColor(double measuredValue)
        {
            // Without an application, project or selected charge, the bounds stay at 0 and 100.
            var application = AppDataContext.BrarerixApp as BrarerixCH17Application;
            double indexMaximum = 100;
            double indexMinimum = 0;

            if (application?.CurrentProject?.SelectedCharge != null)
            {
                indexMaximum = application.CurrentProject.SelectedCharge.EndColorValueRasterMessung;
                indexMinimum = application.CurrentProject.SelectedCharge.StartColorValueRasterMessung;
            }

            // Example: bounds 0 and 100 with value 25 give ratio 0.25. With equal bounds every
            // value takes one of the two branches below, so the divide-by-zero result is never
            // used.
            double ratlenght = (indexMaximum - indexMinimum);
            double ratvalue = (measuredValue - indexMinimum);
            double ratio = (double)(ratvalue / ratlenght);

            // Values at or below the lower bound reset Alpha to 255 for this call; the caller
            // restores the previous Alpha afterwards.
            if (measuredValue <= indexMinimum)
            {
                Alpha = 255;
                ratio = 0;
            }
            else if (measuredValue >= indexMaximum)
            {
                ratio = 1;
            }

            // Keeps ratio within 0 to 1 before the stop lookup.
            if (ratio <= 0)
            {
                Alpha = 255;
                ratio = 0;
            }
            else if (ratio > 1)
            {
                ratio = 1;
            }
            // The heat-map palette is whatever stops this brush holds.
            LinearGradientBrush gradientBrush = DialogViewsState.GetLinearBrushesByIndex(-1);

            // gradient1 is the nearest stop at or below ratio and gradient2 the nearest at or
            // above. Last and First throw when no stop lies on that side, and GetColorForValue
            // catches this.
            var gradient1 = gradientBrush.GradientStops.Where(n => n.Offset <= ratio).OrderBy(n => n.Offset).Last();
            var gradient2 = gradientBrush.GradientStops.Where(n => n.Offset >= ratio).OrderBy(n => n.Offset).First();

            float fulllenth = 0f;
            // When ratio sits exactly on a stop, both picks are that stop and fulllenth stays 0,
            // which avoids a zero divisor. Example: stops at 0.0 and 0.5 with ratio 0.25 give 0.5,
            // halfway between their colors.
            if (gradient1.Offset != gradient2.Offset)
            {
                fulllenth = (float)((ratio - gradient1.Offset) / (gradient2.Offset - gradient1.Offset));
            }

            Color newcolorformedients = new Color();
            // Interpolates in the space the brush itself renders with: linear ScRGB floats,
            // otherwise sRGB bytes.
            if (gradientBrush.ColorInterpolationMode == ColorInterpolationMode.ScRgbLinearInterpolation)
            {

                float alpha1 = (float)((gradient2.Color.ScA - gradient1.Color.ScA) * fulllenth + gradient1.Color.ScA);
                float red1 = (float)((gradient2.Color.ScR - gradient1.Color.ScR) * fulllenth + gradient1.Color.ScR);
                float green1 = (float)((gradient2.Color.ScG - gradient1.Color.ScG) * fulllenth + gradient1.Color.ScG);
                float blue1 = (float)((gradient2.Color.ScB - gradient1.Color.ScB) * fulllenth + gradient1.Color.ScB);
                newcolorformedients = Color.FromScRgb(alpha1, red1, green1, blue1);


            }
            else
            {
                // The byte cast truncates: red going from 0 to 255 at fulllenth 0.5 gives 127.5,
                // stored as 127.
                byte alpha1 = (byte)((gradient2.Color.A - gradient1.Color.A) * fulllenth + gradient1.Color.A);
                byte red = (byte)((gradient2.Color.R - gradient1.Color.R) * fulllenth + gradient1.Color.R);
                byte green = (byte)((gradient2.Color.G - gradient1.Color.G) * fulllenth + gradient1.Color.G);
                byte blue = (byte)((gradient2.Color.B - gradient1.Color.B) * fulllenth + gradient1.Color.B);
                newcolorformedients = Color.FromArgb(alpha1, red, green, blue);
            }
            return newcolorformedients;

        }

        /// <summary>
        /// Same mapping as the other GetColor, but it returns a fixed fallback when either side has
        /// no stop, instead of throwing.
        /// </summary>
        private Color GetColor(double measuredValue, double minimum, double maximum)
        {
            // Example: minimum 10, maximum 30 and value 15 give ratio 0.25.
            double divider = maximum - minimum;

            double posibility = measuredValue - minimum;
            double ratio = (double)(posibility / divider);
            if (measuredValue <= minimum)
            {
                Alpha = 255;
                ratio = 0;
            }
            else if (measuredValue >= maximum)
            {
                ratio = 1;
            }

            if (ratio <= 0)
            {
                Alpha = 255;
                ratio = 0;
            }
            else if (ratio > 1)
            {
                ratio = 1;
            }
            LinearGradientBrush gradientBrush = DialogViewsState.GetLinearBrushesByIndex(-1);

            var brusheGradient = gradientBrush.GradientStops.Where(n => n.Offset <= ratio);
            var brusheGradient1 = gradientBrush.GradientStops.Where(n => n.Offset >= ratio);

            // Counting both sides first lets the Last and First calls below run only when each has
            // at least one stop.
            if (brusheGradient.Count() == 0 || brusheGradient1.Count() == 0)
                return Color.FromScRgb(255, 255, 255, 255);

            var gradient1 = brusheGradient.OrderBy(n => n.Offset).Last();
            var gradient2 = brusheGradient1.OrderBy(n => n.Offset).First();

            float fulllenth = 0f;
            if (gradient1.Offset != gradient2.Offset)
            {
                fulllenth = (float)((ratio - gradient1.Offset) / (gradient2.Offset - gradient1.Offset));
            }

            Color newcolor = new Color();
            if (gradientBrush.ColorInterpolationMode == ColorInterpolationMode.ScRgbLinearInterpolation)
            {

                float alpha1 = (float)((gradient2.Color.ScA - gradient1.Color.ScA) * fulllenth + gradient1.Color.ScA);
                float red1 = (float)((gradient2.Color.ScR - gradient1.Color.ScR) * fulllenth + gradient1.Color.ScR);
                float green1 = (float)((gradient2.Color.ScG - gradient1.Color.ScG) * fulllenth + gradient1.Color.ScG);
                float blue1 = (float)((gradient2.Color.ScB - gradient1.Color.ScB) * fulllenth + gradient1.Color.ScB);
                newcolor = Color.FromScRgb(alpha1, red1, green1, blue1);


            }
            else
            {
                byte alpha1 = (byte)((gradient2.Color.A - gradient1.Color.A) * fulllenth + gradient1.Color.A);
                byte red = (byte)((gradient2.Color.R - gradient1.Color.R) * fulllenth + gradient1.Color.R);
                byte green = (byte)((gradient2.Color.G - gradient1.Color.G) * fulllenth + gradient1.Color.G);
                byte blue = (byte)((gradient2.Color.B - gradient1.Color.B) * fulllenth + gradient1.Color.B);
                newcolor = Color.FromArgb(alpha1, red, green, blue);
            }
            return newcolor;

        }
        /// <summary>
        /// Appends five fixed colors, all built with the current Alpha. Only the constructors call
        /// it, so the list holds five entries after construction.
        /// </summary>
        void initColorsBlocks()
        {
            ColorsOfMap.AddRange(new System.Drawing.Color[]
            {
                System.Drawing.Color.FromArgb(Alpha, 224, 0xE0, 0xE0),
                System.Drawing.Color.FromArgb(Alpha, 0xB3, 0xB3, 0xFF),
                System.Drawing.Color.FromArgb(Alpha, 00, 0xFF, 00),
                System.Drawing.Color.FromArgb(Alpha, 0xFF, 0xFF, 00),
                System.Drawing.Color.FromArgb(Alpha, 0xFF, 00, 00)
            });
        }
    }
}
