/*
 * Describes one internal version of an article, with its file name and URL.
 */
using System;

namespace DraveLio.Interfaces.V1.BrarerixServices
{
    public class InterneVersionDto
    {
        public string ArtikelNumber { get; set; }
        public string FileName { get; set; }
        public string FileNameURL { get; set; }
        public string Update { get; set; }
        public string Version { get; set; }

        /// <summary>
        /// Equality needs both Version and ArtikelNumber to match ordinally, and this instance's
        /// two values must be non-null. Hashing on Version alone stays consistent, because equal
        /// objects share a Version.
        /// </summary>
        public override bool Equals(object obj)
        {
            InterneVersionDto intensionDto = obj as InterneVersionDto;

            if (intensionDto == null)
            {
                return false;
            }

            return this.Version.Equals(intensionDto.Version) && this.ArtikelNumber.Equals(intensionDto.ArtikelNumber);
        }

        public override int GetHashCode()
        {
            return this.Version.GetHashCode();
        }
    }
}
