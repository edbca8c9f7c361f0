using System;

namespace ICSharpCode.SharpZipLib.Core
{
	#region Event delegates and args classes	
	#region event delagates
	/// <summary>
	/// Delegate invoked when a file group is processed.
	/// This also allows users to indicate a file should be skipped if necessary.
	/// </summary>
	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);

	/// <summary>
	/// Delegate invoked when a directory is processed.
	/// This also allows users to indicate a directory should be skipped or processing stopped if necessary.
	/// </summary>
	public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);

	/// <summary>
	/// Delegate invoked when a file group has been completed.
	/// This also allows users to abort subsequent file group processing if necessary.
	/// </summary>
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);

	/// <summary>
	/// Delegate invoked when a file group fails to process for some reason.
	/// This also allows users to indicate a directory processing should continue or stop.
	/// </summary>
	public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);

	/// <summary>
	/// Delegate invoked when a directory fails to process for some reason.
	/// This also allows users to indicate a directory processing should continue or stop.
	/// </summary>
	public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);

	/// <summary>
	/// Delegate invoked once per file processed to indicate progress getting a directory listing.
	/// </summary>
	public delegate void ProgressHandler(object sender, ProgressEventArgs e);
	#endregion
	#endregion
}
