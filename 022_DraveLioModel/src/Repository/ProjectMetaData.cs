/*
 * Carries a project's descriptive metadata for JSON serialization through Newtonsoft.Json, and
 * builds it from an ABrarerixProject by copying each matching property. The JsonProperty
 * attributes fix every JSON key, so renaming a C# property leaves the stored key unchanged. A
 * property added here also needs a line in MapProjectMetaData, or it stays at its default after
 * mapping.
 */
using DraveLio.Model.Repository;
using System;
using Newtonsoft.Json;
using DraveLio.Interfaces.V1.Enums;

namespace DraveLio.Model.Repository
{
    public class ProjectMetaData
    {
        [JsonProperty(PropertyName = "ActualProjectViewModus")]
        public EProjectViewModus ActualProjectViewModus { get; set; }


        [JsonProperty(PropertyName = "Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Nullable, so a project without a creation date serializes as null rather than
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "DateProjectCreation")]
        public DateTime? DateProjectCreation { get; set; }

        [JsonProperty(PropertyName = "GUID")]
        public string GUID { get; set; }

        [JsonProperty(PropertyName = "Index")]
        public int Index { get; set; }


        [JsonProperty(PropertyName = "InternalGUID")]
        public string InternalGUID { get; set; }
        [JsonProperty(PropertyName = "IsCreatedByDraveLio")]
        public bool IsCreatedByDraveLio { get; set; }

        [JsonProperty(PropertyName = "IsCurent")]
        public bool IsCurent { get; set; }

        [JsonProperty(PropertyName = "IsExpanded")]
        public bool IsExpanded { get; set; }

        [JsonProperty(PropertyName = "IsImportedFromSDCard")]
        public bool IsImportedFromSDCard { get; set; }

        [JsonProperty(PropertyName = "IsRecentOpen")]
        public bool IsRecentOpen { get; set; }

        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "ProjectUserSettings")]
        public virtual ProjectUserSetting ProjectUserSettings { get; set; }

        /// <summary>
        /// The JSON key is lowercase "uuid" while the property is Uuid, and data written with that
        /// key binds only while the attribute keeps it.
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// Copies all fourteen properties one to one by name, so the result mirrors the source at
        /// the moment of the call. A null argument throws NullReferenceException at the first
        /// member access.
        /// </summary>
        public static ProjectMetaData MapProjectMetaData(ABrarerixProject aBrarerixProject)
        {
            return new ProjectMetaData
            {
                ActualProjectViewModus = aBrarerixProject.ActualProjectViewModus,
                Comment = aBrarerixProject.Comment,
                DateProjectCreation = aBrarerixProject.DateProjectCreation,
                GUID = aBrarerixProject.GUID,
                Index = aBrarerixProject.Index,
                InternalGUID = aBrarerixProject.InternalGUID,
                IsCreatedByDraveLio = aBrarerixProject.IsCreatedByDraveLio,
                IsCurent = aBrarerixProject.IsCurent,
                IsExpanded = aBrarerixProject.IsExpanded,
                IsImportedFromSDCard = aBrarerixProject.IsImportedFromSDCard,
                IsRecentOpen = aBrarerixProject.IsRecentOpen,
                Name = aBrarerixProject.Name,
                ProjectUserSettings = aBrarerixProject.ProjectUserSettings,
                Uuid = aBrarerixProject.Uuid
            };
        }
    }
}
