/*
 * Describes one measurement charge placed in a report: its identity strings, descriptions, grid
 * measurement rows, images, materials and two sensor channels. It also declares the operations
 * that change images and materials and write the charge out. Calls such as AddReportImage,
 * RemoveReportImage and UpdateMaterialsSelected change the charge, and Serialize or SerializeAsync
 * write the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Reports.Models
{
    public interface IReportCharge
    {
        #region METHODS


        string ChargeMediaElementIcon { get; }

        List<string> ColumnsDescription { get; set; }

        int CountReportImages { get; set; }

        DateTime CreationDateTime { get; set; }

        string DocumentFileNameAbsolut { get; }


        string GridDimension { get; }

        string Guid { get; set; }


        bool IsSelected { get; set; }



        List<ReportGridData> ListGridMessdaten { get; set; }


        /// <summary>
        /// ObservableCollection raises CollectionChanged on each add or remove, so views bound to
        /// it can follow the changes. The setter can still swap in a whole new collection, and
        /// views bound to the old one keep watching that one.
        /// </summary>
        ObservableCollection<ReportImage> ListImages { get; set; }


        List<IBrarerixMaterial> ListMaterialIds { get; }

        string LongDescription { get; set; }


        string Name { get; set; }

        string ProjectGuid { get; set; }

        List<string> RowsDescription { get; set; }


        IBrarerixSensor SensorMessKanal01 { get; }


        IBrarerixSensor SensorMessKanal02 { get; }

        string ShortDescription { get; set; }

        string TitleChargeDetails { get; set; }

        string UUID { get; set; }

        string UUIDIntern { get; set; }


        int AddReportImage(ReportImage image);


        /// <summary>
        /// Declared with new so Equals and GetHashCode become part of this contract. A class's
        /// public override of the object methods fulfils both. The two must agree for charges used
        /// as keys in hashed collections.
        /// </summary>
        new bool Equals(object obj);

        new int GetHashCode();


        Tuple<int, int> GetRasterRowAndColumn();

        string GetStatisticalDescriptions(int materialId);


        bool IsSensorCompatible(IBrarerixCharge charge);


        /// <summary>
        /// refreashes the report images list view in report view item
        /// </summary>
        void RefreshReportImages();


        void RemoveReportChargeMetaData();

        void RemoveReportImage(ReportImage reportImage, bool v);

        /// <summary>
        /// setacated reportCharge to serializer
        /// </summary>
        void Serialize();


        /// <summary>
        /// Serialize Charge Part Object Async
        /// </summary>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task SerializeAsync();


        void UpdateImageCount();

        void UpdateMaterialsSelected(ObservableCollection<IReportMaterial> listMaterial);

        #endregion METHODS
    }
}
