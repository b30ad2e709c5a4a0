/*
 * Base for USB command objects. It stores the import and export directories set through virtual
 * setters for subclasses to read, and gives every instance its own empty error list.
 */
using DraveLio.Interfaces.V1.Enums;
using System.Collections.Generic;

namespace DraveLio.Interfaces.V1.UsbCom
{
    public abstract class AUsbCommand
    {
        protected string m_ImportCurrentDirectory;
        protected string m_ExportCurrentDirectory;

        public virtual void SetImportCurrentDirectory(string importdirectory)
        {
            this.m_ImportCurrentDirectory = importdirectory;
        }

        public virtual void SetExportCurrentDirectory(string exportdirectory)
        {
            this.m_ExportCurrentDirectory = exportdirectory;
        }

        public virtual List<EnErrorCode> Errors { get; set; } = new List<EnErrorCode>();
    }
}
