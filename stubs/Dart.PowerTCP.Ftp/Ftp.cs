// Stand-in for Dart's PowerTCP FTP component (Dart.PowerTCP.Ftp), which no registry serves.
// It holds only the members FtpSample calls, and hands the FTP work to the NuGet package FluentFTP.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using FluentFTP;
using FluentFTP.Exceptions;

namespace Dart.PowerTCP.Ftp
{
	public enum EntryType { File, Directory }

	public enum FileType { Ascii, Binary }

	public enum FtpCommand { CD, CDUP, MKD }

	public class Listing : ArrayList
	{
	}

	public class ListEntry
	{
		public EntryType Type { get; set; }
		public string Name { get; set; }
		public long Size { get; set; }
		public string Permissions { get; set; }
		public string TimeStamp { get; set; }
		public string Owner { get; set; }
	}

	public class Ftp : IDisposable
	{
		private const int CHUNK_SIZE = 8192;

		private FtpClient client;
		private bool busy;
		private bool aborted;

		public event EventHandler BusyChanged;
		public event EventHandler ConnectedChanged;

		public string Server { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
		public bool DoEvents { get; set; }
		public FileType FileType { get; set; } = FileType.Binary;

		public bool Busy
		{
			get { return busy; }
		}

		public bool Connected
		{
			get { return client != null && client.IsConnected; }
		}

		// The server's LIST, filtered by the mask ( * and ? ).
		public Listing List( string mask, bool full )
		{
			Regex pattern = new Regex( "^" + Regex.Escape( mask ).Replace( @"\*", ".*" ).Replace( @"\?", "." ) + "$" );
			return Run( c =>
			{
				Listing listing = new Listing();
				foreach( FtpListItem item in c.GetListing( "", FtpListOption.ForceList | FtpListOption.NoPath ) )
				{
					if( !pattern.IsMatch( item.Name ) ) continue;
					listing.Add( new ListEntry
					{
						Type = item.Type == FtpObjectType.Directory ? EntryType.Directory : EntryType.File,
						Name = item.Name,
						Size = item.Size,
						Permissions = item.RawPermissions,
						TimeStamp = item.Modified.ToString(),
						Owner = item.RawOwner
					} );
				}
				return listing;
			} );
		}

		// Asks the server: FluentFTP's cached directory is stale after a raw CDUP.
		public string GetDirectory()
		{
			return Run( c => Check( c.Execute( "PWD" ) ).Message.Split( '"' )[ 1 ] );
		}

		public void Invoke( FtpCommand command )
		{
			Invoke( command, null );
		}

		public void Invoke( FtpCommand command, string argument )
		{
			string line = ( command == FtpCommand.CD ? "CWD" : command.ToString() ) + ( argument == null ? "" : " " + argument );
			Run( c => Check( c.Execute( line ) ) );
		}

		public void Put( string localFile, string remoteFile )
		{
			Run( c =>
			{
				using( Stream local = File.OpenRead( localFile ) )
				using( Stream remote = c.OpenWrite( remoteFile, DataType() ) )
					Copy( local, remote );
				return Check( c.GetReply() );
			} );
		}

		public void Get( string remoteFile, string localFile )
		{
			Run( c =>
			{
				using( Stream remote = c.OpenRead( remoteFile, DataType() ) )
				using( Stream local = File.Create( localFile ) )
					Copy( remote, local );
				return Check( c.GetReply() );
			} );
		}

		public void AbortTransfer()
		{
			aborted = true;
		}

		public void Close()
		{
			client.Dispose();
			client = null;
			ConnectedChanged?.Invoke( this, EventArgs.Empty );
		}

		public void Dispose()
		{
			if( client != null ) client.Dispose();
		}

		private FtpDataType DataType()
		{
			return FileType == FileType.Ascii ? FtpDataType.ASCII : FtpDataType.Binary;
		}

		// Connects on first use, and again after Close; Busy while the work runs.
		private T Run<T>( Func<FtpClient, T> work )
		{
			SetBusy( true );
			try
			{
				if( !Connected )
				{
					FtpClient c = new FtpClient( Server, Username, Password );
					try
					{
						c.Connect();
					}
					catch
					{
						c.Dispose();
						throw;
					}
					client = c;
					ConnectedChanged?.Invoke( this, EventArgs.Empty );
				}
				return work( client );
			}
			finally
			{
				SetBusy( false );
			}
		}

		private void SetBusy( bool value )
		{
			busy = value;
			BusyChanged?.Invoke( this, EventArgs.Empty );
		}

		private static FtpReply Check( FtpReply reply )
		{
			if( !reply.Success ) throw new FtpCommandException( reply );
			return reply;
		}

		// Copies in chunks; between them the window stays live, and AbortTransfer stops the copy.
		private void Copy( Stream from, Stream to )
		{
			aborted = false;
			byte[] buffer = new byte[ CHUNK_SIZE ];
			int count;
			while( ( count = from.Read( buffer, 0, buffer.Length ) ) > 0 )
			{
				to.Write( buffer, 0, count );
				if( DoEvents ) Application.DoEvents();
				if( aborted ) throw new IOException( "Transfer aborted." );
			}
		}
	}
}
