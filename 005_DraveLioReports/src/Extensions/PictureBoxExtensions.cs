/*
 * Applies a fixed logo layout to a Telerik report PictureBox: a 2.9 by 2.8 cm box that scales the
 * image proportionally, with the bitmap taken from ReportSettings.
 */
using DraveLio.Interfaces.V1;
using System;
using System.Windows;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace DraveLio.Reports.Extensions
{
    public static class PictureBoxExtensions
    {
        public static void SetPictureBoxImage(this PictureBox pictureBoxLogo)
        {
            try
            {
                pictureBoxLogo.Size = new SizeU(Unit.Cm(2.9), Unit.Cm(2.8));
                pictureBoxLogo.Sizing = ImageSizeMode.ScaleProportional;
                pictureBoxLogo.Value = ReportSettings.GetReportBitMapImage();
            }
            catch (Exception ex)
            {
                // A failure is logged, not rethrown, so report building goes on; any size or
                // sizing mode set before the failure stays applied.
                BrarerixLogger.LogBook.LogEntry("SetPictureBoxImage(1505QA)", ex);
            }
          
        }
    }
}
