namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Transforms file and directory names.
	/// </summary>
	public interface INameTransform
	{
		/// <summary>
		/// Transform a file name.
		/// </summary>
		/// <param name="name">The file name to transform.</param>
		/// <returns>The transformed file name.</returns>
		string TransformFile(string name);

		/// <summary>
		/// Transform a directory name.
		/// </summary>
		/// <param name="name">The directory name to transform.</param>
		/// <returns>The transformed directory name.</returns>
		string TransformDirectory(string name);
	}
}
