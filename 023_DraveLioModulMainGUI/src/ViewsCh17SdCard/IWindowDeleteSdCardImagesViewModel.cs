/*
 * Defines a view model with an observable directory list, child loading per directory or per
 * drive, a select-all command and a flag for whether any image file is selected.
 */
using System.Collections.ObjectModel;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.ViewsCh17SdCard;

public interface IWindowDeleteSdCardImagesViewModel
{
	ObservableCollection<DirectoryCh17> Directories { get; }

	bool IsAnyImageFileSelected { get; set; }

	BrarerixDelegateCommand SelectAllFilesCommand { get; }

	void Initialize();

	void LoadChildren(DirectoryCh17 directory);

	void LoadChildren(DriveCh17 drive);

	void UpdateItemSelected();
}
