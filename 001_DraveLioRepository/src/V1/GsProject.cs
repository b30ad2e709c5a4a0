/*
 * Converts project models into the AGsProject JSON form, together with their charges, selected
 * charge and user settings. mapBrarerixProjectModel records the model's runtime type name in
 * ProjectType and a matching Gs class name in BrarerixType, then copies the project fields and
 * maps each charge through AGsCharge.mapBrarerixCharge. mapBrarerixListProjects applies it to
 * every project in a collection.
 */
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Model;
using DraveLio.Model.Extensions;
using DraveLio.Model.Projects;
using DraveLio.Repository.Converters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DraveLio.Repository.V1
{
    /// <summary>
    /// Deserialisation of the abstract project goes through BrarerixProjectConverter.
    /// </summary>
    [JsonConverter(typeof(BrarerixProjectConverter))]
    public abstract class AGsProject
    {

        public virtual EProjectViewModus ActualProjectViewModus { get; set; }
        public string? Comment { get; set; }
        public DateTime? DateProjectCreation { get; set; }
        public string? BrarerixType { get; set; }
        public string? GUID { get; set; }
        public int Index { get; set; }
        public string? InternalGUID { get; set; }
        public bool IsCreatedByDraveLio { get; set; }
        public bool IsCurent { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsImportedFromSDCard { get; set; }
        public bool IsRecentOpen { get; set; }

        /// <summary>
        /// May hold null entries for charges that AGsCharge.mapBrarerixCharge could not map.
        /// </summary>
        public List<AGsCharge>? ListeOfCharges { get; set; }

        public string? LocationOtherDatenPath { get; set; }
        public int MessReiheFactor { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// Set only by mapBrarerixProjectModel, to the model's runtime type name, for example
        /// BrarerixLogProject for a log project.
        /// </summary>
        public string? ProjectType { get; private set; }
        public GsProjectUserSetting? ProjectUserSettings { get; set; }

        public AGsCharge? SelectedCharge { get; set; }

        /// <summary>
        /// Despite the nullable return type, a null input gives an empty collection rather than
        /// null; each item must be non-null, since mapBrarerixProjectModel calls GetType on it.
        /// </summary>
        public static ObservableCollection<AGsProject>? mapBrarerixListProjects(ObservableCollection<ABrarerixProject> brarerixProjects)
        {
            ObservableCollection<AGsProject> projectDTOs = new ObservableCollection<AGsProject>();

            if (brarerixProjects == null) return projectDTOs;

            foreach (ABrarerixProject item in brarerixProjects)
            {
                projectDTOs.Add(mapBrarerixProjectModel(item));
            }

            return projectDTOs;
        }

        /// <summary>
        /// Every project is created as GsSdCardProject; only BrarerixType records the real kind,
        /// and for unlisted project types it stays null.
        /// </summary>
        public static AGsProject? mapBrarerixProjectModel(ABrarerixProject input)
        {
            AGsProject? output = null;
            output = new GsSdCardProject();
            output.ProjectType = input.GetType().Name;

            // Exact type comparisons: a subclass of any of these four models matches none and
            // leaves BrarerixType null.
            if (input.GetType() == typeof(BrarerixSDCardProject)) output.BrarerixType = typeof(GsSdCardProject).Name;
            else if (input.GetType() == typeof(BrarerixEEPromProject)) output.BrarerixType = typeof(GsEEPromProject).Name;
            else if (input.GetType() == typeof(BrarerixLogProject)) output.BrarerixType = typeof(GsLogProject).Name;
            else if (input.GetType() == typeof(BrarerixGraphProject)) output.BrarerixType = typeof(GsGraphProject).Name;

            output.ActualProjectViewModus = input.ActualProjectViewModus;
            output.Comment = input.Comment;
            output.DateProjectCreation = input.DateProjectCreation;
            output.GUID = input.GUID;
            output.Index = input.Index;
            // InternalGUID and IsCreatedByDraveLio are copied from the input.
            output.InternalGUID = input.InternalGUID;
            output.IsCreatedByDraveLio = input.IsCreatedByDraveLio;
            output.IsCurent = input.IsCurent;
            output.IsExpanded = input.IsExpanded;
            output.IsImportedFromSDCard = input.IsImportedFromSDCard;
            output.IsRecentOpen = input.IsRecentOpen;
            // The charge list is always created, so a model with null Charges stores an empty list
            // instead of null.
            output.ListeOfCharges = new List<AGsCharge>();
            if (input.Charges != null)
            {
                foreach (ABrarerixCharge charge in input.Charges)
                {
                    GsCharge? dtoCharge = AGsCharge.mapBrarerixCharge(charge);
                    // Charges that mapBrarerixCharge cannot map are added as null entries, so the
                    // list keeps the same count as the model's charges.
                    output.ListeOfCharges.Add(dtoCharge);
                }
            }
            output.LocationOtherDatenPath = input.LocationOtherDatenPath;
            output.MessReiheFactor = input.MessReiheFactor;
            output.Name = input.Name;
            // The selected charge is mapped on its own into a new GsCharge, so it is a separate
            // object from the matching entry in ListeOfCharges.
            output.SelectedCharge = AGsCharge.mapBrarerixCharge(input.SelectedCharge);
            // User settings are converted through GsProjectUserSetting.mapBrarerixCharge.
            output.ProjectUserSettings = GsProjectUserSetting.mapBrarerixCharge(input.ProjectUserSettings);
            return output;
        }
    }

    /// <summary>
    /// mapBrarerixProjectModel does not instantiate this class; it writes only its name, as the tag
    /// for BrarerixEEPromProject models.
    /// </summary>
    public class GsEEPromProject : AGsProject
    {
    }

    /// <summary>
    /// Likewise, only its name is written, as the tag for BrarerixGraphProject models.
    /// </summary>
    public class GsGraphProject : AGsProject
    {
    }
}
