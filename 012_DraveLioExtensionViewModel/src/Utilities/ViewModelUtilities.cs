/*
 * Turns WPF content into bitmaps for the clipboard or for image files. Most methods render an
 * element at 96 DPI with RenderTargetBitmap. One path instead grabs screen pixels through GDI+ and
 * converts them to a WPF BitmapSource. The BMP, JPEG and PNG savers differ only in the encoder
 * they pass to one shared routine. A save-dialog helper proposes a file name and folder and
 * reports the chosen file in the status bar.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using DataFormats = System.Windows.DataFormats;
using DataObject = System.Windows.DataObject;
using IDataObject = System.Windows.IDataObject;
using MessageBox = System.Windows.MessageBox;
using Rectangle = System.Windows.Shapes.Rectangle;
using Screen = System.Windows.Forms.Screen;
using Size = System.Drawing.Size;
using MediaPixelFormats = System.Windows.Media.PixelFormats;
using GIPC = DraveLio.Interfaces.V1.Ninjects.DialogIoc;

using SIO = System.IO;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using DraveLio.Model;

namespace DraveLio.Extension.ViewModel.Utilities
{
	public class ViewModelUtilities
	{
		/// <summary>
		/// Sizes are rounded, so 200.6 x 99.4 becomes a 201 x 99 bitmap. The data object is placed
		/// with copy set to true, so the bitmap stays on the clipboard after the application exits.
		/// The bitmap is also returned to the caller.
		/// </summary>
		public static BitmapSource CopyUIElementToClipboard(FrameworkElement element)
		{
			DataObject dataObject = new();

			double actualWidth = element.ActualWidth;
			double actualHeight = element.ActualHeight;
			RenderTargetBitmap rendertargetBitmap = new RenderTargetBitmap((int)Math.Round(actualWidth), (int)Math.Round(actualHeight), 96d, 96d, MediaPixelFormats.Default);
			DrawingVisual dv = new DrawingVisual();
			using (DrawingContext ctx = dv.RenderOpen())
			{
				// Drawing through a VisualBrush into a separate DrawingVisual places the element
				// at the bitmap origin, whatever the element's offset inside its parent.
				VisualBrush vb = new VisualBrush(element);
				ctx.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), new System.Windows.Size(actualWidth, actualHeight)));
			}
			rendertargetBitmap.Render(dv);

			dataObject.SetData(DataFormats.Bitmap, rendertargetBitmap, true);

			System.Windows.Forms.Clipboard.SetDataObject(dataObject, true);
			return rendertargetBitmap;
		}

		/// <summary>
		/// Copies real screen pixels, so anything covering the window appears in the image. Content
		/// size is scaled by the device transform and reduced by 2 pixels, so 800 x 600 at 150%
		/// scaling gives 1198 x 898. The window must be shown, so that PresentationSource is not
		/// null, and its Content must be a FrameworkElement.
		/// </summary>
		public static void CopyUIElementToClipboard(Window window)
		{
			System.Windows.Point dpi = window.PointToScreen(new System.Windows.Point(0, 0));
			FrameworkElement element = window.Content as FrameworkElement;

			double left = dpi.X;
			double top = dpi.Y;

			Matrix toDevice = PresentationSource.FromVisual(window).CompositionTarget.TransformToDevice;
			double width = element.ActualWidth * toDevice.M11 - 2;
			double height = element.ActualHeight * toDevice.M22 - 2;

			System.Windows.Clipboard.SetImage(GetBitMapResource((int)left, (int)top, (int)width, (int)height));
		}

		/// <summary>
		/// Same rendering as the DataObject overload, but it puts the image on the clipboard
		/// through WPF's Clipboard.SetImage and returns nothing.
		/// </summary>
		public static void CopyUIElementToClipboard02(FrameworkElement element)
		{
			double actualWidth = element.ActualWidth;
			double actualHeight = element.ActualHeight;
			RenderTargetBitmap rendertargetBitmap = new RenderTargetBitmap((int)Math.Round(actualWidth), (int)Math.Round(actualHeight), 96d, 96d, MediaPixelFormats.Default);
			DrawingVisual dv = new DrawingVisual();
			using (DrawingContext ctx = dv.RenderOpen())
			{
				VisualBrush vb = new VisualBrush(element);
				ctx.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), new System.Windows.Size(actualWidth, actualHeight)));
			}
			rendertargetBitmap.Render(dv);
			System.Windows.Clipboard.SetImage(rendertargetBitmap); //copy to clipboard
		}

		/// <summary>
		/// A white rectangle is rendered before the element, so transparent parts come out white.
		/// Measure and Arrange re-layout the element at its RenderSize, and sizes are truncated to
		/// whole pixels. Any exception gives false instead of being thrown.
		/// </summary>
		public static bool CopyUserControlToClipboard(FrameworkElement element)
		{
			try
			{
				var size = element.RenderSize;

				RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, MediaPixelFormats.Pbgra32);
				var rect = new Rectangle()
				{
					Width = element.RenderSize.Width,
					Height = element.RenderSize.Height,
					Fill = Brushes.White
				};
				rect.Measure(size);
				rect.Arrange(new Rect(size));
				renderBitmap.Render(rect);

				element.Measure(size);
				element.Arrange(new Rect(size));
				renderBitmap.Render(element);

				System.Windows.Clipboard.SetImage(renderBitmap);
				return true;
			}
			catch (Exception ex)
			{
				return false;
			}
		}

		public static void CreateBitmapFromVisual(FrameworkElement target, string filename)
		{
			if (target == null)
				return;

			// An element that was never laid out reports 0, so the size falls back to 500 x 350.
			// Width and Height are then fixed on the target itself, which keeps that size
			// afterwards.
			double width = target.ActualWidth == 0 ? 500 : target.ActualWidth;
			double height =target.ActualHeight == 0 ? 350 : target.ActualHeight;
			target.Width = width;
			target.Height = height;

			Rect bounds = VisualTreeHelper.GetDescendantBounds(target);
			RenderTargetBitmap rtb = new RenderTargetBitmap((int)width, (int)height,96, 96, MediaPixelFormats.Pbgra32);

			DrawingVisual dv = new DrawingVisual();
			using (DrawingContext dc = dv.RenderOpen())
			{
				VisualBrush vb = new VisualBrush(target);
				// The brush fills the descendant bounds while the bitmap uses width and height, so
				// content beyond the bitmap size is cut off. File.Create below overwrites an
				// existing file.
				dc.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), bounds.Size));
			}

			rtb.Render(dv);
			PngBitmapEncoder png = new PngBitmapEncoder();
			png.Frames.Add(BitmapFrame.Create(rtb));

			using (SIO.Stream stm = SIO.File.Create(filename))
			{
				png.Save(stm);
			}
		}

		#region open Save-File-Dialog for saving as Bitmap ....
		/// <summary>
		/// Proposes a file name from fileNameRelativ without its "PROJECTVIEWMODE_" part plus the
		/// extension, so "PROJECTVIEWMODE_Test" with ".png" becomes "Test.png", passed through
		/// GetCustomizedFileName for the temp image folder. If the argument is not a
		/// DraveLioProViewModel, the app's main view model is used. Nothing is saved here: the
		/// caller reads FileName from the returned dialog, and _dialogResult carries ShowDialog's
		/// result.
		/// </summary>
		public static SaveFileDialog OpenSaveFileDialogUIControlMenu(IDraveLioProViewModel viewModeln,
		string fileNameRelativ,
		string uiMenuFilterStrings,
		string extension,
		ref DialogResult _dialogResult)
		{
			DraveLioProViewModel viewModel = viewModeln as DraveLioProViewModel;
			if (viewModel == null)
			{
				viewModel = AppDataContext.MainViewModel as DraveLioProViewModel;
			}

			_dialogResult = DialogResult.No;
			SaveFileDialog myDialog = new SaveFileDialog();
			myDialog.Filter = uiMenuFilterStrings;
			myDialog.Title = Core.Resources.Resources.TextDataTableDisplay;
			string projectname = fileNameRelativ.Replace("PROJECTVIEWMODE_", "");
			string path = viewModel?.BrarerixApp?.BrarerixAppConfigData?.TempImageDirectory;
			projectname += extension;
			projectname = AppDataContext.Utils.GetCustomizedFileName(path, projectname);
			myDialog.FileName = projectname;

			if (viewModel != null)
			{
				if ((viewModel.BrarerixApp?.BrarerixAppConfigData?.TempImageDirectory != null)
				&& !string.IsNullOrEmpty(viewModel.BrarerixApp.BrarerixAppConfigData.TempImageDirectory)
				&& !string.IsNullOrWhiteSpace(viewModel.BrarerixApp.BrarerixAppConfigData.TempImageDirectory))
				{
					myDialog.InitialDirectory = viewModel.BrarerixApp.BrarerixAppConfigData.TempImageDirectory;
				}
			}
			// RestoreDirectory puts the process's current directory back after the dialog closes,
			// so browsing does not change relative paths such as .\AdminPassword.json.
			myDialog.RestoreDirectory = true;
			_dialogResult = myDialog.ShowDialog();
			if (_dialogResult == System.Windows.Forms.DialogResult.OK)
			{
				string extension1 = SIO.Path.GetExtension(myDialog.FileName);
				if (myDialog.CheckPathExists && viewModel != null)
				{
					string savedDirectory = SIO.Path.GetDirectoryName(myDialog.FileName);
					viewModel.TextStatusBarMessage = string.Format(Core.Resources.Resources.TextSaveAsImageInformation, myDialog.FileName);
					viewModel.AppToolTip.ToolTipBrarerixStatusBar.MessageSeverity = EErrorSeverity.Information;

				}
			}
			return myDialog;
		}
		#endregion

		/// <summary>
		/// The encoder alone decides the file format; the extension of fileName is not checked.
		/// </summary>
		public static bool SaveToBmp(FrameworkElement visual, string fileName)
		{
			var encoder = new BmpBitmapEncoder();
			return SaveUsingEncoder(visual, fileName, encoder);
		}

		public static bool SaveToJpeg(FrameworkElement visual, string fileName)
		{
			var encoder = new JpegBitmapEncoder();
			return SaveUsingEncoder(visual, fileName, encoder);
		}

		public static bool SaveToPng(FrameworkElement visual, string fileName)
		{
			var encoder = new PngBitmapEncoder();
			return SaveUsingEncoder(visual, fileName, encoder);
		}

		/// <summary>
		/// Bounding box of all monitors, which can start at negative coordinates. A monitor
		/// spanning -1920..0 beside one spanning 0..1920 gives left = -1920 and width = 3840.
		/// </summary>
		static BitmapSource CopyScreen()
		{
			var left = Screen.AllScreens.Min(screen => screen.Bounds.X);
			var top = Screen.AllScreens.Min(screen => screen.Bounds.Y);
			var right = Screen.AllScreens.Max(screen => screen.Bounds.X + screen.Bounds.Width);
			var bottom = Screen.AllScreens.Max(screen => screen.Bounds.Y + screen.Bounds.Height);
			var width = right - left;
			var height = bottom - top;
			return GetBitMapResource(left, top, width, height);
		}

		private static BitmapSource GetBitMapResource(int left, int top, int width, int height)
		{
			// Captures into a 32bpp ARGB GDI+ bitmap. Both the bitmap and the Graphics object are
			// disposed when the method returns.
			using var screenBmp = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			using var bmpGraphics = System.Drawing.Graphics.FromImage(screenBmp);
			bmpGraphics.CopyFromScreen(left, top, 0, 0, new Size(width, height));

			// GetHbitmap creates a separate GDI object that disposing the Bitmap does not free.
			// DeleteObject in finally releases it after CreateBitmapSourceFromHBitmap has copied
			// the pixels, even if the conversion throws.
			IntPtr hBitmap = screenBmp.GetHbitmap();
			try
			{
				return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
				hBitmap,
				IntPtr.Zero,
				Int32Rect.Empty,
				BitmapSizeOptions.FromEmptyOptions());
			}
			finally
			{
				DeleteObject(hBitmap);
			}
		}

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
		private static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Uses the actual size truncated to whole pixels. Measure and Arrange at that size run
		/// before Render, and File.Create overwrites any existing file. The result is always true;
		/// failures surface as exceptions.
		/// </summary>
		private static bool SaveUsingEncoder(FrameworkElement visual, string fileName, BitmapEncoder encoder)
		{
			RenderTargetBitmap bitmap = new RenderTargetBitmap((int)visual.ActualWidth, (int)visual.ActualHeight, 96, 96, PixelFormats.Pbgra32);
			// needed otherwise the image output is black
			visual.Measure(new System.Windows.Size(visual.ActualWidth, visual.ActualHeight));
			visual.Arrange(new Rect(new System.Windows.Size(visual.ActualWidth, visual.ActualHeight)));

			bitmap.Render(visual);
			BitmapFrame frame = BitmapFrame.Create(bitmap);
			encoder.Frames.Add(frame);

			using (var stream = SIO.File.Create(fileName))
			{
				encoder.Save(stream);
			}
			return true;
		}
	}
}
