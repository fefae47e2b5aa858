/*
 * Tests of the server side against a real pyftpdlib server, which the FtpServer fixture starts
 * once for the class. Each test makes a local temporary folder and a folder of the same name under
 * the server root. It then opens MainForm on the local folder, connects, and enters that remote
 * folder by double-click. Results are checked on disk on both sides, in the list items and in the
 * status panels. Dispose closes the form and deletes the local folder; remote folders stay until
 * the fixture deletes the whole root. Every test calls Open, which is the only place form is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace FtpSample.Tests
{
	public class RemoteTests : IClassFixture<FtpServer>, IDisposable
	{
		private readonly IConfiguration config = Configuration.GetInstance();
		/// <summary>
		/// Its random name is reused for the remote folder, so tests sharing one server never touch
		/// each other's files.
		/// </summary>
		private readonly string local = Ui.MakeFolder();
		private readonly string name;
		private readonly string remote;
		private MainForm form;

		// Each test has its own local folder and its own folder on the server.
		public RemoteTests( FtpServer server )
		{
			name = Path.GetFileName( local );
			// The server serves Root as "/", so this folder appears in the remote root listing as
			// name and its path is "/" + name.
			remote = Directory.CreateDirectory( Path.Combine( server.Root, name ) ).FullName;
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete( local, true );
		}

		// Opens the window on the local folder's files, then connects and enters the test's remote folder.
		private void Open( bool connect = true )
		{
			form = Ui.Open( local );
			if( !connect ) return;
			Ui.Click( form, "connect" );
			// The test's folder is entered by double-clicking its entry in the remote root
			// listing.
			Ui.DoubleClick( form, "remoteView", name );
		}

		private static byte[] Bytes( int length )
		{
			// The cast keeps i mod 256, so 300 gives 0 to 255 and then 0 to 43. A chunk written in
			// the wrong place or twice changes the bytes, not only the length.
			return Enumerable.Range( 0, length ).Select( i => (byte)i ).ToArray();
		}

		[Fact]
		public void Connect_lists_the_remote_folder_and_shows_the_status()
		{
			File.WriteAllText( Path.Combine( remote, "five.bin" ), "12345" );
			Open( false );
			List<string> busy = new List<string>();
			// Panel 2 is captured at each BusyChanged, because the busy text is gone by the time
			// the click returns.
			Ui.Ftp( form ).BusyChanged += ( sender, e ) => busy.Add( Ui.Panel( form, 2 ) );
			Ui.Click( form, "connect" );
			// After connecting, the remote path is the server root.
			Assert.Equal( new[] { "/", config.Connection( true ), config.Busy( false ) }, new[] { Ui.Find( form, "remotePath" ).Text, Ui.Panel( form, 1 ), Ui.Panel( form, 2 ) } );
			Assert.Contains( config.Busy( true ), busy );

			Ui.DoubleClick( form, "remoteView", name );
			ListViewItem file = Ui.Item( form, "remoteView", "five.bin" );
			Assert.Equal( MainForm.ICON_FILE, file.ImageIndex );
			Assert.Equal( "5", file.SubItems[ 1 ].Text );
			// Column 2 holds the raw permission string the server lists for a plain file.
			Assert.StartsWith( "-rw", file.SubItems[ 2 ].Text );
		}

		[Fact]
		public void Wrong_password_shows_the_error_and_the_window_goes_on()
		{
			Open( false );
			// The password is changed on the form's private Ftp object. Run reads Password on the
			// next connect, because it is not connected yet.
			Ui.Ftp( form ).Password = "wrong";
			Ui.Click( form, "connect" );
			// Panel 0 shows the error text that the failed login raised.
			Assert.Contains( "Authentication failed", Ui.Panel( form, 0 ) );
			Assert.Equal( config.Connection( false ), Ui.Panel( form, 1 ) );

			// This is the password the fixture started the server with, so the second connect
			// succeeds.
			Ui.Ftp( form ).Password = config.Password;
			Ui.Click( form, "connect" );
			Assert.Equal( config.Connection( true ), Ui.Panel( form, 1 ) );
		}

		[Fact]
		public void Remote_directories_are_entered_and_left_and_a_gone_one_gives_the_server_message()
		{
			Directory.CreateDirectory( Path.Combine( remote, "inner" ) );
			Directory.CreateDirectory( Path.Combine( remote, "gone" ) );
			Open();
			Ui.DoubleClick( form, "remoteView", "inner" );
			Assert.Equal( "/" + name + "/inner", Ui.Find( form, "remotePath" ).Text );
			Ui.Click( form, "remoteChangeDirUp" );
			Assert.Equal( "/" + name, Ui.Find( form, "remotePath" ).Text );
			Assert.NotNull( Ui.Item( form, "remoteView", "inner" ) );

			// The directory is removed on disk after it was listed, so its item is still shown.
			// Double-clicking it sends CWD, and the server's refusal must show in panel 0.
			Directory.Delete( Path.Combine( remote, "gone" ) );
			Ui.DoubleClick( form, "remoteView", "gone" );
			Assert.Contains( "No such file or directory", Ui.Panel( form, 0 ) );
		}

		[Fact]
		public void New_remote_directory_is_made_on_OK_and_not_on_Cancel()
		{
			Open();
			Ui.AnswerNewDir( "made" );
			Ui.Click( form, "remoteMakeDir" );
			Assert.NotNull( Ui.Item( form, "remoteView", "made" ) );

			Ui.AnswerNewDir( null );
			Ui.Click( form, "remoteMakeDir" );
			// Only "made" exists, so Cancel created nothing.
			Assert.Equal( new[] { Path.Combine( remote, "made" ) }, Directory.GetFileSystemEntries( remote ) );
		}

		[Fact]
		public void Send_puts_files_in_the_mode_of_their_extension_and_a_directory_with_its_files()
		{
			// Both files get the same CRLF text; only the extension decides the mode.
			File.WriteAllText( Path.Combine( local, "a.txt" ), "x\r\ny\r\n" );
			File.WriteAllText( Path.Combine( local, "b.bin" ), "x\r\ny\r\n" );
			File.WriteAllBytes( Path.Combine( Directory.CreateDirectory( Path.Combine( local, "d" ) ).FullName, "c.bin" ), Bytes( 20000 ) );
			Open();
			Ui.Select( form, "localView", "b.bin", "d" );
			Ui.Click( form, "sendFiles" );
			// Panel 3 shows the mode of the last send, BINARY here.
			Assert.Equal( "BINARY", Ui.Panel( form, 3 ) );
			Ui.Select( form, "localView", "a.txt" );
			Ui.Click( form, "sendFiles" );
			Assert.Equal( "ASCII", Ui.Panel( form, 3 ) );
			// The ASCII transfer arrives with LF line ends, while the binary one keeps CRLF byte
			// for byte.
			Assert.Equal( "x\ny\n", File.ReadAllText( Path.Combine( remote, "a.txt" ) ) );
			Assert.Equal( "x\r\ny\r\n", File.ReadAllText( Path.Combine( remote, "b.bin" ) ) );
			// 20000 bytes span three 8192-byte copy buffers (8192 + 8192 + 3616), so sending the
			// directory must carry its file across chunk edges.
			Assert.Equal( Bytes( 20000 ), File.ReadAllBytes( Path.Combine( remote, "d", "c.bin" ) ) );
			Assert.NotNull( Ui.Item( form, "remoteView", "a.txt" ) );
		}

		[Fact]
		public void Get_brings_files_and_a_directory_and_refuses_a_name_outside_the_local_folder()
		{
			File.WriteAllBytes( Path.Combine( remote, "e.bin" ), Bytes( 20000 ) );
			File.WriteAllBytes( Path.Combine( remote, "f.bin" ), Bytes( 300 ) );
			Directory.CreateDirectory( Path.Combine( remote, "g" ) );
			Open();
			Ui.Select( form, "remoteView", "e.bin", "g" );
			Ui.Click( form, "getFiles" );
			// Double-clicking a remote file downloads it into the local folder.
			Ui.DoubleClick( form, "remoteView", "f.bin" );
			Assert.Equal( Bytes( 20000 ), File.ReadAllBytes( Path.Combine( local, "e.bin" ) ) );
			Assert.Equal( Bytes( 300 ), File.ReadAllBytes( Path.Combine( local, "f.bin" ) ) );
			Assert.True( Directory.Exists( Path.Combine( local, "g" ) ) );
			Assert.NotNull( Ui.Item( form, "localView", "f.bin" ) );

			( (ListView)Ui.Find( form, "remoteView" ) ).Items.Add( new ListViewItem( "..", MainForm.ICON_FILE ) );
			Ui.Select( form, "remoteView", ".." );
			Ui.Click( form, "getFiles" );
			Assert.Equal( "Invalid file name: ..", Ui.Panel( form, 0 ) );
		}

		[Fact]
		public void Abort_stops_a_send_and_says_so()
		{
			File.WriteAllBytes( Path.Combine( local, "big.bin" ), Bytes( 100000 ) );
			Open();
			// BeginInvoke queues the abort click onto the message loop, so it runs only once the
			// send pumps messages, such as through Application.DoEvents between copy chunks.
			form.BeginInvoke( new MethodInvoker( () => Ui.Click( form, "abort" ) ) );
			Ui.Select( form, "localView", "big.bin" );
			Ui.Click( form, "sendFiles" );
			Assert.Contains( "aborted", Ui.Panel( form, 0 ) );
			// 100000 bytes need thirteen 8192-byte chunks, so an abort after an early chunk leaves
			// a shorter file on the server.
			Assert.True( new FileInfo( Path.Combine( remote, "big.bin" ) ).Length < 100000 );
		}

		[Fact]
		public void Close_disconnects_and_connect_works_again()
		{
			Open();
			// Close drops the client, and the next connect goes through Run, which connects again.
			Ui.Click( form, "connectionClose" );
			Assert.Equal( config.Connection( false ), Ui.Panel( form, 1 ) );
			Ui.Click( form, "connect" );
			Assert.Equal( config.Connection( true ), Ui.Panel( form, 1 ) );
		}
	}
}
