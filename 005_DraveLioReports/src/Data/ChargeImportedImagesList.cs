using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Extensions;
using DraveLio.Model;
using System;
using System.Collections.Generic;
using System.IO;

namespace DraveLio.Reports.Data
{
    /// <summary>
    /// One report image with its caption lines; two items are equal only when both have the same
    /// non-empty ImagePath.
    /// </summary>
    public class ImageItem
    {

        public string Header { get; set; }
        public string ImagePath { get; set; }
        public string Footer { get; set; }


        public override bool Equals(object obj)
        {
            var b = obj as ImageItem;
            if (b == null)
            {
                return false;
            }

            // Items with a null or empty path never equal anything, not even themselves.
            if (string.IsNullOrEmpty(b.ImagePath) || string.IsNullOrEmpty(this.ImagePath))
            {
                return false;
            }

            // Path comparison is ordinal and case-sensitive, so paths differing only in case count
            // as different.
            return this.ImagePath.Equals(b.ImagePath);

        }




        public override int GetHashCode()
        {
            // A null ImagePath hashes via the default comparer without throwing.
            return -649747823 + EqualityComparer<string>.Default.GetHashCode(ImagePath);
        }





    }
    public class ChargeImportedImagesList
    {

        public List<ImageItem> GetListImportedImages()
        {
            var ListItems = new List<ImageItem>();

            // Unlike the other sources, charge is used below without a null check, so this throws
            // when no charge is selected.
            var charge = (AppDataContext.BrarerixApp as ABrarerixApplication)?.CurrentProject?.SelectedCharge;

           

            // use only the structure of report images!
            charge.UpdateChargeReportImages();

            AddReportImageMetaData(ref ListItems, charge);

          

            return ListItems;
        }


        private static void AddReportImageMetaData(ref List<ImageItem> images, ABrarerixCharge charge)
        {

            // A failure on one image is logged and skipped, so one bad entry does not stop the
            // rest from being listed.
            foreach (var imageItem in charge.ListReportImages)
            {

                try
                {
                    var sourceImagePath = imageItem?.ImagePath;


                    if (string.IsNullOrEmpty(sourceImagePath))
                    {
                        continue;
                    }

           

     

                    // Images whose file no longer exists are left out of the report.
                    if (!File.Exists(sourceImagePath))
                    {
                        continue;
                    }

                    var imageNewItem = new ImageItem()
                    {
                        Header = imageItem.Title,
                        ImagePath = imageItem.ImagePath,
                        Footer = imageItem.Footer
                    };



                    images.Add(imageNewItem);

                }
                catch (Exception e)
                {
                    BrarerixLogger.LogBook.LogEntry("Add_image_Report(1505QA)", e, "");

                }


            }


        }

    }

}
