/*
 * Holds the bindable state of one dialog workspace entry: whether it is checked, its content,
 * description, color, image path and EDialogWorkspace value. Each private field backs exactly one
 * public property, and every setter hands the field, the new value and the property's name to
 * SetProperty from BindableBase.
 */
using DraveLio.Interfaces.V1.AppResources;
using DraveLio.Interfaces.V1.Enums;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    public class DialogProWorkSpace : BindableBase
    {
        #region members fields

        /// <summary>
        /// Until set, m_IsChecked is false and the string fields are null.
        /// </summary>
        private bool m_IsChecked;
        private string m_Content;
        /// <summary>
        /// Until set, m_WorkSpace holds the enum's zero value.
        /// </summary>
        private EDialogWorkspace m_WorkSpace;
        private string m_Description;
        private string m_Color;
        private string m_ImagePath;
        #endregion

        #region properties
        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                // The name is a string literal, so renaming a property means updating this
                // argument as well, or SetProperty is handed a name that no longer matches.
                SetProperty(ref m_IsChecked, value, "IsChecked");
            }
        }

        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                SetProperty(ref m_Content, value, "Content");
            }
        }

        public EDialogWorkspace WorkSpace
        {
            get
            {
                return m_WorkSpace;
            }
            set
            {
                SetProperty(ref m_WorkSpace, value, "WorkSpace");
            }
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                SetProperty(ref m_Description, value, "Description");
            }
        }

        public string Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                SetProperty(ref m_Color, value, "Color");
            }
        }

        public string ImagePath
        {
            get
            {
                return m_ImagePath;
            }
            set
            {
                SetProperty(ref m_ImagePath, value, "ImagePath");
            }
        }
        #endregion
    }
}
