/*
 * Builds small badge elements, each a colour ring around a filled inner shape with centred white
 * text, and shows balloon tooltips. The static m_balloon field is shared by
 * ShowBalloonToolTipMessage, CloseBaloonToolTip and balloon_Closed. Showing a new balloon first
 * closes any visible one, and the Closed handler detaches itself and clears the field.
 */
using DraveLio.UIs.Interfaces.NotificationUI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DraveLio.Extension.Utilities
{
    public class UtilitiesHelper
    {
        /// <summary>
        /// The balloon currently tracked; null before the first show and after its Closed handler
        /// has run.
        /// </summary>
        private static Balloon m_balloon;

        /// <summary>
        /// Exceptions from closing are swallowed, so callers can call this whether or not a balloon
        /// is open.
        /// </summary>
        public static void CloseBaloonToolTip()
        {
            try 
            {
                if (m_balloon != null)
                {
                    m_balloon.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The outer 30x30 border has a white fill, a 2.5 coloured ring and 3 padding, and it holds
        /// a 22x22 inner border filled with the colour. Both corner radii are more than half the
        /// side (27 &gt; 15, 20 &gt; 11), so WPF draws both as circles.
        /// </summary>
        public static Border GetBorderType(Brush projectColor, string TextIcon)
        {
            Border brd = new Border()
            {
                Background = Brushes.White,
                BorderBrush = projectColor,
                BorderThickness = new Thickness(2.5),
                Height = 30,
                Width = 30,
                CornerRadius = new CornerRadius(27),
                Padding = new Thickness(3)
            };

            Border ellipseBrd = new Border()
            {
                Background = projectColor,
                BorderBrush = Brushes.White,
                BorderThickness = new Thickness(1),
                Height = 22,
                Width = 22,
                CornerRadius = new CornerRadius(20),
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };

            brd.Child = ellipseBrd;

            var checkTextBlock = new TextBlock()
            {
                Text = TextIcon,
                FontSize = 10,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White
            };

            

            ellipseBrd.Child = checkTextBlock;
            
            return brd;
        }

        /// <summary>
        /// Square variant: 25x25 outer and 18x18 inner with corner radius 1, so the corners are
        /// only slightly rounded. No font size is set, so the text uses the inherited default.
        /// </summary>
        public static Border GetBorderTypeQuadrat(Brush projectColor, string TextIcon)
        {
            Border brd = new Border()
            {
                Background = Brushes.White,
                BorderBrush = projectColor,
                BorderThickness = new Thickness(2.5),
                Height = 25,
                Width = 25,
                CornerRadius = new CornerRadius(1),
                Padding = new Thickness(3)
            };

            Border ellipseBrd = new Border()
            {
                Background = projectColor,
                BorderBrush = Brushes.White,
                BorderThickness = new Thickness(1),
                Height = 18,
                Width = 18,
                CornerRadius = new CornerRadius(1),
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };

            brd.Child = ellipseBrd;

            var checkTextBlock = new TextBlock()
            {
                Text = TextIcon,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White
            };
            ellipseBrd.Child = checkTextBlock;

            return brd;
        }

        /// <summary>
        /// Uses the same circle layout as GetBorderType, but the white colours are applied after
        /// construction. The text uses a font family loaded from the application's resources.
        /// </summary>
        public static Border GetChargeBorderType(Brush projectColor, string TextIcon, bool isSelected)
        {
            Border brd = new Border()
            {
                BorderBrush = projectColor,
                BorderThickness = new Thickness(2.5),
                Height = 30,
                Width = 30,
                CornerRadius = new CornerRadius(27),
                Padding = new Thickness(3)
            };

            Border ellipseBrd = new Border()
            {
                Background = projectColor,
                BorderThickness = new Thickness(1),
                Height = 22,
                Width = 22,
                CornerRadius = new CornerRadius(20),
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center
            };

            brd.Child = ellipseBrd;

            var checkTextBlock = new TextBlock()
            {
                FontSize = 10,
                Text = TextIcon,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                FontWeight = FontWeights.Bold,
                FontFamily = new FontFamily("pack://application:,,,/_Resources/#SegoeDynamic")
            };

            brd.Background = Brushes.White;
            checkTextBlock.Foreground = Brushes.White;
            ellipseBrd.BorderBrush = Brushes.White;

            // A selected badge turns both the ring and the inner fill green, so projectColor no
            // longer shows; the white text and inner edge stay.
            if (isSelected)
            {
                brd.BorderBrush = Brushes.Green;
                ellipseBrd.Background = Brushes.Green;
            }

            ellipseBrd.Child = checkTextBlock;

            return brd;
        }

        public static void ShowBalloonToolTipMessage(Control usercontrol, string title, string message,
            DraveLio.Interfaces.V1.Enums.EErrorSeverity errorType)
        {
            // Error and EssentialError both map to a warning balloon; every other severity value
            // shows as info.
            var typeOfMessage = BalloonType.Info;

            // 0-Messages, 1-Warning, 2-Error ,3-Critical Error
            if(errorType == Interfaces.V1.Enums.EErrorSeverity.Error)
            {
                typeOfMessage = BalloonType.Warning; 
            }
            else if (errorType == Interfaces.V1.Enums.EErrorSeverity.EssentialError)
            {
                typeOfMessage = BalloonType.Warning;
            }

            // Only a visible balloon is closed here; the field is then replaced by the new balloon
            // in either case.
            if (m_balloon != null && m_balloon.IsVisible)
            {
                m_balloon.Close();
            }
           
            m_balloon = new Balloon(usercontrol, title, message, typeOfMessage, true, true);
            // Each new instance gets its own subscription, so balloon_Closed can clear the field
            // when that balloon closes.
            m_balloon.Closed += new EventHandler(balloon_Closed);

            try
            {
                // Exceptions from showing are swallowed; the balloon stays in m_balloon with its
                // handler attached.
                m_balloon.Show();
            }
            catch (Exception)
            {
            }
            
        }

        /// <summary>
        /// Acts on the static field rather than on sender.
        /// </summary>
        private static void balloon_Closed(object sender, EventArgs e)
        {
            if (m_balloon != null)
            {
                // Removing a newly created delegate works because delegates for the same static
                // method compare equal.
                m_balloon.Closed -= new EventHandler(balloon_Closed);
            }
            
            m_balloon.Close();
            // Clearing the field tells CloseBaloonToolTip and the next ShowBalloonToolTipMessage
            // that no balloon is being tracked.
            m_balloon = null;
        }
    }
}
