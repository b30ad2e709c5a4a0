/*
 * Wraps a WPF RichTextBox with a formatting toolbar and keeps its content in two places: the
 * Document dependency property that callers bind to, and a XAML file on disk belonging to the
 * project in the DataContext. Edits set m_TextHasChanged. UpdateDocumentBindings pushes the edited
 * document into Document, while m_InternalUpdatePending stops OnDocumentChanged from writing it
 * back into the box. When the control loads, the project's XAML file is read, and each later
 * PropertyChanged on that project writes the document back if it was edited. Toolbar handlers
 * format the current selection, and SetToolbar mirrors the selection's formatting back into the
 * toolbar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.ComponentModel;
using System.IO;
using DraveLio.Interfaces.V1;
using DraveLio.Model;
using DraveLio.Model.Projects;

namespace DraveLio.Extension.Utilities.UIApps
{
    public partial class GnRichTextBox : UserControl
    {
        /// <summary>
        /// Initialize fills the combo boxes, so it must run after InitializeComponent has created
        /// them.
        /// </summary>
        public GnRichTextBox()
        {
            this.InitializeComponent();
            this.Initialize();
        }
        #region WPAP Properties
        // Using a DependencyProperty as the backing store for CodeControlsVisibility.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CodeControlsVisibilityProperty =
          DependencyProperty.Register("CodeControlsVisibility", typeof(Visibility), typeof(GnRichTextBox));

        [Browsable(true)]
        [Category("Visibility")]
        [Description("Whether the code controls are visible in the toolbar.")]
        [DefaultValue("Collapsed")]
        public Visibility CodeControlsVisibility
        {
            get => (Visibility)this.GetValue(CodeControlsVisibilityProperty);
            set => this.SetValue(CodeControlsVisibilityProperty, value);
        }

        // Using a DependencyProperty as the backing store for Document.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DocumentProperty =
          DependencyProperty.Register(
            "Document", 
            typeof(FlowDocument), 
            typeof(GnRichTextBox), 
            new PropertyMetadata(new PropertyChangedCallback(OnDocumentChanged)));

        /// <summary>
        /// Setting this from outside replaces the text box content through OnDocumentChanged; edits
        /// made in the box reach this property only when UpdateDocumentBindings is called.
        /// </summary>
        public FlowDocument Document
        {
            get => (FlowDocument)this.GetValue(DocumentProperty);
            set => this.SetValue(DocumentProperty, value);
        }

        // Using a DependencyProperty as the backing store for ToolbarBackground.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ToolbarBackgroundProperty =
          DependencyProperty.Register("ToolbarBackground", typeof(Brush), typeof(GnRichTextBox));

        [Browsable(true)]
        [Category("Brushes")]
        [Description("The background color of the formatting toolbar on the control.")]
        [DefaultValue("Gainsboro")]
        public Brush ToolbarBackground
        {
            get => (Brush)this.GetValue(ToolbarBackgroundProperty);
            set => this.SetValue(ToolbarBackgroundProperty, value);
        }

        // Using a DependencyProperty as the backing store for ToolbarBorderBrush.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ToolbarBorderBrushProperty =
          DependencyProperty.Register("ToolbarBorderBrush", typeof(Brush), typeof(GnRichTextBox));

        [Browsable(true)]
        [Category("Brushes")]
        [Description("The color of the formatting toolbar border.")]
        [DefaultValue("Gray")]
        public Brush ToolbarBorderBrush
        {
            get => (Brush)this.GetValue(ToolbarBorderBrushProperty);
            set => this.SetValue(ToolbarBorderBrushProperty, value);
        }

        // Using a DependencyProperty as the backing store for ToolbarBorderThickness.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ToolbarBorderThicknessProperty =
          DependencyProperty.Register("ToolbarBorderThickness", typeof(Thickness), typeof(GnRichTextBox));

        [Browsable(true)]
        [Category("Other")]
        [Description("The thickness of the formatting toolbar border.")]
        [DefaultValue("1,1,1,0")]
        public Thickness ToolbarBorderThickness
        {
            get => (Thickness)this.GetValue(ToolbarBorderThicknessProperty);
            set => this.SetValue(ToolbarBorderThicknessProperty, value);
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GnRichTextBox richEdit = (GnRichTextBox)d;
            // a pending update counter > 0 means that we are changing the Document property to reflect internal ritchEdit.TextBox updates
            if (richEdit.m_InternalUpdatePending > 0)
            {
                // Consumes one pending internal update and skips copying, since the new value came
                // from TextBox.Document itself.
                richEdit.m_InternalUpdatePending -= 1;
                return;
            }
            // A null new value becomes an empty FlowDocument so the box always has a document; the
            // edited flag is cleared because the new content has not been changed yet.
            richEdit.TextBox.Document = (e.NewValue == null) ? new FlowDocument() : (FlowDocument)e.NewValue;
            richEdit.m_TextHasChanged = false;
        }
        #endregion
        #region Eventhandler Alignment Toolbox

        private void OnAlignmentButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.Primitives.ToggleButton clickedButton = (System.Windows.Controls.Primitives.ToggleButton)sender;
            System.Windows.Controls.Primitives.ToggleButton[] group = { LeftButton, CenterButton, RightButton, JustifyButton };
            // Alignment buttons pass true, so clicking the already selected one keeps it checked.
            this.SetButtonGroupSelection(clickedButton, m_SelectedAlignmentButton, group, true);
            m_SelectedAlignmentButton = clickedButton;
        }
        #endregion
        #region Eventhandler Font Toolbox
        private void OnCodeBlockClick(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Documents.TextRange textRange = new System.Windows.Documents.TextRange(this.TextBox.Selection.Start, this.TextBox.Selection.End);

            // Marks the selection as a code block: monospace font, fixed colour and 11 point size,
            // plus a zero block margin so consecutive code paragraphs sit without spacing.
            textRange.ApplyPropertyValue(System.Windows.Documents.TextElement.FontFamilyProperty, "Consolas");
            textRange.ApplyPropertyValue(System.Windows.Documents.TextElement.ForegroundProperty, "FireBrick");
            textRange.ApplyPropertyValue(System.Windows.Documents.TextElement.FontSizeProperty, 11.0);
            textRange.ApplyPropertyValue(System.Windows.Documents.Block.MarginProperty, new System.Windows.Thickness(0));
        }

        private void OnFontFamilyComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns early when no family is selected, so nothing is applied.
            if (this.FontFamilyCombo.SelectedItem == null)
                return;

            // ToString of a FontFamily gives its family name, which is then applied as the font
            // family value.
            string fontFamilyName = this.FontFamilyCombo.SelectedItem.ToString();

            TextRange selectionTextRange = new TextRange(this.TextBox.Selection.Start, this.TextBox.Selection.End);
            selectionTextRange.ApplyPropertyValue(TextElement.FontFamilyProperty, fontFamilyName);
        }

        private void OnFontSizeComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (this.FontSizeCombo.SelectedItem == null)
                return;

            // GetPropertyValue returns DependencyProperty.UnsetValue for a selection with mixed
            // sizes, and SetToolbar writes its text into this combo; that entry is cleared here
            // rather than parsed as a number.
            if (this.FontSizeCombo.SelectedItem.ToString() == "{DependencyProperty.UnsetValue}")
            {
                this.FontSizeCombo.SelectedItem = null;
                return;
            }

            double fontSize = (Convert.ToDouble(this.FontSizeCombo.SelectedItem.ToString())) * 1.0;

            TextRange selectionTextRange = new TextRange(this.TextBox.Selection.Start, this.TextBox.Selection.End);
            selectionTextRange.ApplyPropertyValue(TextElement.FontSizeProperty, fontSize);
        }

        private void OnInlineCodeClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same styling as the code block button but without the margin change, so only the
            // characters are restyled, not the paragraph spacing.
            TextRange textRange = new TextRange(this.TextBox.Selection.Start, this.TextBox.Selection.End);

            textRange.ApplyPropertyValue(TextElement.FontFamilyProperty, "Consolas");
            textRange.ApplyPropertyValue(TextElement.FontSizeProperty, 11.0);
            textRange.ApplyPropertyValue(TextElement.ForegroundProperty, "FireBrick");
        }
        #endregion
        #region Eventhandler List Toolbox
        private void OnListButtonClick(object sender, RoutedEventArgs e)
        {
            ToggleButton clickedButton = (ToggleButton)sender;
            ToggleButton[] group = { BulletsButton, NumberingButton };
            // List buttons pass false, so clicking the active one lets it stay unchecked.
            this.SetButtonGroupSelection(clickedButton, m_SelectedListButton, group, false);
            m_SelectedListButton = clickedButton;
        }
        #endregion 
        #region Eventhandler Normal Text Toolbox
        private void OnNormalTextClick(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Documents.TextRange textRange = new System.Windows.Documents.TextRange(this.TextBox.Selection.Start, this.TextBox.Selection.End);

            // Restores the control's own font, size and foreground, undoing the code styles; the
            // NaN margin replaces the zero margin set by the code block button.
            textRange.ApplyPropertyValue(TextElement.FontFamilyProperty, this.FontFamily);
            textRange.ApplyPropertyValue(TextElement.FontSizeProperty, this.FontSize);
            textRange.ApplyPropertyValue(TextElement.ForegroundProperty, this.Foreground);
            textRange.ApplyPropertyValue(Block.MarginProperty, new Thickness(Double.NaN));
        }
        #endregion
        #region Eventhandler Basic Toolbox
        private void OnTextBoxSelectionChanged(object sender, RoutedEventArgs e)
        {
            this.SetToolbar();
        }

        private void OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Marks the content as edited; this flag gates both UpdateDocumentBindings and writing
            // the file in SaveXamlRichBoxContent.
            this.m_TextHasChanged = true;
        }
        public void UpdateDocumentBindings()
        {
            // Without edits, Document already matches the box and nothing is pushed.
            if (!this.m_TextHasChanged)
                return;

            // A positive counter makes OnDocumentChanged swallow the callback raised by SetValue,
            // so the box is not reassigned its own document and the edited flag survives for the
            // next save.
            this.m_InternalUpdatePending = 2;
            this.SetValue(GnRichTextBox.DocumentProperty, this.TextBox.Document);
            // Reset after the call because no callback runs when the document reference equals the
            // current value, and a leftover count would swallow the next outside change.
            this.m_InternalUpdatePending = 0;
    }
        #endregion
        #region Privat Methods
        /// <summary>
        /// Set up some extra initializations for the FontFamilyCombo and the FontSizeCombo. This will insert all the desired
        /// font sizes in the FontSizesCombo -- you can always add more, or change it to have more appropriate font sizes
        /// </summary>
        private void Initialize()
        {
            // Items here are FontFamily objects, which lets SetToolbar select the selection's
            // family directly.
            this.FontFamilyCombo.ItemsSource = System.Windows.Media.Fonts.SystemFontFamilies; //Loading font familiy in the combobox.
            // Sizes are added as strings; OnFontSizeComboSelectionChanged parses them back to
            // numbers.
            this.FontSizeCombo.Items.Add("10");
            this.FontSizeCombo.Items.Add("12");
            this.FontSizeCombo.Items.Add("14");
            this.FontSizeCombo.Items.Add("18");
            this.FontSizeCombo.Items.Add("24");
            this.FontSizeCombo.Items.Add("36");
        }

        /// <summary>
        /// Set the toggle states of the buttons of a toggle button group for either alignment or list
        /// </summary>
        /// <param name="clickedButton">Button that has been clickd</param>
        /// <param name="currentSelectedButton">Currently selected button in group</param>
        /// <param name="buttonGroup">Button group</param>
        /// <param name="ignoreClickWhenSelected">
        /// True if a clicked button that is already selected should not result in a deselection
        /// of the button. (i.e. there should always be one button that is toggled when the group
        /// is active.
        /// </param>
        private void SetButtonGroupSelection(ToggleButton clickedButton, ToggleButton currentSelectedButton, System.Collections.Generic.IEnumerable<ToggleButton> buttonGroup, bool ignoreClickWhenSelected)
        {
            // ToggleButton flips IsChecked before raising Click, so a click on the already
            // selected button has unchecked it by now. Example: clicking Center while Center is
            // selected unchecks it; with ignoreClickWhenSelected true it is set back to checked,
            // with false it stays off.
            if (clickedButton == currentSelectedButton)
            {
                if (ignoreClickWhenSelected)
                {
                    // Toggle button cannot be deselected by clicking it
                    clickedButton.IsChecked = true;
                }
                return;
            }

            // Reset all toggle button
            foreach (ToggleButton tb in buttonGroup)
            {
                // Unchecks every button, the clicked one included, before checking the clicked
                // one, so exactly one button in the group ends up checked.
                tb.IsChecked = false;
            }

            // Set new toggle button
            clickedButton.IsChecked = true;
        }

        /// <summary>
        /// This will set the state of the toolbar buttons Bold,Italic, AlignLeft buttons etc based on the selected text. It basically will
        /// pull of the formatting properties of the currently selected text and appropriately set the toolbar button states. This way
        /// for example, you would be able to tell if the text you selected is bold or italics or underlined, etc.
        /// </summary>
        private void SetToolbar()
        {
            // Runs on every selection change, including caret moves with an empty selection.
            System.Windows.Documents.TextRange textrRange = new System.Windows.Documents.TextRange(this.TextBox.Selection.Start, this.TextBox.Selection.End);

            var fontFamily = textrRange.GetPropertyValue(System.Windows.Documents.TextElement.FontFamilyProperty);
            // Assigning SelectedItem raises OnFontFamilyComboSelectionChanged, which applies the
            // same family back to the selection.
            this.FontFamilyCombo.SelectedItem = fontFamily;

            var fontSize = textrRange.GetPropertyValue(System.Windows.Documents.TextElement.FontSizeProperty);
            // For mixed sizes this writes the UnsetValue text that OnFontSizeComboSelectionChanged
            // filters out.
            this.FontSizeCombo.Text = fontSize.ToString();

            // Bold, italic and underline are refreshed only for a non-empty selection; a bare
            // caret leaves their last state.
            if (!string.IsNullOrEmpty(textrRange.Text))
            {
                this.BoldButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.TextElement.FontWeightProperty).Equals(System.Windows.FontWeights.Bold);
                this.ItalicButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.TextElement.FontStyleProperty).Equals(System.Windows.FontStyles.Italic);
                this.UnderlineButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.Inline.TextDecorationsProperty).Equals(System.Windows.TextDecorations.Underline);
            }

            // Each alignment button is checked only if the whole selection has that alignment;
            // mixed alignments leave all four unchecked. These assignments do not update
            // m_SelectedAlignmentButton.
            this.LeftButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.FlowDocument.TextAlignmentProperty).Equals(System.Windows.TextAlignment.Left);
            this.CenterButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.FlowDocument.TextAlignmentProperty).Equals(System.Windows.TextAlignment.Center);
            this.RightButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.FlowDocument.TextAlignmentProperty).Equals(System.Windows.TextAlignment.Right);
            this.JustifyButton.IsChecked = textrRange.GetPropertyValue(System.Windows.Documents.FlowDocument.TextAlignmentProperty).Equals(System.Windows.TextAlignment.Justify);

        }

        private static void CreateDirectory(string filename)
        {
            // Null, empty or whitespace names are skipped without creating anything.
            if (string.IsNullOrEmpty(filename) || string.IsNullOrWhiteSpace(filename))
                return;

            // Only the folder part of the path is created; the file itself is left to the caller.
            var dir = Path.GetDirectoryName(filename);

            if (!Directory.Exists(dir))
            {
                AppDataContext.CreateDirectory(dir);
            }
        }

        private void LoadXamlDocument(BrarerixSDCardProject project)
        {
            try
            {
                // LocationOtherDatenPath names the XAML file; its folder is created first so a
                // later save can write there.
                var xamlPath = project.LocationOtherDatenPath;

                CreateDirectory(xamlPath);

                if (File.Exists(xamlPath))
                {
                    FileStream fs = new FileStream(xamlPath, FileMode.Open);

                    // A file whose root is not a FlowDocument yields null and leaves the current
                    // content in place.
                    var flowDoc = XamlReader.Load(fs) as FlowDocument;
                    fs.Close();

                    if (flowDoc != null)
                    {
                        this.TextBox.Document = flowDoc;
                        // Cleared after the assignment, so loaded content does not count as an
                        // edit and is not written back until changed.
                        m_TextHasChanged = false;
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure, including a XAML parse error, is logged and the box keeps its
                // previous document.
                BrarerixLogger.LogBook.LogEntry("load_xaml_content(2020(TER40)", e);
            }
        }

        private void project_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change on the project, whatever its name, triggers a save attempt; a
            // sender of another type becomes null and the save returns at once.
            var project = sender as BrarerixSDCardProject;

            try
            {
                SaveXamlRichBoxContent(project);
            }
            catch (Exception exc)
            {
                BrarerixLogger.LogBook.LogEntry("save_xaml_content(2020(TER40)", exc);
            }
        }

        private void SaveXamlRichBoxContent(BrarerixSDCardProject project)
        {
            if (project == null)
                return;

            // Writes only when the project reports IsItemAdded and the text was edited since the
            // last load or save.
            if (project.IsItemAdded && this.m_TextHasChanged)
            {
                var xamlPath = project.LocationOtherDatenPath;

                CreateDirectory(xamlPath);

                // FileMode.Create overwrites an existing file.
                FileStream fs = new FileStream(xamlPath, FileMode.Create);
                System.Windows.Markup.XamlWriter.Save(this.TextBox.Document, fs);
                fs.Close();

                // Cleared after writing, so repeated PropertyChanged events do not rewrite an
                // unchanged document.
                m_TextHasChanged = false;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading and automatic saving happen only when the DataContext is a
            // BrarerixSDCardProject; with any other context the file is neither read nor written.
            var project = this.DataContext as BrarerixSDCardProject;
            if (project != null)
            {
                project.PropertyChanged += project_PropertyChanged;
                LoadXamlDocument(project);
            }
        }

        /// <summary>
        /// Counts internal Document writes that OnDocumentChanged must skip; only
        /// UpdateDocumentBindings sets it above zero.
        /// </summary>
        private int m_InternalUpdatePending = 0; //flag to indicate that we are pending an update of our Document property

        /// <summary>
        /// Static, so the remembered selection is shared by all GnRichTextBox instances; it starts
        /// null, so the first click in a group goes to the reset branch.
        /// </summary>
        private static System.Windows.Controls.Primitives.ToggleButton m_SelectedAlignmentButton;
        private static System.Windows.Controls.Primitives.ToggleButton m_SelectedListButton;
        //true if the text has changed
        private bool m_TextHasChanged = false;

        #endregion 
        }
    }
