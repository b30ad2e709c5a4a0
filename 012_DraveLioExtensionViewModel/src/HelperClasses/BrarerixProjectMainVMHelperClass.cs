/*
 * Prepares the selected charge's images for grid display of CSV data. It does nothing unless there
 * is a selected charge with CSV data shown in GridViewCSVData mode. Otherwise it gives every image
 * that has no measured data the column and row counts from the CSV JSON config. It then loads each
 * image in turn and finally loads the selected image again.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.MessDaten;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model.App;
using DraveLio.Extension.ViewModel;
using static DraveLio.Interfaces.V1.BrarerixLogger; 

namespace DraveLio.Extension.ViewModel.HelperClasses
{
	public class BrarerixProjectMainVMHelperClass
	{
		public static void ForGridDataModusFillImageWithMeasuredData( ABrarerixApplication brarerixApp)
		{
			if (brarerixApp?.CurrentProject?.SelectedCharge == null)
			{ 
				return;
			}
			ABrarerixCharge charge = brarerixApp.CurrentProject.SelectedCharge;
			if (charge.ChargeFileCsvData == null)
			{ 
				return;
			}

			bool isAppModus = false;
			if (charge != null)
			{
				isAppModus = charge.DataDisplayMode != EDataDisplayMode.GridViewCSVData;
			}

			if (isAppModus)
			{
				return;
			}
			int columns = charge.ChargeFileCsvData.JsonConfig.columns;
			int rows = charge.ChargeFileCsvData.JsonConfig.rows;
			// A charge with an empty but non-null image list gets its selected image added first,
			// so the loop below has at least that entry to size and load.
			if (charge.ListeOfImageResources != null && charge.ListeOfImageResources.Count == 0)
			{
				charge.AddImageAssociatedToCharge(charge.SelectedImageMessObjectBild);
			}

			if (charge.ListeOfImageResources != null)
			{
				// The selected image is captured before the loop and loaded again last, so the
				// loop's loads of the other images do not leave a different image as the last one
				// loaded.
				var selectedImage = charge.SelectedImageMessObjectBild;
				foreach (var image in charge.ListeOfImageResources)
				{
					if (image.MessDaten.Count == 0)
					{
						image.ColumnCount = columns;
						image.RowCount = rows;
					}
					charge?.LoadSelectedImage(image);
				}
				if (selectedImage != null)
				{
					charge.LoadSelectedImage(selectedImage);
				}
			}


			// This step also covers a selected image that is not in the list, or the case where
			// the list is null.
			if ((charge.SelectedImageMessObjectBild != null) && (charge.SelectedImageMessObjectBild.MessDaten.Count == 0))
			{
				charge.SelectedImageMessObjectBild.ColumnCount = columns;
				charge.SelectedImageMessObjectBild.RowCount = rows;
			}
		}
	}

}
