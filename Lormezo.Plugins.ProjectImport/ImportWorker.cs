/*
 * Copies a chosen set of articles from a source project into the host's current project on a
 * background thread, and shows progress in this dialog and on the Windows taskbar. StartImport
 * suspends the host views, sizes the progress bar, shows the form and starts the worker. DoWork
 * makes each new article and copies its content, images, files, references and tags. It then
 * remaps parent and child ids through dictionaries keyed by the old id, adds the articles,
 * rebuilds the outline and can hang parentless articles under an existing or newly made article.
 * RunWorkerCompleted saves the project, resumes the views, reports the outcome and opens the root
 * article; callers set the public options before StartImport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.Core;
using Microsoft.WindowsAPICodePack.Taskbar;
using Lormezo.PluginInterfaces;
using log4net;
using lormeZo.Service.Contracts.Data;
using Lormezo.Core.Serialization;
using System.Linq;
using Lormezo.Plugins.ProjectImport.resources;
using System.Threading;
using System.Collections;
using Lormezo.Core.Interfaces;
using File = System.IO.File;
using Lormezo.CommonControls;

namespace Lormezo.Plugins.ProjectImport
{
    public class ImportWorker : Office2007Form     
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImportWorker));

        /// <summary>
        /// Assigned only when the taskbar API is supported, and every use below is guarded by the
        /// same check, so it is never touched while null.
        /// </summary>
        private TaskbarManager windowsTaskbar;

        /// <summary>
        /// Holds the new id of the first article imported, or the chosen parent when inserting
        /// below; the completion handler opens this article.
        /// </summary>
        private string rootArticleId;

        /// <summary>
        /// Enumerated once in DoWork; ids with no article in the source project are skipped.
        /// </summary>
        public IEnumerable<String> ImportArticleIds { get; set; }
        /// <summary>
        /// Used only to size the progress bar, so it should match the number of ids in
        /// ImportArticleIds.
        /// </summary>
        public int ImportArticleCount { get; set; }
        public bool ImportFiles { get; set; }
        public bool ImportReferences { get; set; }
        public bool ImportTags { get; set; }
        public bool InsertBelowNew { get; set; }
        /// <summary>
        /// InsertBelowExisting wins when ExistingArticleId is non-null; otherwise a non-empty
        /// NewArticleTitle creates a new parent, and NewArticleTitle must then not be null because
        /// its Length is read.
        /// </summary>
        public bool InsertBelowExisting { get; set; }
        public string ExistingArticleId { get; set; }
        public string NewArticleTitle { get; set; }

        /// <summary>
        /// When null, DoWork skips the whole import and sends only the final progress report.
        /// </summary>
        public IProjectController SourceProjectController { get; set; }

        /// <summary>
        /// Captured on the UI thread so the worker thread can format and look up resource strings
        /// in the same culture.
        /// </summary>
        private System.Globalization.CultureInfo currentCulture;

        private IPluginHost host;

        /// <summary>
        /// Both counts are only read when formatting the completion and cancellation messages.
        /// </summary>
        private int articleCount;
        private int attachmentCount;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label actionLabel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevComponents.DotNetBar.ButtonX cancelButton;

        public ImportWorker( IPluginHost host )
        {
            InitializeComponent();

            if ( TaskbarManager.IsPlatformSupported )
            {
                windowsTaskbar = TaskbarManager.Instance;
            }

            this.host = host;

            this.currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
        }

        public string RootArticleId
        {
            get { return rootArticleId; }
        }

        /// <summary>
        /// Runs on the UI thread; the matching ResumeViews call is in
        /// backgroundWorker_RunWorkerCompleted, which runs whether the import succeeds, fails or is
        /// cancelled.
        /// </summary>
        public void StartImport()
        {
            host.SuspendViews();

            if ( TaskbarManager.IsPlatformSupported )
            {
                windowsTaskbar.SetProgressState( TaskbarProgressBarState.Normal );
            }

            progressBar1.Minimum = 0;
            // DoWork reports once per imported article in each of four passes (create, remap, add,
            // outline) plus one final report, so with 5 articles the last value is 21 against a
            // maximum of 23.
            progressBar1.Maximum = ( 4 * ImportArticleCount ) + 3;
            progressBar1.Value = 0;

            Show();

            // DoWork runs on a pool thread, while ProgressChanged and RunWorkerCompleted are
            // raised back on this UI thread.
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork( object sender, DoWorkEventArgs e )
        {
            // Both the formatting culture and the UI culture are set from the captured
            // CurrentCulture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = this.currentCulture;

            // Passed as the progress value and incremented after each report, so the bar counts
            // steps, not percent.
            int importCount = 1;

            // SourceProject controller will only be null if it has already been unloaded.
            if ( SourceProjectController != null && host.ProjectController != null )
            {
                log.Debug( "Starting import of " + SourceProjectController.Project.Title );

                IEnumerable<String> articlesToImport = ImportArticleIds;
                // Stops a reference shared by several imported articles from being added more than
                // once.
                List<String> importedReferenceIds = new List<String>();

                // the new articles, with old id as key

                Dictionary<String, Article> newArticles = new Dictionary<string, Article>();

                // the old articles with old id as key
                Dictionary<String, Article> oldArticles = new Dictionary<string, Article>();

                // Create all the new articles with temp Ids that will be replaced later
                foreach ( String id in articlesToImport )
                {
                    // Cancellation is checked only here, before each article of the first pass;
                    // after returning, articles handled so far have had content, files, references
                    // and tags written but are never passed to AddNewArticle.
                    if ( backgroundWorker.CancellationPending )
                    {
                        e.Cancel = true;
                        return;
                    }
                    // First get the entire Article from the source Project.
                    Article oldArticle = SourceProjectController.GetTermArticleById( id );

                    // A missing source article sends no progress report, so the bar can stop
                    // short.
                    if ( oldArticle != null )
                    {
                        this.backgroundWorker.ReportProgress( importCount++, 
                            new ProgressData() { ArticleTitle = oldArticle.Title, Message = ProjectImportStrings.CreateArticle } );

                        log.Debug( "Importing " + oldArticle.Title );

                        // Create a new ID from the existing
                        Article newArticle = new Article();
                        string newFilename;
                        string oldFilename;

                        // see if article id is in use
                        String newArticleId = oldArticle.Id;

                        // The old id is kept when the target project has no entry with it;
                        // otherwise a fresh id is made, e.g. importing "A1" into a project that
                        // already has "A1" maps "A1" to a generated id in newArticles.
                        ArticleEntry testEntry = host.ProjectController.GetArticleEntryById( oldArticle.Id );
                        if ( testEntry != null )
                        {
                            newArticleId = host.ProjectController.GenerateArticleId();
                        }

                        newArticle.Id = newArticleId;
                    
                        newArticle.CreateDate = DateTime.Now;
                        newArticle.CreateUser = host.ProjectController.CurrentUsername;
                        newArticle.ModifyUser = host.ProjectController.CurrentUsername;
                        newArticle.ModifyDate = DateTime.Now;

                        newArticle.Format = oldArticle.Format;
                        newArticle.Notes = oldArticle.Notes;

                        // fix naming conflicts
                        newArticle.Title = host.ProjectController.GetLegalArticleTitle( oldArticle.Title );

                        newArticle.HexColor = oldArticle.HexColor;

                        // Only the first article found in ImportArticleIds order becomes the
                        // default root.
                        if ( rootArticleId == null )
                        {
                            rootArticleId = newArticle.Id;
                        }

                        // Add to our collections of Articles - we need to process them a little later
                        newArticles.Add( oldArticle.Id, newArticle );
                        oldArticles.Add( oldArticle.Id, oldArticle );

                        // Add
                        if ( oldArticle.Format == ArticleFormat.HTML )
                        {
                            // import the images.
                            foreach ( string imageFile in oldArticle.Images )
                            {
                                // Image paths are relative to each project's BaseDirectory, so the
                                // same relative path is rebuilt in the target and an existing file
                                // there is overwritten; images missing from the source are
                                // skipped.
                                oldFilename = Path.Combine( SourceProjectController.Properties[ "BaseDirectory" ].ToString(), imageFile );

                                if ( File.Exists( oldFilename ) )
                                {
                                    // replace the name with new
                                    newFilename = Path.Combine( host.ProjectController.Properties[ "BaseDirectory" ].ToString(), imageFile );

                                    if (!Directory.Exists(Path.GetDirectoryName(newFilename)))
                                    {
                                        Directory.CreateDirectory(Path.GetDirectoryName(newFilename));
                                    }

                                    File.Copy( oldFilename, newFilename, true );
                                }
                            }
                        }

                        // just copy for html or markdown
                        newArticle.Images = oldArticle.Images;

                        // get the contents of this new Article
                        byte[] data = SourceProjectController.GetArticleContent( oldArticle.Id, oldArticle.Format );

                        host.ProjectController.SaveArticleContent( newArticle, data );

                        // Files

                        if ( ImportFiles )
                        {
                            // Files are linked to the new article id; the file ids themselves stay
                            // unchanged because each File object is added with its source Id.
                            this.ImportFilesFromContainer( oldArticle, EntityType.Article, newArticle.Id );

                            newArticle.FileIds = oldArticle.FileIds;
                        }

                        // Add the references

                        if ( ImportReferences && oldArticle.HasReferences )
                        {
                            // Reference ids are kept as they are, which is why the article's
                            // reference list can be copied unchanged below.
                            foreach ( string referenceId in oldArticle.References )
                            {
                                if ( !importedReferenceIds.Contains( referenceId ) )
                                {
                                    Reference reference = SourceProjectController.ReferenceController.GetReferenceById( referenceId );

                                    if ( reference != null )
                                    {
                                        log.Debug( "Importing reference " + reference.Tag );
                                        host.ProjectController.AddReference( reference, true );

                                        // This helper and ImportTagsFromContainer check their own
                                        // flags, so a reference's files and tags come along only
                                        // when ImportFiles and ImportTags are also set.
                                        ImportFilesFromContainer( reference, EntityType.Reference, reference.Id );

                                        ImportTagsFromContainer( reference );

                                        importedReferenceIds.Add( reference.Id );
                                    }
                                }
                            }

                            newArticle.References = oldArticle.References;
                        }

                        // Add the tags

                        if ( ImportTags )
                        {
                            this.ImportTagsFromContainer( oldArticle );

                            newArticle.Tags = oldArticle.Tags;
                        }

                    }
                }

                // Collects source ids of articles that end up with no imported parent; they are
                // later moved under rootArticleId when inserting below.
                List<string> moveRootArticles = new List<string>();

                // now we fix the parents and children
                foreach ( Article oldArticle in oldArticles.Values )
                {
                    this.backgroundWorker.ReportProgress( importCount++, 
                        new ProgressData() { ArticleTitle = oldArticle.Title, Message = ProjectImportStrings.RemapArticleIds } );

                    if ( oldArticle.Parents != null && oldArticle.Parents.Count > 0 )
                    {
                        List<string> newParents = new List<string>();
                        bool foundParent = false;

                        foreach ( string parentId in oldArticle.Parents )
                        {
                            if ( newArticles.ContainsKey( parentId ) )
                            {
                                newParents.Add( newArticles[ parentId ].Id );
                                foundParent = true;
                            }
                        }

                        newArticles[ oldArticle.Id ].Parents = newParents;

                        if ( !foundParent )
                        {
                            // move this one to the end
                            moveRootArticles.Add( oldArticle.Id );
                        }
                    }
                    else
                    {
                        // move this one to the end
                        moveRootArticles.Add( oldArticle.Id );
                    }


                    if ( oldArticle.Children != null && oldArticle.Children.Count > 0 )
                    {
                        List<string> newChildren = new List<string>();

                        foreach ( string childId in oldArticle.Children )
                        {
                            if ( newArticles.ContainsKey( childId ) )
                            {
                                newChildren.Add( newArticles[ childId ].Id );
                            }
                        }

                        newArticles[ oldArticle.Id ].Children = newChildren;
                    }

                    // Persists the remapped metadata before the article is added in the next pass.
                    host.ProjectController.SaveArticleData( newArticles[ oldArticle.Id ] );
                }

                // autoSave is off for each add; saving happens once in the completion handler.
                foreach ( Article newArticle in newArticles.Values )
                {
                    this.backgroundWorker.ReportProgress( importCount++, 
                        new ProgressData() { ArticleTitle = newArticle.Title, Message = ProjectImportStrings.AddArticle } );

                    host.ProjectController.AddNewArticle( newArticle, autoSave: false );
                }


                // now populate the outline and index
                try
                {
                    // A link listed on both ends is passed to MoveArticleToChild once from each
                    // side; each call is wrapped on its own so one failing link does not stop the
                    // rest.
                    foreach ( Article newArticle in newArticles.Values )
                    {
                        this.backgroundWorker.ReportProgress( importCount++, new ProgressData() { ArticleTitle = newArticle.Title, Message = ProjectImportStrings.CreateOutline } );

                        foreach ( String parentId in newArticle.Parents )
                        {
                            try
                            {
                                host.ProjectController.MoveArticleToChild( newArticle.Id, null, parentId, null, true );
                            }
                            catch ( Exception es2 )
                            {
                                log.Error( "1a", es2 );
                            }
                        }

                        foreach ( String childId in newArticle.Children )
                        {
                            try
                            {
                                host.ProjectController.MoveArticleToChild( childId, null, newArticle.Id, null, true );
                            }
                            catch ( Exception es2 )
                            {
                                log.Error( "1b", es2 );
                            }
                        }
                    }
                }
                catch ( Exception es )
                {
                    log.Error( "1", es );
                }

                if ( this.InsertBelowExisting || this.InsertBelowNew )
                {
                    // Cleared so the first imported article is not used as parent; if neither
                    // branch sets it, nothing is moved and the completion handler opens no
                    // article.
                    rootArticleId = null;

                    if ( this.InsertBelowExisting && this.ExistingArticleId != null )
                    {
                        rootArticleId = this.ExistingArticleId;
                    }
                    else
                        if ( this.NewArticleTitle.Length > 0 )
                        {
                            Article newParentArticle = new Article();

                            newParentArticle.Id = host.ProjectController.GenerateArticleId();

                            newParentArticle.CreateDate = DateTime.Now;
                            newParentArticle.CreateUser = host.ProjectController.CurrentUsername;
                            newParentArticle.ModifyUser = host.ProjectController.CurrentUsername;
                            newParentArticle.ModifyDate = DateTime.Now;

                            // The new parent gets metadata only; no content is saved for it.
                            newParentArticle.Format = ArticleFormat.MARKDOWN;
                            newParentArticle.Title = this.NewArticleTitle;

                            host.ProjectController.SaveArticleData( newParentArticle );

                            host.ProjectController.AddNewArticle( newParentArticle, autoSave: false );

                            rootArticleId = newParentArticle.Id;
                        }

                    // Now move the articles that don't have parents into the root.

                    if ( rootArticleId != null )
                    {
                        log.Debug( "Moving root Articles to parent " + rootArticleId );

                        foreach ( string id in moveRootArticles )
                        {
                            // moveRootArticles holds source ids, so each is translated through
                            // newArticles to the article's new id.
                            host.ProjectController.MoveArticleToChild( newArticles[ id ].Id, null, rootArticleId, null, false );
                        }
                    }
                }  
            }


            // Sent after a normal run and also when SourceProjectController or the host controller
            // is null, but not after cancellation, which returns earlier.
            this.backgroundWorker.ReportProgress( importCount++, new ProgressData() { ArticleTitle = "", Message = ProjectImportStrings.SaveOutlineIndex } );
        }

        /// <summary>
        /// Gated by ImportTags, so reference and file tags are skipped too when tag import is off.
        /// </summary>
        private void ImportTagsFromContainer( ITagContainer tagContainer )
        {
            if ( ImportTags )
            {
                if ( tagContainer.HasTags )
                {
                    log.Debug( string.Format( "Importing {0} tags", tagContainer.Tags.Count ) );

                    host.ProjectController.UpdateTagList( tagContainer.Tags, null, true );
                }
            }
        }

        /// <summary>
        /// Adds every file of the container found in the source project, links it to the given
        /// entity id and imports its tags; files not found in the source are skipped.
        /// </summary>
        private void ImportFilesFromContainer( IFileContainer fileContainer, EntityType entityType, string id )
        {
            if ( ImportFiles )
            {
                if ( fileContainer.HasFiles )
                {
                    foreach ( String fileId in fileContainer.FileIds )
                    {

                        Lormezo.Core.Serialization.File file = SourceProjectController.GetFileById( fileId );

                        if ( file != null )
                        {
                            log.Debug( "Importing file " + file.Filename );

                            host.ProjectController.AddFile( file );
                            host.ProjectController.AddFileEntity( file.Id, entityType, id, false );

                            // copy the actual file over

                            if ( file.IsCopy )
                            {
                                // Both controllers are cast to FileProjectController here, so
                                // copied files can only be imported between controllers of that
                                // type; otherwise the cast throws.
                                String fileFullname = ((FileProjectController) SourceProjectController).GetFullPathForFile( file );

                                ((FileProjectController) host.ProjectController).CopyFileToFilesDirectory( fileFullname, file.Filename );
                            }

                            ImportTagsFromContainer( file );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread; values above the bar's maximum leave the bar as is, but the
        /// labels still update.
        /// </summary>
        private void backgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            if ( e.ProgressPercentage <= progressBar1.Maximum )
            {
                progressBar1.Value = e.ProgressPercentage;

                if ( TaskbarManager.IsPlatformSupported )
                {
                    windowsTaskbar.SetProgressValue( progressBar1.Value, progressBar1.Maximum );
                }
            }

            // DoWork always passes a ProgressData object as user state.
            ProgressData pd = (e.UserState as ProgressData);
            this.actionLabel.Text = pd.Message;
            this.titleLabel.Text = pd.ArticleTitle;
        }

        private void cancelButton_Click( object sender, EventArgs e )
        {
            // Only sets a flag that DoWork polls before each article of its first pass, so the
            // worker may keep running for a while.
            this.backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// The outline, index, tags and references are saved in every outcome, so a cancelled or
        /// failed run persists whatever was already added.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            if ( TaskbarManager.IsPlatformSupported )
            {
                windowsTaskbar.SetProgressState( TaskbarProgressBarState.NoProgress );
            }

            host.ProjectController.SaveOutline();
            host.ProjectController.SaveIndex();

            host.ProjectController.GenerateTags();

            host.ProjectController.SaveReferences();

            host.ResumeViews();

            Hide();

            if ( e.Error != null )
            {
                log.Error( "Import failed", e.Error );
                MessageBoxEx.Show( this, 
                    e.Error.Message, this.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else if ( e.Cancelled )
            {
                MessageBoxEx.Show( this, 
                    String.Format( ProjectImportStrings.ImportCancelled, articleCount, attachmentCount ), this.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            }
            else
            {
                MessageBoxEx.Show( this, 
                    String.Format( ProjectImportStrings.ImportCompleted, articleCount, attachmentCount ), this.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            }

            // Skipped when insert-below produced no parent.
            if ( this.RootArticleId != null )
            {
                host.OpenArticle( RootArticleId, false );
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ImportWorker ) );
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.actionLabel = new System.Windows.Forms.Label();
            this.progressBar1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
            this.tableLayoutPanel1.Controls.Add( this.titleLabel, 1, 1 );
            this.tableLayoutPanel1.Controls.Add( this.label4, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.actionLabel, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this.progressBar1, 1, 2 );
            this.tableLayoutPanel1.Controls.Add( this.label1, 0, 2 );
            this.tableLayoutPanel1.Controls.Add( this.label2, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.cancelButton, 1, 3 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // titleLabel
            // 
            resources.ApplyResources( this.titleLabel, "titleLabel" );
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.Name = "titleLabel";
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // actionLabel
            // 
            resources.ApplyResources( this.actionLabel, "actionLabel" );
            this.actionLabel.AutoEllipsis = true;
            this.actionLabel.Name = "actionLabel";
            // 
            // progressBar1
            // 
            resources.ApplyResources( this.progressBar1, "progressBar1" );
            this.progressBar1.BackgroundStyle.Class = "";
            this.progressBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // cancelButton
            // 
            resources.ApplyResources( this.cancelButton, "cancelButton" );
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cancelButton.Click += new System.EventHandler( this.cancelButton_Click );
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.backgroundWorker_DoWork );
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.backgroundWorker_ProgressChanged );
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.backgroundWorker_RunWorkerCompleted );
            // 
            // $this
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add( this.tableLayoutPanel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportWorker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion
    }

    /// <summary>
    /// Carries the article title and step message from the worker thread to the two labels in
    /// backgroundWorker_ProgressChanged.
    /// </summary>
    public class ProgressData
    {
        public string ArticleTitle { get; set; }

        public string Message { get; set; }

        // Dummy constructor
        public ProgressData() {}
    }

}
