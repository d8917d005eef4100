using System.Windows.Forms;

namespace Gui.Utils
{
	/// <summary>
	/// A row of the file list: input short name, output short name and status.
	/// </summary>
	public class FileNodeListViewItem : ListViewItem
	{
		public FileNode FileNode;

		public FileNodeListViewItem(FileNode fileNode) : base(fileNode.InputFileNameShort)
		{
			FileNode = fileNode;
			SubItems.Add(fileNode.OutputFileNameShort);
			SubItems.Add(fileNode.ConversionStatus.ToString());
		}

		public void ChangeConversionStatus(EConversionStatus status)
		{
			FileNode.ConversionStatus = status;
			SubItems[2].Text = status.ToString();
		}
	}
}
