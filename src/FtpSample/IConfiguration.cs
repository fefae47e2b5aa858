/*
 * Supplies FTP login values, status texts for connection and busy states, and the transfer type
 * for a file extension.
 */
using Dart.PowerTCP.Ftp;

namespace FtpSample
{
	public interface IConfiguration
	{
		string Server
		{
			get;
		}

		string UserName
		{
			get;
		}

		string Password
		{
			get;
		}

		string Connection( bool status );

		string Busy( bool status );

		FileType GetFileType( string extension );

	}

}
