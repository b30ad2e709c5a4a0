/*
 * Holds a document's text for data binding and raises a "DocumentText" change notification on
 * every assignment, even when the value is unchanged.
 */
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Extension.Utilities.UIApps
{
    public class BrarerixRichTextBoxVM : BindableBase
    {
        private string m_DocumentText;
        public string DocumentText
        {
            get 
            { 
                return m_DocumentText; 
            }
            set
            {
                m_DocumentText = value;
                OnNotifyPropertyChanged("DocumentText");
            }
        }
    }
}
