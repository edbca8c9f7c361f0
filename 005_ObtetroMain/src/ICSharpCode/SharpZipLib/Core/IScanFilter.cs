namespace ICSharpCode.SharpZipLib.Core
{
	#region interfaces
	/// <summary>
	/// Scanning filters support interface.
	/// </summary>
	public interface IScanFilter {
		/// <summary>
		/// Decide if directory name matches filter.
		/// </summary>
		/// <param name="name">
		/// Directory name to check.
		/// </param>
		/// <returns>
		/// true if name matches, false if not.
		/// </returns>
		bool IsMatch(string name);
	}

	#endregion
}
