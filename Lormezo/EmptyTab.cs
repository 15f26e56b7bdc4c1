/*
 * User control whose only content is a docked reflection image.
 */
using System.Windows.Forms;

namespace Lormezo
{
    public partial class EmptyTab : UserControl
    {
        public EmptyTab()
        {
            InitializeComponent();
        }
    }
}
