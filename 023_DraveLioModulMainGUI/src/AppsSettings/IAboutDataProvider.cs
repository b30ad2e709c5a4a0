namespace DraveLio.Modul.MainGUI.AppsSettings;

/// <summary>
/// Read-only text for an about screen; implementations decide where each value comes from.
/// </summary>
public interface IAboutDataProvider
{
	string AppVersion { get; }
	string Company { get; }
	string Copyright { get; }
	string Description { get; }
	string LinkText { get; }
	string LinkUri { get; }
	string Product { get; }
	string Title { get; }
	string Version { get; }
}
