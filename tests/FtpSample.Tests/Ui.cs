/*
 * Helpers that drive MainForm through its controls as a user would, plus the FtpServer class
 * fixture used by RemoteTests. Test parallelization is off for the whole assembly. Parallel tests
 * would share the static OkWasEnabled and Application.OpenForms, where AnswerNewDir looks for the
 * dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Dart.PowerTCP.Ftp;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace FtpSample.Tests
{
	// Drives MainForm as a user does: controls by name, clicks, double-clicks, and NewDirForm answered.
	public static class Ui
	{
		/// <summary>
		/// The AnswerNewDir tick sets this just before it closes the dialog, and the test reads it
		/// after the click returns.
		/// </summary>
		public static bool OkWasEnabled;

		public static string MakeFolder()
		{
			return Directory.CreateDirectory( Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() ) ).FullName;
		}

		// The main window, moved from the local root to the folder by double-clicks.
		public static MainForm Open( string folder )
		{
			MainForm form = new MainForm();
			form.Show();
			// "/tmp/abc" gives "tmp" and then "abc", each double-clicked in turn from the root the
			// window starts in. "/" gives no parts, so the window stays at the root.
			foreach( string name in folder.Split( new[] { '/' }, StringSplitOptions.RemoveEmptyEntries ) )
				DoubleClick( form, "localView", name );
			return form;
		}

		public static Control Find( Form form, string name )
		{
			// The search includes nested controls. Single throws if no control has the name, or if
			// more than one does.
			return form.Controls.Find( name, true ).Single();
		}

		public static void Click( Form form, string button )
		{
			( (Button)Find( form, button ) ).PerformClick();
		}

		public static string Panel( Form form, int index )
		{
			return ( (StatusBar)Find( form, "statusBar1" ) ).Panels[ index ].Text;
		}

		public static ListViewItem Item( Form form, string view, string name )
		{
			// This is null when no item has the name, and it throws when two do.
			return ( (ListView)Find( form, view ) ).Items.Cast<ListViewItem>().SingleOrDefault( item => item.Text == name );
		}

		public static void Select( Form form, string view, params string[] names )
		{
			// The selection is replaced, not added to: items not named are deselected.
			foreach( ListViewItem item in ( (ListView)Find( form, view ) ).Items ) item.Selected = names.Contains( item.Text );
		}

		public static void DoubleClick( Form form, string view, string name )
		{
			Select( form, view, name );
			// OnDoubleClick is protected, so reflection raises the view's DoubleClick event with
			// the named item already selected, as a real double-click would.
			typeof( Control ).GetMethod( "OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( Find( form, view ), new object[] { EventArgs.Empty } );
		}

		public static Ftp Ftp( MainForm form )
		{
			// This reads MainForm's private field "ftp".
			return (Ftp)typeof( MainForm ).GetField( "ftp", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( form );
		}

		// Answers the NewDirForm that the next click opens: OK with the name, Cancel with none.
		public static void AnswerNewDir( string name )
		{
			// A Windows Forms timer ticks on the UI thread from the message loop, and that loop
			// keeps running while the dialog is shown. The timer polls every 50 ms until the
			// dialog is open.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += ( sender, e ) =>
			{
				Form dialog = Application.OpenForms.OfType<NewDirForm>().FirstOrDefault();
				if( dialog == null ) return;
				// Disposing the timer stops it, so the dialog is answered only once.
				timer.Dispose();
				// The name is typed before OK's state is read, so OkWasEnabled reflects that name;
				// null types an empty name.
				Find( dialog, "directoryName" ).Text = name ?? "";
				OkWasEnabled = Find( dialog, "OK" ).Enabled;
				Click( dialog, name == null ? "Cancel" : "OK" );
			};
			timer.Start();
		}
	}

	// Debian's pyftpdlib on the standard port, serving a temporary folder to the settings' user.
	public class FtpServer : IDisposable
	{
		public readonly string Root = Ui.MakeFolder();
		private readonly Process server;

		public FtpServer()
		{
			IConfiguration config = Configuration.GetInstance();
			// exec replaces the shell with python, so Kill stops the server itself. -w allows
			// uploads, and stderr is discarded.
			server = Process.Start( new ProcessStartInfo( "/bin/sh", $"-c \"exec /usr/bin/python3 -m pyftpdlib -p 21 -u {config.UserName} -P {config.Password} -d {Root} -w 2>/dev/null\"" ) { UseShellExecute = false } );
			// This polls up to 100 times with 100 ms sleeps (about 10 s), and gives up early if
			// the process has exited.
			for( int i = 0; i < 100 && !server.HasExited; i++, Thread.Sleep( 100 ) )
			{
				try
				{
					// An accepted TCP connection on port 21 means the server is listening.
					new TcpClient( config.Server, 21 ).Close();
					return;
				}
				catch( SocketException )
				{
				}
			}
			throw new InvalidOperationException( "The FTP server did not start." );
		}

		public void Dispose()
		{
			server.Kill();
			Directory.Delete( Root, true );
		}
	}
}
