/*
 * A project-metadata menu entry holding header, description, icon, selection state and the
 * metadata kind it stands for, all readable and writable.
 */
namespace DraveLio.Interfaces.V1.MetaDaten
{
    public interface IProjectMetaDataMenuItem
    {
        string Description
        {
            get;
            set;
        }

        string Header
        {
            get;
            set;
        }

        string Icon
        {
            get;
            set;
        }

        bool IsSelected
        {
            get;
            set;
        }

        EProjectMetaDataType ProjectMetaDataType
        {
            get;
            set;
        }
    }
}
