/*
 * Saves and restores window sizes through UserPreferences. The save methods copy the window's
 * rendered ActualWidth, and for the add-project window also its ActualHeight, into a new
 * UserPreferences and call Save. The set methods read a new UserPreferences and apply a stored
 * size only when it is above zero. Every method logs and swallows exceptions.
 */
using System;
using System.Windows;

using DraveLio.Interfaces.V1;

namespace DraveLio.Modul.MainGUI.Commands
 { 
  public class UserPreferencesUtilities
  {
    public static void SaveArchiveUserControlUserPreferences(Window mainwindow)
    {
      try
      {
        var preference = new UserPreferences
        {
          ArchiveMainUserControlWidth = mainwindow.ActualWidth
        };
        preference.Save();
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("RibbonBarBrarerixCommands.SaveWidthDimensionsOfSomeUIControlsElements()", ex);
      }
    }


    internal static void SaveAddNewProjectUserControlSize(Window mainWindows)
    {
      try
      {
        var preferences = new UserPreferences
        {
          WidthUserControlAddNewProject = mainWindows.ActualWidth,
          HeightUserControlAddNewProject = mainWindows.ActualHeight
        };
        preferences.Save();
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("RibbonBarBrarerixCommands.SaveAddNewProjectUserControlSize()", ex);
      }
    }

    internal static void SetAddNewProjectUserControlSize(Window mainWindow)
    {
      try
      {
        var preferences = new UserPreferences();
        // Width and height are checked separately, so a stored width with a zero height changes
        // only the width.
        if (preferences.WidthUserControlAddNewProject > 0)
        {
          mainWindow.Width = preferences.WidthUserControlAddNewProject;
        }

        if (preferences.HeightUserControlAddNewProject > 0)
        {
          mainWindow.Height = preferences.HeightUserControlAddNewProject;
        }
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("RibbonBarBrarerixCommands.SetAddNewProjectUserControlSize()", ex);
      }
    }

    internal static void SetUserControlPreferenceArchiveBrarerixProjects(Window mainWindow)
    {
      try
      {
        var preferences = new UserPreferences();

        if (preferences.ArchiveMainUserControlWidth > 0)
        {
          mainWindow.Width = preferences.ArchiveMainUserControlWidth;
        }
      }
      catch (Exception ex)
      {
        BrarerixLogger.LogBook.LogEntry("RibbonBarBrarerixCommands.SetDimensionsOfArchiveUIControlsElements()", ex);
      }
    }
  }
}
