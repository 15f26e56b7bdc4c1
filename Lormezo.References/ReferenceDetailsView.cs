namespace Lormezo.References
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Threading;
  using System.Web;
  using System.Windows.Forms;
  using CommonControls.Controls;
  using DevComponents.DotNetBar;
  using log4net;
  using lormeZo.Infrastructure;
  using lormeZo.Infrastructure.Interfaces;
  using lormeZo.Service.Contracts.Data;
  using Lormezo.Core;
  using Lormezo.References.resources;
  using Utilities;
  using CommonControls;

  /// <summary>
  /// Displays details from a Reference, also used to edit a Reference.
  /// </summary>
  public partial class ReferenceDetailsView : UserControl, IEditableView
  {
    #region Variables

    /// <summary>
    /// Font size used for the title text in the details view.
    /// </summary>
    private const int MaxDetailTextLength = 400;
    /// <summary>
    /// For logging.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(ReferenceDetailsView));
    /// <summary>
    /// For displaying localized ReferenceTypes.
    /// </summary>
    private static ArrayList allReferences = new ArrayList(Enum.GetValues(typeof(ReferenceType)));
    /// <summary>
    /// Controls UpdateButtons events.
    /// </summary>
    public event EventHandler OnUpdateButtons;
    /// <summary>
    /// Control OpenArticle, if a user clicks on an Article in the context panel.
    /// </summary>
    public event EventHandler<ArticleEventArgs> OpenArticle;

    /// <summary>
    /// Lormezo Project of this class instance.
    /// </summary>
    private Lormezo.Core.IProjectController projectController;
    /// <summary>
    /// Control OpenTag event.
    /// </summary>
    public event EventHandler<TagEventArgs> OpenTag;
    /// <summary>
    /// Control OpenFiles event.
    /// </summary>
    public event EventHandler<FileEventArgs> OpenFile;
    /// <summary>
    /// Control DirtyChanged event.
    /// </summary>
    public event EventHandler DirtyChanged;
    /// <summary>
    /// Reference of this class instance.
    /// </summary>
    private Reference reference;
    /// <summary>
    /// Control the IsEditing.
    /// </summary>
    private bool isEditing;
    /// <summary>
    /// To suppress tag update when loading the Reference.
    /// </summary>
    private bool suspendTagUpdate;
    /// <summary>
    /// Control the IsDirty.
    /// </summary>
    private bool isDirty;
    /// <summary>
    /// Control the IsCreating.
    /// </summary>
    private bool isCreating;

    #endregion

    #region Properties

    /// <summary>
    /// Return the Reference of this class instance.
    /// </summary>
    public Reference Reference
    {
      get { return reference; }
      set
      {
        reference = value;
        RefreshReferenceDetails();
      }
    }

    /// <summary>
    /// Return or set the Lormezo Project of this class instance.
    /// </summary>
    private Lormezo.Core.IProjectController ProjectController
    {
      get { return projectController; }
      set
      {
        projectController = value;
        editFilesGrid.ProjectController = projectController;
        editTagsGrid.ProjectController = projectController;
      }
    }

    /// <summary>
    /// Return or set the IsDirty. If value is changed, Update DirtyChanged event and the buttons.
    /// </summary>
    public bool IsDirty
    {
      get { return isDirty; }
      set
      {
        if (isDirty != value)
        {
          isDirty = value;
          if(DirtyChanged != null)
            DirtyChanged(this,EventArgs.Empty);
          UpdateButtons();
        }
      }
    }

    /// <summary>
    /// Is the user creating a new Reference.
    /// </summary>
    public bool IsCreating
    {
      get { return isCreating; }
    }

    /// <summary>
    /// Return or set IsEditing. Depending on value, Displays an edit panel, or detail panel.
    /// </summary>
    public bool IsEditing
    {
      get { return isEditing; }
      set
      {
        // IsEditing is compared with value here, so the recursive IsEditing = false in the catch
        // block changes nothing while isEditing is still false, and it returns at once.
        if (IsEditing != value)
        {
          //First start or end editing in projectController.
          if (value)
          {
            // Without edit rights the request is silently ignored and the view stays read-only.
            if (!projectController.UserCanEditReferences)
              return;
            try
            { 
              projectController.BeginEditingReference(reference.Id);
              // isEditing is only set after BeginEditingReference returns. If the lock fails, the
              // view never enters edit mode, and EndEditingReference is not needed.
              isEditing = value; // set editing AFTER the locking operation was successful
            }
            catch (ItemLockedException ile)
            {
              MessageBoxEx.Show(String.Format(ReferencesStrings.ReferenceLocked, ile.LockedUserId),
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              IsEditing = false;
              return;
            }
          }

          // This also runs when leaving edit mode. The controls are refreshed from the reference,
          // so unsaved edits are discarded from view and the dirty flag is reset.
          isEditing = value;
          RefreshReferenceDetails();
          IsDirty = false;
          // Grids get the reference as their container only while editing; see
          // UpdateGridContainer.
          UpdateGridContainer();
          UpdateButtons();
        }
      }
    }

    private void UpdateGridContainer()
    {
      if (isEditing)
      {
        // New references could have no id and become displayed after edit is finished.
        // Consequently, tag and file grids could not work correctly; so they must be set now!
        editFilesGrid.FileContainer = reference;
        editTagsGrid.TagContainer = reference;
        return;
      }
      // When just displaying, set referenced container to null!
      editFilesGrid.FileContainer = null;
      editTagsGrid.TagContainer = null;
    }
    #endregion

    #region Constructor
    
    /// <summary>
    /// The empty constructor needed to enter properties in the designer.
    /// </summary>
    private ReferenceDetailsView()
    {
      // All panels start hidden. RefreshReferenceDetails decides which ones become visible once a
      // reference and the editing state are known.
      InitializeComponent();
      expandableSplitter.SplitPosition = Settings.Default.ReferenceDetailsContextPanelHeight;
      detailsTableLayoutPanel.Visible = contextItemPanel.Visible = editSuperTabControl.Visible =
        expandableSplitter.Visible = editPanel.Visible = false;
    }
    
    /// <summary>
    /// Constructor for creating a new Reference.
    /// </summary>
    /// <param name="projectController"></param>
    public ReferenceDetailsView(Lormezo.Core.IProjectController projectController)
      : this()
    {
      ProjectController = projectController;      
      // A new reference starts in edit mode with no lock. isEditing is set directly so that the
      // IsEditing setter, which would call BeginEditingReference, is bypassed.
      isCreating = true;
      isEditing = true;
      reference = new Reference();
      UpdateGridContainer();
      // A new reference counts as unsaved from the start, even before any field is typed.
      IsDirty = true;
    }

    /// <summary>
    /// Constructor for displaying an existing reference.
    /// </summary>
    /// <param name="reference"></param>
    /// <param name="projectController"></param>
    public ReferenceDetailsView(Reference reference, Lormezo.Core.IProjectController projectController)
      : this()
    {
      ProjectController = projectController;      
      isEditing = false;
      // The property setter is used, not the field, so RefreshReferenceDetails runs and fills the
      // read-only display.
      Reference = reference;
    }

    #endregion

    #region Update UI

    /// <summary>
    /// Used to update the dialog buttons, if any.
    /// </summary>
    protected void UpdateButtons()
    {
      if (OnUpdateButtons != null)
        OnUpdateButtons(this, EventArgs.Empty);
    }

    #endregion

    #region Save

    private static string FixString(string s)
    {
      if (String.IsNullOrEmpty(s))
        return s;
      // Vertical tab is already dropped by the filter below, since it is below 32, so this Replace
      // is only an early pass.
      s = s.Replace("\v", string.Empty); // vertical tab
      StringBuilder sb = new StringBuilder();
      foreach (char c in s)
        if (
          (c > 31 && c < '\uFFFE') // Valid XML chars
          || c == '\t' 
          || c == '\n' 
          || c == '\r' 
          || c == '€') // As in Reference VDF-Handbuch Digitale Filmtechnik
          sb.Append(c);
      return sb.ToString();
    }

    /// <summary>
    /// Save the Reference.
    /// </summary>
    public void Save()
    {
      //Modify reference and save to server.    

      // Read info from controls and write into reference.
      ReferenceType rt = (ReferenceType)allReferences[typeComboBox.SelectedIndex];
      // FixString is applied only to authors, title and secondary title. Every other field is
      // stored exactly as typed.
      reference.SetAuthors(FixString(authorTextBox.Text));
      reference.ReferenceType = rt;
      reference.Title = FixString(titleTextBox.Text);
      reference.Tag = tagTextBox.Text;

      reference.SecondaryTitle = FixString(secondaryTitletextBox.Text);
      reference.PlacePublished = cityTextBox.Text;
      reference.Publisher = publisherTextBox.Text;
      reference.Volume = volumeTextBox.Text;
      reference.Pages = pagesTextBox.Text;
      reference.Section = sectionTextBox.Text;
      reference.Edition = editionTextBox.Text;
      reference.ISBN_ISSN = isbnTextBox.Text;
      reference.URL = urlTextBox.Text;
      reference.Number = numberTextBox.Text;

      // An unchecked date input means "no value": the field is stored as null, not as the
      // control's current value.
      if (dateTimeInput.LockUpdateChecked)
        reference.Date = dateTimeInput.Value;
      else
        reference.Date = null;
    
      if(accessDateTimeInput.LockUpdateChecked)
        reference.AccessDate = accessDateTimeInput.Value;
      else
        reference.AccessDate  = null;

      // The year is stored as a decimal string of the integer input, for example 2011 becomes
      // "2011".
      if (yearIntegerInput.LockUpdateChecked)
        reference.Year = yearIntegerInput.Value.ToString();
      else
        reference.Year = null;

      reference.Notes = referenceNotesTextBox.Text;

      reference.Custom1 = custom1TextBox.Text;
      reference.Custom2 = custom2TextBox.Text;

      // Save cover.
      if (coverPictureBox.Image != null)
        projectController.SaveReferenceCover(reference.Id, coverPictureBox.Image);
      else if (!IsCreating)
        projectController.DeleteReferenceCover(reference.Id);

      reference.Abstract = abstractTextBox.Text;
      // Tags and Files are already updated in reference objects by grids, so no save required.

      // Must be last, because changes could affect other objects, too.
      editTagsGrid.Save();
      editFilesGrid.Save();
      if (IsCreating)
      {
        projectController.AddReference(reference);
        isCreating = false;
      }
      else
        projectController.UpdateReference(reference);

      IsDirty = false;
    }

    public void SaveAndClose()
    {
      // The order matters. Save first, then leave edit mode, which refreshes from the saved
      // reference. isCreating is cleared afterwards, and the lock is released last.
      Save();
      IsEditing = false;
      isCreating = false;
      projectController.EndEditingReference(reference.Id);
    }

    public string TabTitle
    {
      get { return reference.ShortTitle; }
    }

    #endregion

    #region Cancel

    /// <summary>
    /// Cancel the editing.
    /// </summary>
    /// <returns></returns>
    public bool Cancel()
    {
      // Must cancel editing in file and tag grids, to unlock underlying files/articles.
      editFilesGrid.Cancel();
      editTagsGrid.Cancel();

      if (IsEditing)
      {
        IsEditing = false;
        // Releases the lock taken in the IsEditing setter. IsEditing is already false here, so the
        // setter does not do it.
        projectController.EndEditingReference(reference.Id);
      }
      IsDirty = false;
      return true;
    }

    #endregion

    #region Show

    private void RefreshReferenceDetails()
    {
      log.Debug("RefreshReferenceDetails - start");
      // Layout is suspended on all three containers so that switching panel visibility and filling
      // controls causes a single relayout.
      this.SuspendLayout();
      detailsTableLayoutPanel.SuspendLayout();
      editPanel.SuspendLayout();

      // If editing now: show edit panel, else show only details.
      detailsTableLayoutPanel.Visible = contextItemPanel.Visible = !isEditing;
      editPanel.Visible = editSuperTabControl.Visible = isEditing;
      // The splitter is forced visible while editing. In display mode ShowReferenceDetails sets it
      // from whether any context items exist.
      if (isEditing && !expandableSplitter.Visible)
        expandableSplitter.Visible = true;

      // Write Reference info.
      if (reference != null)
      {
        if (isEditing)
          UpdateReferenceControls();
        else
          ShowReferenceDetails();
      }

      editPanel.ResumeLayout();
      detailsTableLayoutPanel.ResumeLayout();
      this.ResumeLayout();
      log.Debug("RefreshReferenceDetails - done");
    }

    /// <summary>
    /// Update Reference editing controls for editing.
    /// </summary>
    private void UpdateReferenceControls()
    {
      // Order matters. InitializeControls resets the combo and date defaults, and FillReference
      // then overwrites them with the reference's values.
      InitializeControls();
      FillReference();
    }

    /// <summary>
    /// Fill reference details into controls.
    /// </summary>
    private void FillReference()
    {
      // Display note info.
      if (reference != null)
      {
        // Suspend tag change, because tags should not be changed while loading reference.
        suspendTagUpdate = true;

        // Match reference type with displayed string and select it in combo box.
        int referenceIndex = allReferences.IndexOf(reference.ReferenceType);
        // allReferences holds every enum value in declaration order, and the combo lists the same
        // values up to Undefined, so the enum index equals the combo index. A type at or after
        // Undefined gives an index with no combo entry.
        typeComboBox.SelectedIndex = referenceIndex;

        // Update Reference info.
        tagTextBox.Text = reference.Tag;
        authorTextBox.Text = reference.AuthorsString;
        titleTextBox.Text = reference.Title;
        secondaryTitletextBox.Text = reference.SecondaryTitle;
        cityTextBox.Text = reference.PlacePublished;
        publisherTextBox.Text = reference.Publisher;
        volumeTextBox.Text = reference.Volume;
        pagesTextBox.Text = reference.Pages;
        sectionTextBox.Text = reference.Section;
        editionTextBox.Text = reference.Edition;
        isbnTextBox.Text = reference.ISBN_ISSN;
        downloadDetailsByIsbnButton.Enabled = Network.IsConnectedToInternet() && IsValidIsbn;
        urlTextBox.Text = reference.URL;
        numberTextBox.Text = reference.Number;
        // The value is only assigned when present. The checkbox then records whether the field has
        // a value at all.
        if (reference.Date != null) dateTimeInput.Value = (DateTime)reference.Date;
        dateTimeInput.LockUpdateChecked = (reference.Date != null);
        if (reference.AccessDate != null) accessDateTimeInput.Value = (DateTime)reference.AccessDate;
        accessDateTimeInput.LockUpdateChecked = (reference.AccessDate != null);
        // Year is parsed as an integer. A non-numeric stored year throws here.
        if (reference.Year != null) yearIntegerInput.Value = int.Parse(reference.Year);
        yearIntegerInput.LockUpdateChecked = (reference.Year != null);
        custom1TextBox.Text = reference.Custom1;
        custom2TextBox.Text = reference.Custom2;

        if (!string.IsNullOrEmpty(reference.Abstract))
        {
          // Stored abstracts may use bare LF; the text box needs CR LF for line breaks to show.
          abstractTextBox.Text = reference.Abstract.Replace("\n", "\r\n");
        }
        else
        {
          abstractTextBox.Text = "";
        }

        // Load cover or clear it.
        coverPictureBox.Image = projectController.GetReferenceCover(reference.Id);

        // Enable tag update again.
        suspendTagUpdate = false;
        // Note that we need to update tags.
        if (reference.Tag == null)
          UpdateTag();

        idTextBox.Text = reference.Id;
        referenceNotesTextBox.Text = reference.Notes;
        UpdateDateAndUserLabels();
      }
    }
    
    private void UpdateDateAndUserLabels()
    {
      if (reference != null)
      {
        // Use a general date format that does not exclude any important information.
        modifyDateLabel.Text = reference.ModifyDate.ToString("ddd, dd MMM yyyy HH:mm:ss");
        modifyUserLabel.Text = projectController.GetUsernameById(reference.ModifyUser);
        createDateLabel.Text = reference.CreateDate.ToString("ddd, dd MMM yyyy HH:mm:ss");
        createUserLabel.Text = projectController.GetUsernameById(reference.CreateUser);
      }
    }

    /// <summary>
    /// Fill references into list of allReferences; needed to write correct reference identifier into file (tag).
    /// </summary>
    private void InitializeControls()
    {
      typeComboBox.Items.Clear();
      foreach (ReferenceType rt in Enum.GetValues(typeof(ReferenceType)))
      {
        // The loop stops at Undefined, so only enum values declared before it appear in the combo.
        // This keeps the combo index equal to the allReferences index.
        if (rt == ReferenceType.Undefined) break; // Break from loop at first undefined value.
        // Falls back to the enum name when no localized string exists.
        string s = ReferencesStrings.ResourceManager.GetString(rt.ToString());
        if(s == null)
          s = rt.ToString();
        typeComboBox.Items.Add(s);
      }

      // The combo is reset to the first type here. Setting the index raises SelectedIndexChanged,
      // which rebuilds the field layout and marks the view dirty.
      typeComboBox.SelectedIndex = 0;
      yearIntegerInput.Value = DateTime.Now.Year;
      yearIntegerInput.LockUpdateChecked = true;
      accessDateTimeInput.LockUpdateChecked = false;
      dateTimeInput.LockUpdateChecked = false;
      accessDateTimeInput.Value = DateTime.Now;
      dateTimeInput.Value = DateTime.Now;

      // Initialize place published, publisher and author text boxes with all values used in references in this project.
      AutoCompleteStringCollection placePublishedSource = new AutoCompleteStringCollection();
      AutoCompleteStringCollection publisherSource = new AutoCompleteStringCollection();
      AutoCompleteStringCollection authorSource = new AutoCompleteStringCollection();
      AutoCompleteStringCollection secondaryTitleSource = new AutoCompleteStringCollection();
      // Autocomplete lists are rebuilt from every reference in the project each time editing
      // starts. Secondary titles are collected only from magazine references.
      foreach (Reference r in projectController.ReferenceController.References)
      {
        if (r.Authors != null && r.Authors.Count > 0)
          authorSource.Add(r.AuthorsString);
        if (!String.IsNullOrEmpty(r.PlacePublished))
          placePublishedSource.Add(r.PlacePublished);
        if (!String.IsNullOrEmpty(r.Publisher))
          publisherSource.Add(r.Publisher);
        if (r.ReferenceType == ReferenceType.Magazin
          && !string.IsNullOrEmpty(r.SecondaryTitle))
          secondaryTitleSource.Add(r.SecondaryTitle);
      }
      authorTextBox.AutoCompleteCustomSource = authorSource;
      cityTextBox.AutoCompleteCustomSource = placePublishedSource;
      publisherTextBox.AutoCompleteCustomSource = publisherSource;
      secondaryTitletextBox.AutoCompleteCustomSource = secondaryTitleSource;
      // Autocomplete for the secondary title stays off here. DisplayItemsForReferenceType turns it
      // on only for magazines.
      secondaryTitletextBox.AutoCompleteMode = AutoCompleteMode.None;
        // To not distract the user with repeating secondaryTitle, which is mainly the same for a group of articles.
    }

    /// <summary>
    /// Depending on selected reference type, displays only fields that are needed.
    /// </summary>
    private void DisplayItemsForReferenceType()
    {
      editFlowLayoutPanel.SuspendLayout();
      // The panel is shrunk before clearing. The layout is then rebuilt from scratch when
      // ResumeLayout(true) runs.
      editFlowLayoutPanel.Size = new Size(10, 10); // Must be large enough, because fields exceed dimensions, else not all fields are updated when activated.
      editFlowLayoutPanel.Controls.Clear();
      ReferenceType rt = (ReferenceType) allReferences[typeComboBox.SelectedIndex];

      // Make sure, only the correct, secondary title autocompletion is active.
      secondaryTitletextBox.AutoCompleteMode = AutoCompleteMode.None;

      // Show/Hide title button.
      titleLabel.Visible = (rt != ReferenceType.Web);
      webTitleButton.Visible = !titleLabel.Visible;

      // Always display typeFlowLayoutPanel
      editFlowLayoutPanel.Controls.Add(typeFlowLayoutPanel);
      // Display general fields: author, title or year.
      editFlowLayoutPanel.Controls.Add(authorPanel);
      editFlowLayoutPanel.Controls.Add(titlePanel);
      editFlowLayoutPanel.Controls.Add(yearPanel);

      // Display special fields.
      switch (rt)
      {
        case ReferenceType.Buch:
          editFlowLayoutPanel.Controls.Add(secondaryTitlePanel);
          secondaryTitleLabel.Text = ReferencesStrings.SecondaryTitle + @":";
          editFlowLayoutPanel.Controls.Add(publisherPanel);
          editFlowLayoutPanel.Controls.Add(cityPanel);
          editFlowLayoutPanel.Controls.Add(volumePanel);
          editFlowLayoutPanel.Controls.Add(pagesPanel);
          editFlowLayoutPanel.Controls.Add(editionPanel);
          editFlowLayoutPanel.Controls.Add(isbnPanel);
          isbnLabel.Text = ReferencesStrings.ISBN + @":";
          editFlowLayoutPanel.Controls.Add(urlPanel);
          editFlowLayoutPanel.Controls.Add(coverFlowLayoutPanel);
          break;
        case ReferenceType.Magazin:
          editFlowLayoutPanel.Controls.Add(secondaryTitlePanel);
          secondaryTitleLabel.Text = ReferencesStrings.Magazine + @":";
          editFlowLayoutPanel.Controls.Add(volumePanel);
          editFlowLayoutPanel.Controls.Add(numberPanel);
          numberLabel.Text = ReferencesStrings.IssueNumber + @":";
          editFlowLayoutPanel.Controls.Add(pagesPanel);
          editFlowLayoutPanel.Controls.Add(editionPanel);
          editFlowLayoutPanel.Controls.Add(datePanel);
          editFlowLayoutPanel.Controls.Add(isbnPanel);
          isbnLabel.Text = ReferencesStrings.ISSN + @":";
          editFlowLayoutPanel.Controls.Add(urlPanel);
          editFlowLayoutPanel.Controls.Add(coverFlowLayoutPanel);
          secondaryTitletextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
          break;
        case ReferenceType.Web:
          editFlowLayoutPanel.Controls.Add(urlPanel);
          editFlowLayoutPanel.Controls.Add(accessDatePanel);
          editFlowLayoutPanel.Controls.Add(publisherPanel);
          editFlowLayoutPanel.Controls.Add(cityPanel);
          editFlowLayoutPanel.Controls.Add(coverFlowLayoutPanel);
          // Web sources always get an access date. The box is switched on whenever this type is
          // shown.
          accessDateTimeInput.LockUpdateChecked = true;
          break;
        case ReferenceType.Video:
          editFlowLayoutPanel.Controls.Add(secondaryTitlePanel);
          secondaryTitleLabel.Text = ReferencesStrings.SecondaryTitle + @":";
          editFlowLayoutPanel.Controls.Add(cityPanel);
          editFlowLayoutPanel.Controls.Add(datePanel);
          editFlowLayoutPanel.Controls.Add(custom1Panel);
          editFlowLayoutPanel.Controls.Add(custom2Panel);
          editFlowLayoutPanel.Controls.Add(notesPanel);
          editFlowLayoutPanel.Controls.Add(coverFlowLayoutPanel);
          break;
        case ReferenceType.Fernsehen:
          editFlowLayoutPanel.Controls.Add(secondaryTitlePanel);
          secondaryTitleLabel.Text = ReferencesStrings.SecondaryTitle + @":";
          editFlowLayoutPanel.Controls.Add(cityPanel);
          editFlowLayoutPanel.Controls.Add(publisherPanel);
          editFlowLayoutPanel.Controls.Add(numberPanel);
          editFlowLayoutPanel.Controls.Add(editionPanel);
          editFlowLayoutPanel.Controls.Add(datePanel);
          editFlowLayoutPanel.Controls.Add(urlPanel);
          editFlowLayoutPanel.Controls.Add(coverFlowLayoutPanel);
          break;
        case ReferenceType.Kapitelbuch:
          editFlowLayoutPanel.Controls.Add(secondaryTitlePanel);
          secondaryTitleLabel.Text = ReferencesStrings.BookTitle + @":";
          editFlowLayoutPanel.Controls.Add(publisherPanel);
          editFlowLayoutPanel.Controls.Add(cityPanel);
          editFlowLayoutPanel.Controls.Add(volumePanel);
          editFlowLayoutPanel.Controls.Add(pagesPanel);
          editFlowLayoutPanel.Controls.Add(sectionPanel);
          editFlowLayoutPanel.Controls.Add(editionPanel);
          editFlowLayoutPanel.Controls.Add(isbnPanel);
          isbnLabel.Text = ReferencesStrings.ISBN + @":";
          editFlowLayoutPanel.Controls.Add(urlPanel);
          // Chapters do not have covers (title was used as a surrogate).
          break;
      }

      editFlowLayoutPanel.Controls.Add(abstractFlowLayoutPanel);
      // notesPanel is already added for Video. Adding it again moves it to this position, so it
      // still appears only once.
      editFlowLayoutPanel.Controls.Add(notesPanel);

      // Include tags.
      editFlowLayoutPanel.Controls.Add(tagFlowLayoutPanel);

      // Set tab index, starting after selecting reference type.
      int i = 2;
      foreach(Control c in  editFlowLayoutPanel.Controls)
      {
        c.TabIndex = i;
        if (i == 1) c.Focus();
        i += 1;
      }
      // Must be last or it will not work.
      editFlowLayoutPanel.ResumeLayout(true);
    }

    #endregion

    #region Detail User Interface

    private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      DisplayItemsForReferenceType();
      IsDirty = true;
    }

    private void UpdateTag()
    {
      // Skipped while FillReference loads values, so loading never rewrites a stored key.
      if (suspendTagUpdate)
        return;

      string currentUpdatedTag = tagTextBox.Text;
      DateTime? date =null;
      DateTime? accessDate = null;

      // Date and access date are passed only when their checkbox is on; an unchecked date reaches
      // GenerateTag as null.
      if (dateTimeInput.LockUpdateChecked)
        date = dateTimeInput.Value;

      if (accessDateTimeInput.LockUpdateChecked)
        accessDate = accessDateTimeInput.Value;

      var newGeneratedTag = projectController.ReferenceController.GenerateTag(
        authorTextBox.Text, titleTextBox.Text, secondaryTitletextBox.Text, 
        yearIntegerInput.Value.ToString(), date, accessDate);

      // If the current tag (what user sees) is empty or the new tag does not start
      // with the current tag - use the new generated tag.
      if (!(currentUpdatedTag != null && currentUpdatedTag.Length > 0 && newGeneratedTag.StartsWith(currentUpdatedTag)))
      {
        tagTextBox.Text = newGeneratedTag;
        IsDirty = true;
      }
     
    }

    #endregion

    #region Display Details

    private void ShowReferenceDetails()
    {
      // Show cover.
      AddCover();

      // The document is cleared first, then built top to bottom. Each Append call writes at the
      // current caret, so the call order is the order of the text.
      ResetTextControl();
      AddAuthorText();
      AddTitleText();
      AddSubText();
      AddIsbn();
      AddUrl();
      AddTextWithHeader(ReferenceDetailsViewStrings.Volume, reference.Volume);
      AddTextWithHeader(ReferenceDetailsViewStrings.Pages, reference.Pages);
      AddTextWithHeader(ReferenceDetailsViewStrings.Section, reference.Section);
      AddTextWithHeader(ReferenceDetailsViewStrings.Edition, reference.Edition);
      AddTextWithHeader(ReferenceDetailsViewStrings.Number, reference.Number);
      AddTextWithHeader(ReferenceDetailsViewStrings.Custom1, reference.Custom1);
      AddTextWithHeader(ReferenceDetailsViewStrings.Custom2, reference.Custom2);
      AddAbstract();
      AddNotes();

      // Show context.
      contextItemPanel.SuspendLayout();
      contextItemPanel.BeginUpdate();
      contextItemPanel.Items.Clear();
      
      bool tagContextVisible = ContextHelper.AddTagsContextItems(reference, contextItemPanel, 
        resources.ReferencesStrings.Tags, OpenTag);
      bool fileContextVisible = ContextHelper.AddFilesContextItems(reference, contextItemPanel, 
        resources.ReferenceDetailsViewStrings.Files, projectController, OpenFile);
      List<ArticleEntry> articles = projectController.GetArticlesWithReference(reference.Id).ConvertAll(a => a.ToArticleEntry());
      bool articleContextVisible = ContextHelper.AddArticlesContextItems(articles, contextItemPanel, 
        resources.ReferenceDetailsViewStrings.ReferenceArticles, OpenArticle);

      contextItemPanel.EndUpdate();
      contextItemPanel.ResumeLayout();
      // The context panel and splitter are shown only when at least one of tags, files or articles
      // produced items.
      expandableSplitter.Visible = contextItemPanel.Visible = (tagContextVisible || fileContextVisible || articleContextVisible);
    }
    
    private bool AddFilesContextItems()
    {
      return false;
    }

    /// <summary>
    /// If this reference type has a cover, display it.
    /// </summary>
    private void AddCover()
    {
      Image img = projectController.GetReferenceCover(reference.Id);
      if (img != null)
      {
        coverImage.Image = img;
        coverImage.Visible = true;
      }
      else
      {
        coverImage.Visible = false;
      }
    }

    /// <summary>
    /// Add Abstract.
    /// </summary>
    private void AddAbstract()
    {
      AddTextWithHeader(ReferenceDetailsViewStrings.Abstract, reference.Abstract, false);
    }

    /// <summary>
    /// Add Notes.
    /// </summary>
    private void AddNotes()
    {
      AddTextWithHeader(ReferenceDetailsViewStrings.Notes, reference.Notes, false);
    }

    /// <summary>
    /// Add ISBN.
    /// </summary>
    private void AddIsbn()
    {
      AddTextWithHeader(ReferenceDetailsViewStrings.ISBN, reference.ISBN_ISSN);
    }

    /// <summary>
    /// Add URL, if it is not in sub text.
    /// </summary>
    private void AddUrl()
    {
      if (reference.ReferenceType != ReferenceType.Web && !string.IsNullOrEmpty(reference.URL))
      {
        AppendText(ReferenceDetailsViewStrings.Url + ":", 0, true);
        TextControlUtilities.HyperlinkTools.InsertHyperlink(textControl, reference.URL, reference.URL, false);
        AppendText(Environment.NewLine, 1);
      }
    }

    /// <summary>
    /// Add text like ISBN, abstract, etc. to display; if not null or empty.
    /// </summary>
    /// <param name="header"></param>
    /// <param name="text"></param>
    /// <param name="singleLine"></param>
    private void AddTextWithHeader(string header, string text, bool singleLine = true)
    {
      if (!string.IsNullOrEmpty(text))
      {
        if (singleLine)
        {
          AppendText(header + ":", 0, true);
          AppendText(text, 2);
        }
        else
        {
          AppendText(header, 1, true);
          StringBuilder sb = new StringBuilder();
          sb.Append(text);
          sb.Append(".");
          AppendText(sb, 2);
        }
      }
    }

    /// <summary>
    /// Append a new line to the textControl.
    /// If newLines is > 0 it is used as the appended numer of NewLines;
    /// newLines is not used, else one space is inserted.
    /// isBold is used to display text in bold, if true.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="newLines"></param>
    /// <param name="isBold"></param>
    private void AppendText(string text, int newLines = 1, bool isBold = false)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(text);
      AppendText(sb, newLines, isBold);
    }

    /// <summary>
    /// Append a new line to the textControl.
    /// If newLines is > 0 it is used as the appended numer of NewLines;
    /// newLines is not used, else one space is inserted.
    /// isBold is used to display text in bold, if true.
    /// </summary>
    /// <param name="sb"></param>
    /// <param name="newLines"></param>
    /// <param name="isBold"></param>
    /// <param name="fontSize"></param>
    private void AppendText(StringBuilder sb, int newLines = 1, bool isBold = false, int fontSize = 0)
    {
      int oldPosition;
      int increment;

      // Store selection start and add text at this position.
      oldPosition = textControl.Selection.Start;
      // increment counts the characters after the visible text. That is the trailing space, or the
      // line breaks, plus one. The bold or size range is sb.Length minus this value.
      increment = 1; // Increment is always 1 (normal) as a second new line is added in newLines == 0 case.
      if (newLines > 0) // Append a new line if newLines > 0 and increment again.
      {
        // Each newline appended here is Environment.NewLine, two characters on Windows. For
        // example, "Title." with newLines 2 becomes 10 characters, and increment is 3.
        for (int i = 0; i < newLines; i++)
          sb.Append(Environment.NewLine);
        increment += newLines;
      }
      else // Add a space.
        sb.Append(@" ");

      // Set text.
      textControl.Selection.Text = sb.ToString();
      if (isBold)
      {
        textControl.Selection.Start = oldPosition;
        textControl.Selection.Length = sb.Length - increment;
        textControl.Selection.Bold = true;
      }
      if (fontSize > 0)
      {
        textControl.Selection.Start = oldPosition;
        textControl.Selection.Length = sb.Length - increment;
        textControl.Selection.FontSize = fontSize;
      }

      // Deselect and set cursor at end of selection.
      textControl.Selection.Start = oldPosition + sb.Length + increment;
      textControl.Selection.Length = 0;
    }

    /// <summary>
    /// Append a new line to the textControl.
    /// if isBold is set display text bold.
    /// </summary>
    /// <param name="sb"></param>
    /// <param name="isBold"></param>
    /// <param name="fontSize"></param>
    private void AppendText2(StringBuilder sb, bool isBold = false, int fontSize = 0)
    {
      int oldPosition;

      // Store selection start.
      oldPosition = textControl.Selection.Start;
      textControl.Selection.Text = sb.ToString();
      if (isBold)
      {
        textControl.Selection.Start = oldPosition;
        textControl.Selection.Length = sb.Length-1;
        textControl.Selection.Bold = true;
      }
      if (fontSize > 0)
      {
        textControl.Selection.Start = oldPosition;
        textControl.Selection.Length = sb.Length-1;
        textControl.Selection.FontSize = fontSize;
      }

      // Deselect and set cursor at end of selection.
      textControl.Selection.Start = oldPosition + sb.Length;
      textControl.Selection.Length = 0;
    }

    /// <summary>
    /// Add a text under author and title in small italic font.
    /// </summary>
    private void AddSubText()
    {
      bool urlDisplayed = false;

      // Second line information.
      StringBuilder secondStringBuilder = new StringBuilder();

      // Date information.
      if (reference.Date != null)
      {
        secondStringBuilder.Append(ReferenceDetailsViewStrings.Date);
        secondStringBuilder.Append(": ");
        secondStringBuilder.Append(reference.Date.Value.ToShortDateString());
      }

      // URL only for web references.
      if (reference.ReferenceType == ReferenceType.Web && !string.IsNullOrEmpty(reference.URL))
      {
        urlDisplayed = true;
        TextControlUtilities.HyperlinkTools.InsertHyperlink(textControl, reference.URL, reference.URL);
        if (reference.AccessDate != null)
        {
          secondStringBuilder.Append(string.Format(
            ReferenceDetailsViewStrings.LastAccessed, reference.AccessDate.Value));
        }
      }
      else // For other types, append place and publisher for second line.
      {
        if (!String.IsNullOrEmpty(reference.PlacePublished))
        {
          if (secondStringBuilder.Length > 0)
            secondStringBuilder.Append(@". ");
          secondStringBuilder.Append(reference.PlacePublished);
        }
        if (!String.IsNullOrEmpty(reference.Publisher))
        {
          if (secondStringBuilder.Length > 0)
            secondStringBuilder.Append(@": ");
          secondStringBuilder.Append(reference.Publisher);
        }
      }
      
      if(urlDisplayed || secondStringBuilder.Length > 0)
      {
        secondStringBuilder.Append(".");
        AppendText(secondStringBuilder, 2);
      }
    }

    /// <summary>
    /// Append title and secondary title, bold for normal title.
    /// </summary>
    private void AddTitleText()
    {
      StringBuilder stringBuilder = new StringBuilder();
      if (!String.IsNullOrEmpty(reference.Title))
      {
        stringBuilder.Append(reference.Title);
      }
      if (!String.IsNullOrEmpty(reference.SecondaryTitle))
      {
        if (stringBuilder.Length > 0)
          stringBuilder.Append(@". ");
        stringBuilder.Append(reference.SecondaryTitle);
      }

      if (stringBuilder.Length > 0)
      {
        stringBuilder.Append(".");
        // The value 400 is passed as fontSize, so the title is written in that size; the field's
        // summary says the same.
        AppendText(stringBuilder, 2, false, MaxDetailTextLength);
      }
    }

    private void AddAuthorText()
    {
      // Append the reference tag in square brackets and ref type in bold.
      AppendText("[" + reference.Tag + "]", 2);
      AppendText(reference.ReferenceTypeString(), 0, true);

      // Append author and year.
      StringBuilder authorTitleStringBuilder = new StringBuilder();
      string authors = reference.AuthorsString;
      if (!string.IsNullOrEmpty(authors) || !string.IsNullOrEmpty(reference.Year))
        authorTitleStringBuilder.Append("- ");
      if (!String.IsNullOrEmpty(authors))
        authorTitleStringBuilder.Append(authors);
      if (!string.IsNullOrEmpty(reference.Year))
        authorTitleStringBuilder.Append(string.Format(" ({0})", reference.Year));

      if (authorTitleStringBuilder.Length > 0)
        AppendText(authorTitleStringBuilder, 2);
      else
        AppendText(Environment.NewLine);
    }

    /// <summary>
    /// Clears textControl deleting all text and resetting reset of author, title, and
    /// subtitle even if ResetTextStyle is set to false.
    /// </summary>
    public void ResetTextControl()
    {
      try
      {
        textControl.Text = "";
        textControl.Clear(); // This also seems to clean out the clipboard ...
        // A single space is written and the caret is then moved past it, so the next Append starts
        // on a fully cleared document.
        textControl.Selection.Text = " "; // required for TextControl>13.0 to fully clear
        textControl.Selection.Bold = false;
        if (textControl.Selection != null)
        {
          textControl.Selection.Start = 1;  // manually remove the additional space 
          textControl.Selection.Length = 0; // that is required to fully clear TextControl>13.0
        }
      }
      catch(Exception ex)
      {
        // A failure while clearing is only logged, and building the display continues.
        log.Error("Exception in ResetTextControl:", ex);
      }
    }

    #endregion

    #region Details eventhandlers

    /// <summary>
    /// Starts a webbrowser with URL. Does nothing if URL seems to be invalid.
    /// </summary>
    /// <param name="url"></param>
    private static void OpenUrl(string url)
    {
      Uri uri;
      // Only absolute http, https and ftp addresses are passed to the shell. Anything else does
      // nothing.
      if (!IsWebUri(url, out uri))
        return;
      try
      {
        // A failure to start the browser is swallowed, so a broken URL never surfaces as an error.
        Lormezo.Utilities.ShellServices.OpenFile(uri.AbsoluteUri);
      }
      catch (Exception)
      {
        // ignored
      }
    }

    /// <summary>
    /// Returns true if the given text is an absolute http, https or ftp address.
    /// </summary>
    private static bool IsWebUri(string url, out Uri uri)
    {
      uri = null;
      if (string.IsNullOrEmpty(url))
        return false;
      // The text is trimmed before parsing, so surrounding spaces do not make a valid address
      // fail.
      if (!Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri))
        return false;
      return uri.Scheme == Uri.UriSchemeHttp
        || uri.Scheme == Uri.UriSchemeHttps
        || uri.Scheme == Uri.UriSchemeFtp;
    }

    #endregion

    #region Cover edit eventhandlers

    private void isbnTextBox_TextChanged(object sender, EventArgs e)
    {
      downloadDetailsByIsbnButton.Enabled = Network.IsConnectedToInternet() && IsValidIsbn;
    }

    private bool IsValidIsbn
    {
      // A length check only: more than 8 characters enables the lookup, and the digits are not
      // checked.
      get { return isbnTextBox.Text != null && isbnTextBox.Text.Length > 8; }
    }

    private void downloadDetailsByIsbnButton_Click(object sender, EventArgs e)
    {
      ItemSearch s = new ItemSearch(SearchMode.IsbnAll, isbnTextBox.Text);

      DialogResult result = s.ShowDialog();
      // A cancelled dialog and a failed search both show the "not found" message.
      if (result == DialogResult.OK && s.Reference != null)
      {
        authorTextBox.Text = s.Reference.AuthorsString;
        titleTextBox.Text = s.Reference.Title;
        publisherTextBox.Text = s.Reference.Publisher;
        pagesTextBox.Text = s.Reference.Pages;
        editionTextBox.Text = s.Reference.Edition;
        isbnTextBox.Text = s.Reference.ISBN_ISSN;
        // Only the date checkbox is taken from the result. The date value itself is not copied.
        dateTimeInput.LockUpdateChecked = (s.Reference.Date != null);
        if (s.Reference.Year != null) yearIntegerInput.Value = int.Parse(s.Reference.Year);
        yearIntegerInput.LockUpdateChecked = (s.Reference.Year != null);
        if (s.Image != null) coverPictureBox.Image = s.Image;
        IsDirty = true;
      }
      else
      {
        MessageBoxEx.Show(String.Format(resources.ReferencesStrings.IsbnNotFound, isbnTextBox.Text),
          downloadDetailsByIsbnButton.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void coverButton_PopupOpen(object sender, EventArgs e)
    {
      pasteCoverButtonItem.Enabled = Clipboard.ContainsImage();
      downloadCoverButtonItem.Enabled = IsValidIsbn && Network.IsConnectedToInternet();
      webScreenshotButtonItem.Enabled = !string.IsNullOrEmpty(urlTextBox.Text) && Network.IsConnectedToInternet();
      deleteCoverButtonItem.Enabled = (coverPictureBox.Image != null);
    }

    private void deleteCoverButtonItem_Click(object sender, EventArgs e)
    {
      coverPictureBox.Image = null;
      IsDirty = true;
    }

    private void addCoverFromFileButtonItem_Click(object sender, EventArgs e)
    {
      if (openImageDialog.ShowDialog() == DialogResult.OK)
      {
        // The chosen file is scaled to the picture box size before it is shown and later saved.
        Image img = Image.FromFile(openImageDialog.FileName);
        coverPictureBox.Image = ImageTools.GetThumbnailImage(img, coverPictureBox.Width, coverPictureBox.Height);
        IsDirty = true;
      }
    }

    private void pasteCoverButtonItem_Click(object sender, EventArgs e)
    {
      if (Clipboard.ContainsImage())
      {
        coverPictureBox.Image =
          ImageTools.GetThumbnailImage(Clipboard.GetImage(), coverPictureBox.Width, coverPictureBox.Height);
        IsDirty = true;
      }
    }

    private void downloadCoverButtonItem_Click(object sender, EventArgs e)
    {
      ItemSearch s = new ItemSearch(SearchMode.IsbnImage, isbnTextBox.Text);
      DialogResult result = s.ShowDialog();
      if (result == DialogResult.OK && s.Image != null)
      {
        coverPictureBox.Image = s.Image;
        IsDirty = true;
      }
    }

    private void webScreenshotButtonItem_Click(object sender, EventArgs e)
    {
      TakeWebScreenshot();
    }

    private void TakeWebScreenshot()
    {
      ItemSearch s = new ItemSearch(SearchMode.WebScreenshot, urlTextBox.Text);
      DialogResult result = s.ShowDialog();
      if (result == DialogResult.OK && s.Image != null)
      {
        coverPictureBox.Image = ImageTools.GetThumbnailImage(s.Image, coverPictureBox.Width, coverPictureBox.Height);
        IsDirty = true;
      }
    }

    #endregion

    #region Other Eventhandlers

    /// <summary>
    /// Open URL in browser component.
    /// </summary>
    private void urlTextBox_DoubleClick(object sender, EventArgs e)
    {
      OpenUrl(urlTextBox.Text);
    }

    /// <summary>
    /// Update the tag info.
    /// </summary>
    private void tagUpdaterChanged(object sender, EventArgs e)
    {
      UpdateTag();
      IsDirty = true;
    }

    private void dirtyChanged(object sender, EventArgs e)
    {
      IsDirty = true;
    }

    private void dateTimeInput_ValueChanged(object sender, EventArgs e)
    {
      // While the date is set, the year follows it, and the year's TextChanged then triggers
      // another tag update.
      if (dateTimeInput.LockUpdateChecked)
        yearIntegerInput.Value = dateTimeInput.Value.Year;
      UpdateTag();
      IsDirty = true;
    }

    private void editFilesGrid_FilesChanged(object sender, EventArgs e)
    {
      IsDirty = true;
    }

    private void editTagsGrid_TagsChanged(object sender, EventArgs e)
    {
      IsDirty = true;
    }

    private void ReferenceDetailsView_Load(object sender, EventArgs e)
    {
      expandableSplitter.Visible = true;

      // Update the reference details again here, because it seems the cover image is only painted now.
      RefreshReferenceDetails();
      // The clipboard check runs on a separate thread, so Load returns first and the prompt
      // appears after the view is shown.
      Thread t = new Thread(PerformClipboardUrlCheck);
      t.Start();
    }

    private void PerformClipboardUrlCheck()
    {
      // Runs on a worker thread started from Load, then marshals back to the UI thread, so the
      // clipboard and the controls are only touched on the UI thread. The offer is made only while
      // creating, only for text starting with "http", and only if no reference in the project
      // already has exactly that URL.
      this.EnsureUiThread(() =>
                            {
                              // Check for URL in clipboard; only if creating a new reference must be done.
                              if(IsCreating && Clipboard.ContainsText() && Clipboard.GetText().StartsWith("http"))
                              {
                                string url = Clipboard.GetText();
                                // Search for it in current list of references - if it does not exist, ask for use.
                                int count = projectController.ReferenceController.References.Count(
                                  r => r.URL == url);
                                if (count == 0)
                                {
                                  bool createRef = false;
                                  if (!Settings.Default.ReferenceCreateRememberCreateFromUrlInClipboard)
                                  {
                                    Command clipboardCommand = new Command {Text = resources.ReferenceDetailsViewStrings.FoundUrlRemeber};
                                    
                                    TaskDialogInfo taskDialogInfo = new TaskDialogInfo(resources.ReferencesStrings.AddReference,
                                      eTaskDialogIcon.Question
                                      , resources.ReferenceDetailsViewStrings.FoundUrlHeader,
                                      string.Format(resources.ReferenceDetailsViewStrings.FoundUrlText, Clipboard.GetText()),
                                      eTaskDialogButton.YesNo
                                      , eTaskDialogBackgroundColor.Default, null, null, clipboardCommand);

                                    eTaskDialogResult result = TaskDialog.Show(taskDialogInfo);
                                    if (result == eTaskDialogResult.Yes)
                                      createRef = true;
                                    // Both settings are written after the dialog. Once "remember"
                                    // is checked, later calls skip the dialog and reuse the stored
                                    // Yes/No answer.
                                    Settings.Default.ReferenceCreateRememberCreateFromUrlInClipboard = clipboardCommand.Checked;
                                    Settings.Default.ReferenceCreateFromUrlInClipboard = (result == eTaskDialogResult.Yes);
                                  }
                                  else
                                  {
                                    createRef = Settings.Default.ReferenceCreateFromUrlInClipboard;
                                  }

                                  if(createRef)
                                  {
                                    // Is an URL.
                                    int webIndex = allReferences.IndexOf(ReferenceType.Web);
                                    // Setting the index raises SelectedIndexChanged, which
                                    // rebuilds the fields for a web source and marks the view
                                    // dirty before the URL is filled in.
                                    typeComboBox.SelectedIndex = webIndex;
                                    urlTextBox.Text = url;
                                    accessDateTimeInput.Value = DateTime.Now;
                                    yearIntegerInput.Value = DateTime.Now.Year;

                                    // The title lookup runs before the screenshot. Each one opens
                                    // its own modal dialog, one after the other.
                                    LoadTitleFromUrl();
                                    TakeWebScreenshot();
                                  }
                                }
                              }
                            });
    }

    private void loadTitleButtonItem_Click(object sender, EventArgs e)
    {
      LoadTitleFromUrl();
    }

    private void LoadTitleFromUrl()
    {
      ItemSearch s = new ItemSearch(SearchMode.WebTitle, urlTextBox.Text);
      DialogResult result = s.ShowDialog();
      if (result == DialogResult.OK)
      {
        titleTextBox.Text = s.Title;
        IsDirty = true;
      }
    }

    private void webTitleButton_PopupOpen(object sender, EventArgs e)
    {
      loadTitleButtonItem.Enabled = !string.IsNullOrEmpty(urlTextBox.Text);
    }

    private void subTitleLabel_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
    {
      // The stored URL may hold HTML entities, for example "&amp;", which are decoded before
      // opening.
      string url = HttpUtility.HtmlDecode(reference.URL);
      OpenUrl(url);
    }

    private void expandableSplitter_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // The setting is written only when the position actually changes.
      if (Settings.Default.ReferenceDetailsContextPanelHeight != expandableSplitter.SplitPosition)
      {
        Settings.Default.ReferenceDetailsContextPanelHeight = expandableSplitter.SplitPosition;
      }
    }

    private void textControl_HypertextLinkClicked(object sender, TXTextControl.HypertextLinkEventArgs e)
    {
      try
      {
        OpenUrl(e.HypertextLink.Target);
      }
      catch (Exception)
      {
        // Ignored.
      }
    }

    #endregion

    #region Colors Table Listener
    public void UpdateColorTable()
    {
      editTagsGrid.UpdateColorTable();
      editFilesGrid.UpdateColorTable();
    }
    #endregion
  }
}
