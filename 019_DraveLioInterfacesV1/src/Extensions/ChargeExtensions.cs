/*
 * Runs RefreshImagesMetaData on the charge from the thread AppDataContext treats as the foreground
 * one.
 */
using DraveLio.Interfaces.V1.Model;

using System;

namespace DraveLio.Interfaces.V1.Extensions
{
    public static class ChargeExtensions
    {
        public static void UpdateChargeReportImages(this IBrarerixCharge charge)
        {
            if (AppDataContext.IsCallingThreadInBackGround())
            {
                // The refresh is handed to AppDataContext.BeginInvoke, and the method returns
                // right after.
                AppDataContext.BeginInvoke(new Action(() => { charge.RefreshImagesMetaData(); }));
                return;
            }

            charge.RefreshImagesMetaData();
        }
    }
}
