/*
 * Renders one charge's measurement data in several forms: histogram, lines, data table, box plot,
 * grid with image and sensor settings. Each call passes the application, the charge and a display
 * mode.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Model;

namespace DraveLio.Interfaces.V1.Services
{
    public interface IDisplayChargeMessdatenService
    {
        void ChartsDisplayTelerikDataHistogramm(IBrarerixApplication brarerixApp, IBrarerixCharge charge, EDataDisplayMode currentDisplayMode);

        void DataSettingsDisplayModeForSelectedSensors(IBrarerixApplication brarerixApp, IBrarerixCharge charge, EDataDisplayMode currentDisplayMode);

        /// <summary>
        /// Parameter names vary here (coregannApp, corecharge, chargeDisplayMode), but the types
        /// and order match the other five methods. Callers can therefore pass the same arguments
        /// positionally.
        /// </summary>
        void DisplayBoxPlotChartView(IBrarerixApplication coregannApp, IBrarerixCharge corecharge, EDataDisplayMode chargeDisplayMode);

        void DisplayGRIDDataWithImageExtractedMeasurementDataToGivenForm(IBrarerixApplication coregannApp, IBrarerixCharge corecharge, EDataDisplayMode currentDisplayMode);

        void DisplayTelerikLinesMeasurementDataPoints(IBrarerixApplication coregannApp, IBrarerixCharge corecharge, EDataDisplayMode currentDisplayMode);

        void DisplayTelerikMeasurementDatatable(IBrarerixApplication brarerixApp, IBrarerixCharge charge, EDataDisplayMode currentDisplayMode);
    }
}
