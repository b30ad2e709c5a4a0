/*
 * Bindable image entry for a report: Title, Footer, Guid and ImagePath are all serialized to JSON,
 * and each setter goes through SetProperty for change notifications. Equality and hashing rest
 * only on ImagePath. IsImageExists checks the path on disk.
 */
using DraveLio.Interfaces.V1.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace DraveLio.Interfaces.V1.Reports
{
    public class ReportImage : BindableBase
    {
        private string _title;

        [JsonProperty]
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _footer;

        [JsonProperty]
        public string Footer
        {
            get { return _footer; }
            set { SetProperty(ref _footer, value); }
        }

        private string _guid;

        [JsonProperty]
        public string Guid
        {
            get
            {
                return _guid;
            }

            set
            {
                SetProperty(ref _guid, value);
            }
        }

        private string _imagePath;

        [JsonProperty]
        public string ImagePath
        {
            get { return _imagePath; }
            set { SetProperty(ref _imagePath, value); }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ReportImage otherObject))
            {
                return false;
            }

            // Null or empty paths never count as equal, even when both objects lack a path. Other
            // paths are compared by ordinal, case-sensitive match.
            if (string.IsNullOrEmpty(otherObject.ImagePath) ||
                string.IsNullOrEmpty(ImagePath))
            {
                return false;
            }
            return ImagePath.Equals(otherObject.ImagePath);
        }

        public override int GetHashCode()
        {
            // Only ImagePath feeds the hash, so objects that are equal by path share a hash. A
            // null path gives a constant hash.
            return -649747823 + EqualityComparer<string>.Default.GetHashCode(ImagePath);
        }

        /// <summary>
        /// Empty paths return false without touching the disk. File.Exists also returns false for
        /// invalid or inaccessible paths.
        /// </summary>
        public bool IsImageExists()
        {
            if (string.IsNullOrEmpty(ImagePath))
            {
                return false;
            }

            return File.Exists(ImagePath);
        }
    }
}
