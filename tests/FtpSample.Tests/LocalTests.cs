/*
 * Tests of the window's local-file side. xUnit makes a new instance for each test, so each test
 * gets its own temporary folder from Ui.MakeFolder. Each test opens MainForm on that folder with
 * Ui.Open, drives controls by name, and checks the path box, the list items and the status panels.
 * Dispose deletes the folder and everything the test made in it.
 */
using System;
using System.IO;

using Xunit;

namespace FtpSample.Tests
{
	public class LocalTests : IDisposable
	{
		private readonly string folder = Ui.MakeFolder();

		public void Dispose()
		{
			Directory.Delete( folder, true );
		}

		[Fact]
		public void Window_starts_with_the_settings_texts_and_the_local_root()
		{
			IConfiguration config = Configuration.GetInstance();
			using( MainForm form = Ui.Open( "/" ) )
			{
				// Panels 1 and 2 must hold the settings' texts for "not connected" and "not busy",
				// and the path box must show the root.
				Assert.Equal( new[] { config.Connection( false ), config.Busy( false ), "/" }, new[] { Ui.Panel( form, 1 ), Ui.Panel( form, 2 ), Ui.Find( form, "localPath" ).Text } );
				Assert.Equal( MainForm.ICON_DIRECTORY, Ui.Item( form, "localView", "tmp" ).ImageIndex );
			}
		}

		[Fact]
		public void Double_click_enters_a_directory_and_up_goes_back_to_the_root_and_stays()
		{
			File.WriteAllText( Path.Combine( Directory.CreateDirectory( Path.Combine( folder, "docs" ) ).FullName, "a.txt" ), "abc" );
			using( MainForm form = Ui.Open( folder ) )
			{
				Ui.DoubleClick( form, "localView", "docs" );
				Assert.Equal( Path.Combine( folder, "docs" ), Ui.Find( form, "localPath" ).Text );
				// Column 1 is the size: "abc" is 3 bytes, so it shows "3".
				Assert.Equal( "3", Ui.Item( form, "localView", "a.txt" ).SubItems[ 1 ].Text );

				Ui.Click( form, "localChangeDirUp" );
				Assert.Equal( folder, Ui.Find( form, "localPath" ).Text );
				// Five more clicks reach "/" from any folder up to five levels deep; /tmp/x, for
				// example, needs two. The clicks left over check that Up at the root stays at "/".
				for( int i = 0; i < 5; i++ ) Ui.Click( form, "localChangeDirUp" );
				Assert.Equal( "/", Ui.Find( form, "localPath" ).Text );
			}
		}

		[Fact]
		public void New_local_directory_is_made_in_the_folder_shown()
		{
			using( MainForm form = Ui.Open( folder ) )
			{
				// This is armed before the click, so its timer can find the dialog once the click
				// opens it.
				Ui.AnswerNewDir( "made" );
				Ui.Click( form, "localMakeDir" );
				Assert.True( Directory.Exists( Path.Combine( folder, "made" ) ) );
				Assert.NotNull( Ui.Item( form, "localView", "made" ) );
			}
		}

		[Fact]
		public void Empty_name_disables_OK_and_Cancel_makes_nothing()
		{
			using( MainForm form = Ui.Open( folder ) )
			{
				// Null types an empty name, records whether OK was enabled, then presses Cancel.
				// The folder must stay empty.
				Ui.AnswerNewDir( null );
				Ui.Click( form, "localMakeDir" );
				Assert.False( Ui.OkWasEnabled );
				Assert.Empty( Directory.GetFileSystemEntries( folder ) );
			}
		}
	}
}
