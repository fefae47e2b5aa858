/*
 * Loads the user, connection-state, busy-state and data-type sections from the application
 * configuration and answers IConfiguration lookups from them. GetInstance builds a single instance
 * on its first call and returns that instance on later calls. The private constructor reads each
 * section as a NameValueCollection. It also turns the comma-separated ASCII entry of the data-type
 * section into a list of trimmed extensions. The properties and methods then only index those
 * collections.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;

using Dart.PowerTCP.Ftp;

namespace FtpSample
{
	public class Configuration : IConfiguration
	{
		// Setting name
		private const string USER_SETTING = "UserSetting";
		private const string BUSY_SETTING = "BusySetting";
		private const string CONNECTION_SETTING = "ConnectionSetting";
		private const string DATATYPE_SETTING = "DataTypeSetting";

		// Child name
		private const string SERVER = "Server";
		private const string USER_NAME = "Username";
		private const string PASSWORD = "Password";
		private const string ASCII = "ASCII";

        private static Configuration instance;
		private NameValueCollection user;
		private NameValueCollection connection;
		private NameValueCollection busy;
		private NameValueCollection dataType;
		/// <summary>
		/// Extensions without a leading dot, such as "txt", that GetFileType maps to ASCII
		/// transfers.
		/// </summary>
		private StringCollection asciiMode;

		private Configuration()
		{
			try
			{
				// Load setting values in the memories.
				user = ConfigurationSettings.GetConfig( USER_SETTING ) as NameValueCollection;
				busy = ConfigurationSettings.GetConfig( BUSY_SETTING ) as NameValueCollection;
				connection = ConfigurationSettings.GetConfig( CONNECTION_SETTING ) as NameValueCollection;
				dataType = ConfigurationSettings.GetConfig( DATATYPE_SETTING ) as NameValueCollection;

				char [] delimiters = { ',' };
				// Split then trim, so an entry of "txt, htm" yields "txt" and "htm".
				string[] forAsciiMode = dataType[ ASCII ].Split( delimiters );
				asciiMode = new StringCollection();

				foreach( string extension in forAsciiMode )
				{
					asciiMode.Add( extension.Trim() );
				}
			}
			catch( ConfigurationException ce )
			{
                // A ConfigurationException is only reported here. Construction still finishes, and
                // any collection not yet assigned stays null.
                MessageBox.Show( ce.ToString(), "FtpSample", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

		}

        /// <summary>
        /// Later calls return the instance created by the first call, so the configuration sections
        /// are read at most once.
        /// </summary>
        public static Configuration GetInstance()
        {
            if ( instance == null )
                instance = new Configuration();
            return instance;
        }

		#region IConfiguration メンバ

		public string Server
		{
			get
			{
				return user[ SERVER ];
			}
		}

		public string UserName
		{
			get
			{
				return user[ USER_NAME ];
			}
		}

		public string Password
		{
			get
			{
				return user[ PASSWORD ];
			}
		}

		public string Connection( bool status )
		{
			// The key is bool.ToString(), so the section needs entries named "True" and "False".
			// Busy looks up its section the same way.
			return connection[ status.ToString() ];
		}

		public string Busy( bool status )
		{
			return busy[ status.ToString() ];
		}

		public FileType GetFileType( string extension )
		{
			// Every dot is removed before the lookup, so ".txt" becomes "txt". Any extension not
			// in the list gives Binary.
			return (asciiMode.Contains( extension.Replace( ".", null ) ) ) ? FileType.Ascii : FileType.Binary;
		}

		#endregion

	}

}
