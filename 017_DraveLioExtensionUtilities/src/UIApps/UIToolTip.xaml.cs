/*
 * Three string dependency properties hold a tooltip's title, description and image path so they
 * can be set or bound from XAML. The constructor replaces their null metadata defaults with empty
 * texts and a help icon from a referenced assembly.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Extension.Utilities.UIApps
{
    public partial class UIToolTip : UserControl
    {
        public UIToolTip()
        {
            InitializeComponent();
            // These are local values, which take precedence over style setters; a binding or
            // attribute set in XAML after construction replaces them.
            TitleToolTip = "";
            DescriptionToolTip = "";
            // Pack-style path of the form /Assembly;component/..., pointing at an image resource
            // compiled into another assembly rather than this one.
            ImagePath = @"/DraveLio.Core.UserControls.Library;component/Resources/help-32x32.png";
        }

        #region Dependency Properties

        /// <summary>
        /// Registered with a null default; the constructor supplies the values each instance
        /// actually starts with.
        /// </summary>
        public static readonly DependencyProperty DescriptionToolTipProperty =
              DependencyProperty.Register(
              "DescriptionToolTip",
              typeof(string),
              typeof(UIToolTip),
              new UIPropertyMetadata(null));

        public string DescriptionToolTip
        {
            get { return (string)GetValue(DescriptionToolTipProperty); }
            set { SetValue(DescriptionToolTipProperty, value); }
        }

        public static readonly DependencyProperty ImagePathProperty =
             DependencyProperty.Register(
             "ImagePath",
             typeof(string),
             typeof(UIToolTip),
             new UIPropertyMetadata(null));

        public string ImagePath
        {
            get { return (string)GetValue(ImagePathProperty); }
            set { SetValue(ImagePathProperty, value); }
        }

        public static readonly DependencyProperty TitleToolTipProperty =
             DependencyProperty.Register(
             "TitleToolTip",
             typeof(string),
             typeof(UIToolTip),
             new UIPropertyMetadata(null));

        public string TitleToolTip
        {
            get { return (string)GetValue(TitleToolTipProperty); }
            set { SetValue(TitleToolTipProperty, value); }
        }
        #endregion 
    }
}
