/*
 * Pairs a FileSystemWatcher and a list object with a display container, capturing the container's
 * text at construction so callers can later change the tab title through SetContainerTitle and
 * still read the original.
 */
using System.IO;

namespace SELRIVAN.Applications.Base.LandaRel.Utilities
{
	/// <summary>
	/// FileWatcherを特定のタブで表示するために、FSWとタブオブジェクトを関連付ける
	/// </summary>
	public class FileSystemWatcherManager
	{
		private FileSystemWatcher _Watcher = null;
		public FileSystemWatcher Watcher
		{
			get { return this._Watcher; }
		}

		private object _ListObject = null;
		public object ListObject
		{
			get { return this._ListObject; }
		}

		/// <summary>
		/// Stays null unless the constructor received an XtraTabPage, since that is the only case
		/// that captures a title.
		/// </summary>
		private string _ContainerDefaultTitle = null;
		public string ContainerDefautTitle
		{
			get { return this._ContainerDefaultTitle; }
		}

		private object _Container = null;
		public object Container
		{
			get { return this._Container; }
		}

		/// <summary>
		/// このクラスの初期化
		/// </summary>
		/// <param name="watcher">FileSystemWatcherオブジェクトを指定します</param>
		/// <param name="listObject">リストオブジェクトを指定します</param>
		/// <param name="container">表示するタブを指定します</param>
		public FileSystemWatcherManager(FileSystemWatcher watcher, object listObject, object container)
		{
			this._Watcher = watcher;
			this._ListObject = listObject;
			this._Container = container;

			if (container != null)
			{
				// Only an XtraTabPage has its title captured; any other container type is stored
				// but never read.
				if (container is DevExpress.XtraTab.XtraTabPage)
				{
					DevExpress.XtraTab.XtraTabPage page = (DevExpress.XtraTab.XtraTabPage)container;
					this._ContainerDefaultTitle = page.Text;
				}
			}
		}

		/// <summary>
		/// コンテナオブジェクトのタイトル(Text)を変更する
		/// </summary>
		/// <param name="text"></param>
		public void SetContainerTitle(string text)
		{
			// A null or non-tab container makes this call do nothing, so the title change is
			// silently skipped.
			if (this.Container != null)
			{
				if (this.Container is DevExpress.XtraTab.XtraTabPage)
				{
					DevExpress.XtraTab.XtraTabPage page = (DevExpress.XtraTab.XtraTabPage)this.Container;
					page.Text = text;
				}
			}
		}
	}
}
