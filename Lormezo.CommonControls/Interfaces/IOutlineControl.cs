/*
 * Contract for a control that shows and selects an article's outline path.
 */
namespace Lormezo.CommonControls.Interfaces
{
	public interface IOutlineControl
	{
		string SelectedPath { get;  }
		void SetSelectedPath(string fullPath, string selectedArticleId);

		string PathSeparator { get; set;  }

		bool Visible
		{
			get;
			set;
		}
	}
}
