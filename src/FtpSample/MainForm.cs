/*
 * Implements a two-pane FTP client window. The local pane is filled from the disk and the remote
 * pane from ftp.List. In both panes, the ImageIndex of each item (ICON_DIRECTORY or ICON_FILE) is
 * the only record of whether the item is a directory or a file. localPath.Text holds the current
 * local directory and is the base for every local path built here. The remote side works relative
 * to ftp.GetDirectory(). Configuration supplies the login values, the status-bar texts and the
 * transfer type for each extension. Uploads, downloads and directory changes refresh the affected
 * list afterwards.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dart.PowerTCP.Ftp;

namespace FtpSample
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Image indexes into imageList1. They double as type tags that the click handlers switch
		/// on.
		/// </summary>
		public const int ICON_DIRECTORY = 0;
		public const int ICON_FILE = 1;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView remoteView;
		private System.Windows.Forms.TextBox remotePath;
		private System.Windows.Forms.Button remoteMakeDir;
		private System.Windows.Forms.Button remoteChangeDirUp;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button connect;
		private System.Windows.Forms.Button sendFiles;
		private System.Windows.Forms.Button abort;
		private System.Windows.Forms.Button connectionClose;
		private System.Windows.Forms.Button getFiles;
		private System.Windows.Forms.Button localChangeDirUp;
		private System.Windows.Forms.Button localMakeDir;
		private System.Windows.Forms.TextBox localPath;
		private System.Windows.Forms.ListView localView;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel status;
		private System.Windows.Forms.StatusBarPanel statusConnect;
		private System.Windows.Forms.StatusBarPanel statusBusy;
		private System.Windows.Forms.StatusBarPanel statusFileType;
		private IConfiguration config;
		private Ftp ftp;

		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Initial Ftp object.
			ftp = new Ftp();
			config = Configuration.GetInstance();

			// 値を設定
			ftp.Server = config.Server;
			ftp.Username = config.UserName;
			ftp.Password = config.Password;
			ftp.DoEvents = true;

			ftp.BusyChanged += new EventHandler( busy_Changed );
			ftp.ConnectedChanged += new EventHandler( connection_Changed );

			// Both handlers are called once by hand so that the status bar shows the initial state
			// before any change event fires.
			connection_Changed( null, EventArgs.Empty );
			busy_Changed( null, EventArgs.Empty );

			// Starts the local pane at the drive root of the startup folder, for example "C:\".
			GetLocalFileList( Directory.GetDirectoryRoot( Application.StartupPath ) );
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void connect_Click( object sender, System.EventArgs e )
		{
			GetRemoteFileList();
		}

		private void GetRemoteFileList()
		{
			try
			{
				// The view is cleared before listing, so a failed listing leaves it empty and
				// shows the error in the status bar.
				remoteView.Items.Clear();
				Listing response = ftp.List( "*", true );

				remotePath.Text = ftp.GetDirectory();

				ListViewItem item;
				string[] subItems;
				foreach( ListEntry entry in response )
				{
					item = null;

					switch( entry.Type )
					{
						case EntryType.File:
							subItems = new string[]
								{
									entry.Name, entry.Size.ToString(), entry.Permissions, entry.TimeStamp, entry.Owner
								};
							item = new ListViewItem( subItems, ICON_FILE );
							break;
						case EntryType.Directory:
							subItems = new string[]
								{
									entry.Name, "", entry.Permissions, entry.TimeStamp, entry.Owner
								};
							item = new ListViewItem( subItems, ICON_DIRECTORY );
							break;
					}

					// Entries that are neither File nor Directory leave item null and are not
					// shown.
					if( item != null )
						remoteView.Items.Add( item );
				}
			}
			catch( Exception e )
			{
				Debug.WriteLine( e.ToString() );
				status.Text = e.Message;
			}
		}

		private void sendFiles_Click( object sender, System.EventArgs e )
		{
			foreach( ListViewItem item in localView.SelectedItems )
			{
				switch( item.ImageIndex )
				{
					// Creates the remote directory under the current remote directory, then
					// uploads only the files directly inside the local directory. Subdirectories
					// are not sent.
					case ICON_DIRECTORY:
						string dirName = item.SubItems[ 0 ].Text;
						try
						{
							CreateRemoteDir( dirName );
							DirectoryInfo di = new DirectoryInfo( localPath.Text + Path.DirectorySeparatorChar + dirName );
							foreach( FileInfo fi in di.GetFiles() )
							{
								// The transfer type is set per file before each Put, so ASCII and
								// binary files in one directory each use their own mode.
								SetFileType( fi.Extension );
								status.Text = ftp.GetDirectory() + "/" + dirName + "/" + fi.Name;
								ftp.Put( fi.FullName, ftp.GetDirectory() + "/" + dirName + "/" + fi.Name );
							}
							GetRemoteFileList();
						}
						catch( Exception ex )
						{
							Debug.WriteLine( ex.ToString() );
							status.Text = ex.Message;
						}
						break;
					case ICON_FILE:
						// Each selected item has its own try block, so one failed upload does not
						// stop the remaining items.
						try
						{
							FileInfo fi = new FileInfo( localPath.Text + Path.DirectorySeparatorChar + item.SubItems[ 0 ].Text );
							SetFileType( fi.Extension );
							// The remote name is the bare file name, so the file lands in the
							// current remote directory.
							ftp.Put( fi.FullName, item.SubItems[ 0 ].Text );
							GetRemoteFileList();
						}
						catch( Exception ex )
						{
							status.Text = ex.Message;
						}
						break;
				}
			}
		}

		private void SetFileType( string extension )
		{
			ftp.FileType = config.GetFileType( extension );
			// Shows the mode in capitals, so FileType.Ascii appears as "ASCII".
			statusFileType.Text = ftp.FileType.ToString().ToUpper();
		}

		private void getFiles_Click( object sender, System.EventArgs e )
		{
			foreach( ListViewItem item in remoteView.SelectedItems )
			{
				switch( item.ImageIndex )
				{
					// Only an empty local directory with the same name is created. Its remote
					// contents are not downloaded.
					case ICON_DIRECTORY:
						string dirName = item.SubItems[ 0 ].Text;
						try
						{
							CreateLocalDir( CreateLocalPathWithin( dirName ) );
						}
						catch( Exception ex )
						{
							Debug.WriteLine( ex.ToString() );
							status.Text = ex.Message;
						}
						break;

					case ICON_FILE:
						try
						{
							// CreateLocalPathWithin throws for a name that would resolve outside
							// the current local directory, and the catch below reports it.
							ftp.Get( ftp.GetDirectory() + "/" + item.SubItems[ 0 ].Text, CreateLocalPathWithin( item.SubItems[ 0 ].Text ) );
							GetLocalFileList( localPath.Text );
						}
						catch( Exception ex )
						{
							Debug.WriteLine( ex.ToString() );
							status.Text = ex.Message;
						}
						break;
				}

			}
		}

		private void abort_Click( object sender, System.EventArgs e )
		{
			ftp.AbortTransfer();
		}

		private void busy_Changed( object sender, System.EventArgs e )
		{
			statusBusy.Text = config.Busy( ftp.Busy );
		}

		private void connection_Changed( object sender, System.EventArgs e )
		{
			statusConnect.Text = config.Connection( ftp.Connected );
		}

		private void connectionClose_Click( object sender, System.EventArgs e )
		{
			if( ftp.Connected )
			{
				try
				{
					// If Close throws, the Ftp object is disposed instead.
					ftp.Close();
				}
				catch
				{
					ftp.Dispose();
				}
			}
			
		}

		private void remoteView_DoubleClick( object sender, System.EventArgs e )
		{
			// Only the first selected item is acted on.
			if( remoteView.SelectedItems.Count == 0 ) return;
			ListViewItem item = remoteView.SelectedItems[ 0 ];

			try
			{
				switch( item.ImageIndex )
				{
					case ICON_DIRECTORY:
						// Changes directory using a path built from the current remote directory
						// plus the item name.
						ftp.Invoke( FtpCommand.CD, ftp.GetDirectory() + "/" + item.SubItems[ 0 ].Text );
						GetRemoteFileList();
						break;

					case ICON_FILE:
						try
						{
							ftp.Get( ftp.GetDirectory() + "/" + item.SubItems[ 0 ].Text, CreateLocalPathWithin( item.SubItems[ 0 ].Text ) );
							GetLocalFileList( localPath.Text );
						}
						catch( Exception ex )
						{
							Debug.WriteLine( ex.ToString() );
							status.Text = ex.Message;
						}
						break;
				}
			}
			catch( Exception ex )
			{
				status.Text = ex.Message;
			}
		}

		private void changeDirUp_Click( object sender, System.EventArgs e )
		{
			try
			{
				ftp.Invoke( FtpCommand.CDUP );
				GetRemoteFileList();
			}
			catch( Exception ex )
			{
				status.Text = ex.Message;
			}
		}

		private void makeDir_Click( object sender, System.EventArgs e )
		{
			try
			{
				using( NewDirForm f = new NewDirForm() )
				{
					// The directory name from the dialog is passed to MKD, so it is created
					// relative to the current remote directory.
					if( DialogResult.OK == f.ShowDialog() ) CreateRemoteDir( f.DirectoryName );
				}
			}
			catch( Exception ex )
			{
				Debug.WriteLine( ex.ToString() );
			}
		}

		private void CreateRemoteDir( string name )
		{
			ftp.Invoke( FtpCommand.MKD, name );
			GetRemoteFileList();
		}

		private void GetLocalFileList( string path )
		{
			// The text box is updated first, because other methods build their local paths from
			// it.
			localPath.Text = path;

			DirectoryInfo info = new DirectoryInfo( path );

			localView.Items.Clear();

			ListViewItem dirItem;
			string[] dirSubItems;
			// Directories are added before files. The size column is empty for directories.
			foreach( DirectoryInfo dir in info.GetDirectories( "*" ) )
			{
				dirSubItems = new string[]
					{
						dir.Name, "", dir.LastWriteTime.ToString()
					};
				dirItem = new ListViewItem( dirSubItems, ICON_DIRECTORY );
				localView.Items.Add( dirItem );
			}
		
			ListViewItem item;
			string[] subItems;
			foreach( FileInfo file in info.GetFiles() )
			{
				subItems = new string[]
					{
						file.Name, file.Length.ToString(), file.LastWriteTime.ToString()
					};
				item = new ListViewItem( subItems, ICON_FILE );
				localView.Items.Add( item );
			}
		}

		private void localChangeDirUp_Click( object sender, System.EventArgs e )
		{
			try
			{
				// For a root such as "C:\", GetDirectoryName returns null and
				// Directory.Exists(null) is false, so nothing changes at the top. For "C:\a\b" the
				// new path is "C:\a".
				string path = Path.GetDirectoryName( localPath.Text );
				if( Directory.Exists( path ) ) GetLocalFileList( path );
			}
			catch( Exception ex )
			{
				Debug.WriteLine( ex.ToString() );
				status.Text = ex.Message;
			}
		}

		private void localMakeDir_Click( object sender, System.EventArgs e )
		{
			try
			{
				using( NewDirForm f = new NewDirForm() )
				{
					if( DialogResult.OK == f.ShowDialog() ) CreateLocalDir( CreateLocalPath( f.DirectoryName ) );
				}
			}
			catch( Exception ex )
			{
				Debug.WriteLine( ex.ToString() );
			}
		}

		private void CreateLocalDir( string name )
		{
			// CreateDirectory does nothing if the directory already exists. The list is then
			// reloaded for the current local path.
			Directory.CreateDirectory( name );
			GetLocalFileList( localPath.Text );
		}

		private void localView_DoubleClick( object sender, System.EventArgs e )
		{
			try
			{
				// SelectedItems[0] throws when nothing is selected. The empty catch swallows that
				// and any listing error.
				ListViewItem item = localView.SelectedItems[ 0 ];
				if( item.ImageIndex == ICON_DIRECTORY ) GetLocalFileList( CreateLocalPath( item.SubItems[ 0 ].Text ) );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Both paths are resolved with GetFullPath. The base is built with an empty name and so
		/// ends with a separator. With localPath "C:\data", the name "..\x" resolves to "C:\x",
		/// which does not start with "C:\data\", so it is rejected. An empty name equals the base
		/// length and is rejected too.
		/// </summary>
		private string CreateLocalPathWithin( string name )
		{
			string baseDir = Path.GetFullPath( CreateLocalPath( "" ) );
			string fullPath = Path.GetFullPath( CreateLocalPath( name ) );
			if( fullPath.Length <= baseDir.Length || !fullPath.StartsWith( baseDir, StringComparison.OrdinalIgnoreCase ) )
				throw new IOException( "Invalid file name: " + name );
			return fullPath;
		}

		private string CreateLocalPath( string name )
		{
			// Adds a separator only when the current path lacks a trailing one, so "C:\" plus "a"
			// gives "C:\a" and "C:\data" plus "a" gives "C:\data\a". An empty localPath.Text makes
			// Substring throw.
			if( localPath.Text.Substring( localPath.Text.Length - 1, 1 ) == Path.DirectorySeparatorChar.ToString() )
				return localPath.Text + name;
			else
				return localPath.Text + Path.DirectorySeparatorChar + name;
		}
	}
}
