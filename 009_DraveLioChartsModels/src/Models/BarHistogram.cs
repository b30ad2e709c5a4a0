/*
 * Builds a percentage histogram of float samples for charting. MakeHistogram finds the data range
 * with GetMinimum and GetMaximum, splits it into equal-width bins and counts the samples in each.
 * It then turns the counts into percentages and two-decimal labels. Bins are half-open except the
 * last, which includes its upper edge so that Max is counted.
 */
using System.Collections.Generic;
using System.Linq;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Utilities;
namespace DraveLio.Charts.Models.Models
{
    public class BarHistogram
    {
        public static float GetMaximum(float[] data)
        {
            return data.Max();
        }

        public static float GetMinimum(float[] data)
        {
            return data.Min();
        }

        /// <summary>
        /// Arithmetic mean; for an empty array the float sum 0 divided by a length of 0 gives NaN.
        /// </summary>
        public static float GetMittelWert(float[] data)
        {
            return data.Sum() / data.Length;
        }

        /// <summary>
        /// nBins is read and written back: a non-positive count becomes 1, and null or empty data
        /// returns null with nBins 1 and BinWidth 1.
        /// </summary>
        public static BinData[] MakeHistogram(float[] data, ref int nBins, out float BinWidth)
        {
            if (data == null || data.Length == 0)
            {
                nBins = 1;
                BinWidth = 1;
                return null;
            }

            float Min = GetMinimum(data);
            float Max = GetMaximum(data);
            int nBinsTemp = nBins;
            if (nBins <= 0)
            {
                nBins = 1;
                nBinsTemp = nBins;
            }

            // Width is the range split evenly, but never below 1: data {0,1,2} with 4 bins gives
            // 0.5, which is raised to 1, so the bins run 0-1, 1-2, 2-3 and 3-4 and the last one
            // stays empty.
            BinWidth = (Max - Min) / nBins;
            if (BinWidth < 1)
            {
                BinWidth = 1;
                if (nBins < 1)
                {
                    nBinsTemp = nBins + 1;
                }
            }
            BinData[] hist = new BinData[nBinsTemp];
            for (int i = 0; i < hist.Length; i++)
            {
                BinData binData = new BinData();
                hist[i] = binData;
            }


            float startBin = 0;
            float stopBin = 0;
            for (int i = 0; i < nBins; i++)
            {
                startBin = Min + i * BinWidth;
                stopBin = Min + (i + 1) * BinWidth;
                hist[i].StartBin = startBin;
                // Float rounding can leave Min + nBins * BinWidth just below Max; the last range then ends at Max.
                hist[i].StopBin = (i == nBins - 1) ? System.Math.Max(stopBin, Max) : stopBin;
                hist[i].XMiddle = startBin + (hist[i].StopBin - hist[i].StartBin) / 2f;
            }
            if (nBins < hist.Length)
            {
                hist[nBins].StartBin = Min + nBins * BinWidth;
                hist[nBins].StopBin = Min + (nBins + 1) * BinWidth;
                hist[nBins].XMiddle = hist[nBins].StartBin + (hist[nBins].StopBin - hist[nBins].StartBin) / 2f;
            }

            bool condition = false;
            // Each bin scans all samples and records the matching indexes in IndexBins; data
            // {0,2,5,10} with 2 bins of width 5 puts 0 and 2 in [0,5[ and 5 and 10 in [5,10],
            // since only the last bin's upper test is inclusive.
            for (int k = 0; k < nBinsTemp; k++)
            {
                int count = 0;
                List<int> IndexBi = new List<int>();
                for (int i = 0; i < data.Length; i++)
                {
                    condition = (data[i] >= hist[k].StartBin && data[i] < hist[k].StopBin);
                    if (k == nBinsTemp - 1)
                    {
                        condition = (data[i] >= hist[k].StartBin && data[i] <= hist[k].StopBin);
                    }
                    if (condition == true)
                    {
                        IndexBi.Add(i);
                        count++;
                    }
                }
                hist[k].IndexBins = IndexBi;
                hist[k].YValue = count;
            }
            float SumYValue = 0;
            foreach (BinData item in hist)
            {
                SumYValue = SumYValue + item.YValue;
            }
            // Counts become shares of the total, then each value is cut to two decimals by
            // truncation toward zero, so 1 of 3 samples gives 33.333 and the label 33.33 %.
            for (int i = 0; i < hist.Length; i++)
            {
                hist[i].YValue = (100 * hist[i].YValue) / SumYValue;
                int startBinFormat = (int)(100 * hist[i].StartBin);
                int stopBinFormat = (int)(100 * hist[i].StopBin);
                int xMiddleFormat = (int)(100 * hist[i].XMiddle);
                int yMiddleFormat = (int)(100 * hist[i].YValue);

                hist[i].StartBin = ((float)startBinFormat) / 100;
                hist[i].StopBin = ((float)stopBinFormat) / 100;
                hist[i].XMiddle = ((float)xMiddleFormat) / 100;
                hist[i].YValue = ((float)yMiddleFormat) / 100;
                string Label1 = string.Format("{0:0.00}", hist[i].YValue);
                hist[i].Label = Label1 + " %";
                string startbinLabel = AppMainUtils.getBinValueFormatted(hist[i].StartBin);
                string stopbinLabel = AppMainUtils.getBinValueFormatted(hist[i].StopBin);
                // The closing bracket mirrors the counting rule: ] for the inclusive last bin, [
                // for the half-open ones.
                if (i == hist.Length - 1)
                {
                    hist[i].XMiddleLabel = "["+startbinLabel + " - " + stopbinLabel + "]";
                }
                else
                {
                    hist[i].XMiddleLabel = "[" + startbinLabel + " - " + stopbinLabel + "[";
                }
            }

            return hist;
        }
    }
}
