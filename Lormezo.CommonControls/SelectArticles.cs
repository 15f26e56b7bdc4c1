/*
 * A dialog wraps an index outline selection control with OK and Cancel buttons that set its
 * DialogResult. The selected article count and ids are read straight from that control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lormezo.CommonControls
{
    public partial class SelectArticles : DevComponents.DotNetBar.Office2007Form
    {
        private Lormezo.Core.IProjectController projectController;

        public SelectArticles(Lormezo.Core.IProjectController projectController)
        {
            InitializeComponent();

            this.projectController = projectController;
        }

        private void SelectArticles_Load(object sender, EventArgs e)
        {
            // The controller is handed over at load rather than in the constructor, after the
            // designer has set it to null.
            indexOutlineSelection.ProjectController = projectController;
        }

        public int SelectedArticleCount
        {
            get { return indexOutlineSelection.SelectedArticleCount; }
        }

        public IEnumerable<string> SelectedArticleIds
        {
            get { return indexOutlineSelection.SelectedArticleIds; }
        }
    }
}
