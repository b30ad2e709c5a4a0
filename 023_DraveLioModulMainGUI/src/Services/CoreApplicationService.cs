/*
 * Hands out one lazily created application object per dialog workspace, all rooted in a shared
 * data folder. The constructor fills a table of closures keyed by workspace. Each closure passes
 * its own cache field by reference to GetOrInit, which builds and initialises the object on first
 * use and returns the cached instance afterwards. GetBrarerixAppForCurrentWorkspace reads the
 * current workspace from the main view model and runs the matching closure, falling back to the
 * CH17 application. Each application receives the root path current at its creation, so
 * SetDefaultRootPath does not rebuild applications already cached.
 */
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.Model;
using DraveLio.Interfaces.V1.Services;
using DraveLio.Model.App;
using DraveLio.Model.Projects;
using System;
using System.IO;

namespace DraveLio.Modul.MainGUI.Services
{
    public class CoreApplicationService : ICoreDomainAppService
    {
        /// <summary>
        /// Holds closures rather than instances, so no application is constructed until its
        /// workspace is first requested.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<EDialogWorkspace, Func<IBrarerixApplication>> _appFactories;

        /// <summary>
        /// One cache field per workspace entry; null means that application has not been created
        /// yet.
        /// </summary>
        private BrarerixBleAplusV2Application? _blBleAplus2;
        private BrarerixBLEV2Application? _bleV2;
        private BrarerixBLH42V2Application? _blH42V2;
        private ABrarerixBlueSeriesApplication? _mAplusApp;
        private BrarerixBlCompactB2Application? _mB2App;
        private ABrarerixBlueSeriesApplication? _mB3App;
        private BrarerixBLCompactRHTApplication? _mBlCompactRht;
        private BrarerixBLCompactTFIR2Application? _mBlCompactTfir2;
        private BrarerixBLEApplication? _mBle;
        private BrarerixBlLG17Application? _mBlg17;
        private BrarerixBLH40Application? _mBlh40;
        private BrarerixBLHT70Application? _mBlht70;
        private BrarerixBLCompactTF3Application? _blTf3;
        private BrarerixBlUni11Application? _blUni11;
        /// <summary>
        /// Shared by the CH17 entry and the fallback in GetBrarerixAppForCurrentWorkspace, so both
        /// return the same object.
        /// </summary>
        private IBrarerixApplication? _ch17App;
        private ABrarerixBlueSeriesApplication? _h42App;

        /// <summary>
        /// Null until SetDefaultRootPath succeeds or the RootPath getter first substitutes the
        /// local application data folder.
        /// </summary>
        private string? _mRootPath;

        public CoreApplicationService()
        {
            _appFactories = new()
            {
                [EDialogWorkspace.CH17] = () => GetOrInit(ref _ch17App, () => new BrarerixCH17Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.H42] = () => GetOrInit(ref _h42App, () => new BrarerixBLH42Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.B2] = () => GetOrInit(ref _mB2App, () => new BrarerixBlCompactB2Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.MA_PLUS] = () => GetOrInit(ref _mAplusApp, () => new BrarerixBlAplusApplication(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.TF_3] = () => GetOrInit(ref _blTf3, () => new BrarerixBLCompactTF3Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.RH_T_2] = () => GetOrInit(ref _mBlCompactRht, () => new BrarerixBLCompactRHTApplication(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.TFIR2] = () => GetOrInit(ref _mBlCompactTfir2, () => new BrarerixBLCompactTFIR2Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.H4] = () => GetOrInit(ref _mBlh40, () => new BrarerixBLH40Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.HT_70] = () => GetOrInit(ref _mBlht70, () => new BrarerixBLHT70Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.E] = () => GetOrInit(ref _mBle, () => new BrarerixBLEApplication(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.UNI_11] = () => GetOrInit(ref _blUni11, () => new BrarerixBlUni11Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.LG_17] = () => GetOrInit(ref _mBlg17, () => new BrarerixBlLG17Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.Bl_3] = () => GetOrInit(ref _mB3App, () => new BrarerixB3Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.BLE_APLUS2] = () => GetOrInit(ref _blBleAplus2, () => new BrarerixBleAplusV2Application(RootPath,GetRootAppDirectory())),
                [EDialogWorkspace.BLE2] = () => GetOrInit(ref _bleV2, () => new BrarerixBLEV2Application(RootPath, GetRootAppDirectory())),
                [EDialogWorkspace.H42_V2] = () => GetOrInit(ref _blH42V2, () => new BrarerixBLH42V2Application(RootPath, GetRootAppDirectory())),
            };
        }

        public string RootPath
        {
            get
            {
                // A path that is empty, whitespace or no longer on disk is replaced, and the
                // replacement is stored. For example, a root that was set and whose directory was
                // later deleted becomes the local application data folder on the next read.
                if (!ValidateRootPath(_mRootPath))
                {
                    _mRootPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }

                return _mRootPath;
            }
            private set => _mRootPath = value;
        }

        public IBrarerixApplication GetBrarerixAppForCurrentWorkspace()
        {
            // With no main view model the workspace is UNKNOWN, which has no entry in the table
            // and so reaches the CH17 fallback below.
            var currentWorkspace = AppDataContext.MainViewModel?.CurrentWorkspaceView ?? EDialogWorkspace.UNKNOWN;

            if (_appFactories.TryGetValue(currentWorkspace, out var factory))
                return factory();

            return GetOrInit(ref _ch17App!, () => new BrarerixCH17Application(RootPath, GetRootAppDirectory()));
        }

        public void SetDefaultRootPath(string rootPath)
        {
            // Whitespace-only input is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrWhiteSpace(rootPath))
            {
                throw new ArgumentNullException(nameof(rootPath), "The default root path must not be null!");
            }

            if (!Directory.Exists(rootPath))
            {
                throw new DirectoryNotFoundException($"The directory \"{rootPath}\" does not exist!");
            }

            // Goes through the private setter; the getter re-checks that the directory exists on
            // every read.
            RootPath = rootPath;
        }

        /// <summary>
        /// Takes the field by reference so the new object lands in the caller's cache field.
        /// Factory and Init run only while the field is null, so each workspace's application is
        /// built and initialised once per service instance.
        /// </summary>
        private TApp GetOrInit<TApp>(ref TApp? field, Func<TApp> factory)
        where TApp : IBrarerixApplication
        {
            if (field is null)
            {
                field = factory();
                field?.Init();
            }

            return field!;
        }

        /// <summary>
        /// Per-application data folder under the root, for example a root of C:\Data gives
        /// C:\Data\DraveLio\DraveLio 1.1\AppsDB.
        /// </summary>
        private string GetRootAppDirectory()
        {
            return Path.Combine(RootPath, "DraveLio", "DraveLio 1.1", "AppsDB");
        }

        /// <summary>
        /// Called by the RootPath getter on every read.
        /// </summary>
        private bool ValidateRootPath(string? path)
        {
            return !string.IsNullOrWhiteSpace(path) && Directory.Exists(path);
        }
    }
}
