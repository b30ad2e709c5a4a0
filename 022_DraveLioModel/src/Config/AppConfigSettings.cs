/*
 * Holds two fixed lookup tables for the blue-series applications: a private list of workspaces
 * whose measurement data may be imported, queried through CanImportMeasurementData, and a public
 * list with one AppConfig entry for each of the fifteen application classes, each pairing it with
 * the project type its CreateProject returns. Both are static and built once, when the class is
 * first used, and no code in this class changes them afterwards.
 */
using System.Collections.Generic;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Model.Config
{
    public static class AppConfigSettings
    {
        /// <summary>
        /// Holds six workspace values; membership in this list is all that CanImportMeasurementData
        /// checks, so allowing imports for another workspace means adding its value here.
        /// </summary>
        private static readonly List<EDialogWorkspace> _importableWorkspaces = new List<EDialogWorkspace>
        {
            EDialogWorkspace.BlAplus,
            EDialogWorkspace.BlAplusV2,
            EDialogWorkspace.BlESeries,
            EDialogWorkspace.BlESeriesV2,
            EDialogWorkspace.BlueSeriesH42,
            EDialogWorkspace.BlueSeriesH42V2,
        };

        /// <summary>
        /// Does a linear search using the enum's default equality; any workspace not in the list,
        /// including an integer cast to the enum that matches no named value, returns false.
        /// </summary>
        public static bool CanImportMeasurementData(EDialogWorkspace workSpace)
        {
            return _importableWorkspaces.Contains(workSpace);
        }

        /// <summary>
        /// Each entry pairs an application type with the project type it creates (the one its
        /// CreateProject returns); the saved projects of a workspace are reloaded through this table.
        /// </summary>
        public static List<AppConfig> AppConfigList { get; } = new List<AppConfig>
        {
            new AppConfig { AppType = typeof(Model.App.BrarerixBLH42Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLH42Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBlAplusApplication), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLAplusProject) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLEV2Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLEV2Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBleAplusV2Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLAplusV2Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLH42V2Application), ProjectType = typeof(Model.Projects.BrarerixBLH42V2Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixB3Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixB3Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLCompactRHTApplication), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLCompactRhtProject) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLCompactTF3Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLCompactTF3Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLCompactTFIR2Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLCompactTFIR2Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLEApplication), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLEProject) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLH40Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLH40Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBLHT70Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLHT70Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBlCompactB2Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLCompactB2Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBlLG17Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLLG17Project) },
            new AppConfig { AppType = typeof(Model.App.BrarerixBlUni11Application), ProjectType = typeof(Model.Projects.BlueDevices.BrarerixBLUni11Project) },
        };
    }

    /// <summary>
    /// A plain pair of types with no validation: nothing here checks that AppType is an application
    /// or that ProjectType matches what its CreateProject returns, so entries must be kept
    /// consistent by hand.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Filled through object initializers in AppConfigList; both properties remain writable
        /// after construction.
        /// </summary>
        public System.Type AppType { get; set; }
        public System.Type ProjectType { get; set; }
    }
}
