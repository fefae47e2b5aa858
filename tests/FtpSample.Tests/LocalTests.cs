using System;
using System.IO;

using Xunit;

namespace FtpSample.Tests
{
	public class LocalTests
	{
		[Fact]
		public void Window_starts_with_the_settings_texts_and_the_local_root()
		{
			IConfiguration config = Configuration.GetInstance();
			using( MainForm form = Ui.Open( "/" ) )
			{
				Assert.Equal( new[] { config.Connection( false ), config.Busy( false ), "/" }, new[] { Ui.Panel( form, 1 ), Ui.Panel( form, 2 ), Ui.Find( form, "localPath" ).Text } );
				Assert.Equal( MainForm.ICON_DIRECTORY, Ui.Item( form, "localView", "tmp" ).ImageIndex );
			}
		}
	}
}
