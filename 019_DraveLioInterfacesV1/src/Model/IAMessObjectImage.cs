using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// Image attached to a measurement object and linked to a charge through its GUID.
    /// </summary>
    public interface IAMessObjectImage
    {
        /// <summary>
        /// Object image should be uniquely identified from project measurements charges
        /// that is why we should link this imageObject to existing charge measurement
        /// </summary>
        string ChargeGUID
        {
            get; set;
        }

        /// <summary>
        /// Column and row counts size the raster grid that the column and row metadata describe.
        /// </summary>
        int ColumnCount
        {
            get; set;
        }

        List<string> ColumnsMetaData
        {
            get; set;
        }

        /// <summary>
        /// This properpy is used to update description from metadata panel
        /// </summary>
        string Description
        {
            get; set;
        }

        /// <summary>
        /// Holds data members not known to this contract so that round-trip serialization keeps
        /// them.
        /// </summary>
        ExtensionDataObject ExtensionData
        {
            get; set;
        }

        /// <summary>
        /// File name relative to the image directory; ImagePath holds the absolute form.
        /// </summary>
        string ImageFileNameRelativ
        {
            get; set;
        }

        /// <summary>
        /// This is image absolute path
        /// </summary>
        string ImagePath
        {
            get; set;
        }

        /// <summary>
        /// Current imge was already exixtig => in this case we should delete it
        /// when operation has been done successsfuly
        /// </summary>
        bool MarkImageAsToBeDelete
        {
            // Read-only here; only the implementation decides when an image is marked for
            // deletion.
            get;
        }

        int RowCount
        {
            get; set;
        }

        List<string> RowsMetaData
        {
            get; set;
        }

        /// <summary>
        /// Used together with MarkImageAsToBeDelete to remove an image that already existed once
        /// the operation has succeeded.
        /// </summary>
        void DeleteImage();

        /// <summary>
        /// Determine whether
        ///  imageObject exists or not
        /// </summary>
        /// <param name="imageObject">Other object</param>
        /// <returns> twoic image if they are  too</returns>
        bool Equals(object imageObject);

        /// <summary>
        /// This function was generaried by ReSharper
        /// For more details => https://www.jetbrains.com/help/resharper/GetHashCode.html
        /// </summary>
        /// <returns>hash code as integer</returns>
        int GetHashCode();

        /// <summary>
        /// Fills the row and column descriptions to match RowCount and ColumnCount.
        /// </summary>
        void InitializeRowColumnsDescription();

        /// <summary>
        /// Check whether curent uploaded image name exist already
        /// </summary>
        /// <returns></returns>
        bool IsImageExists();

        /// <summary>
        /// Returns true if currently added image is raster image
        /// </summary>
        /// <returns></returns>
        bool IsRasterMessung();
    }
}
