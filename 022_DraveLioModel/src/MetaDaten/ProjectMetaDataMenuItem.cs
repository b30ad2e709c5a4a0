/*
 * Holds one entry of the project metadata menu: its header, description, icon texts, the metadata
 * type it stands for, and a selection flag.
 */
namespace DraveLio.Model.MetaDaten;

public class ProjectMetaDataMenuItem: DraveLio.Interfaces.V1.ViewModels.BindableBase, DraveLio.Interfaces.V1.MetaDaten.IProjectMetaDataMenuItem
{
    #region Private Fields

    private bool m_IsSelected;

    private DraveLio.Interfaces.V1.MetaDaten.EProjectMetaDataType m_ProjectMetaDataType;

    #endregion

    #region Public Properties

    public string Description { get; set; }

    public string Header { get; set; }

    public string Icon { get; set; }

    /// <summary>
    /// Routed through SetProperty of BindableBase, as ProjectMetaDataType is. The string properties
    /// are plain auto-properties and do not go through it when set.
    /// </summary>
    public bool IsSelected
    {
        get
        {
            return m_IsSelected;
        }
        set
        {
            SetProperty(ref m_IsSelected, value, nameof(IsSelected));
        }
    }

    public DraveLio.Interfaces.V1.MetaDaten.EProjectMetaDataType ProjectMetaDataType
    {
        get
        {
            return m_ProjectMetaDataType;
        }
        set
        {
            SetProperty(ref m_ProjectMetaDataType, value, nameof(ProjectMetaDataType));
        }
    }

    public string TextSelectedIcon { get; set; }

    #endregion
}
