using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Provides simple <see cref="Stream"/>" utilities.
	/// </summary>
	public sealed class StreamUtils
	{
		/// <summary>
		/// Read from a <see cref="Stream"/> ensuring all the required data is read.
		/// </summary>
		/// <param name="stream">The stream to read.</param>
		/// <param name="buffer">The buffer to fill.</param>
		static public void ReadFully(Stream stream, byte[] buffer)
		{
			// Fills the whole buffer, or throws EndOfStreamException if the stream ends first.
			ReadFully(stream, buffer, 0, buffer.Length);
		}
		
		/// <summary>
		/// Read from a <see cref="Stream"/>" ensuring all the required data is read.
		/// </summary>
		/// <param name="stream">The stream to read data from.</param>
		/// <param name="buffer">The buffer to store data in.</param>
		/// <param name="offset">The offset at which to begin storing data.</param>
		/// <param name="count">The number of bytes of data to store.</param>
		static public void ReadFully(Stream stream, byte[] buffer, int offset, int count)
		{
			if ( stream == null ) {
				throw new ArgumentNullException("stream");
			}
			
			if ( buffer == null ) {
				throw new ArgumentNullException("buffer");
			}
			
			// Offset can equal length when buffer and count are 0.
			if ( (offset < 0) || (offset > buffer.Length) ) {
				throw new ArgumentOutOfRangeException("offset");
			}
			
			if ( (count < 0) || (offset + count > buffer.Length) ) {
				throw new ArgumentOutOfRangeException("count");
			}
			
			// Stream.Read may return fewer bytes than asked for, so the loop continues until count
			// reaches zero. A zero return means the stream has ended.
			while (count > 0)
			{
				int readCount = stream.Read(buffer, offset, count);
				if (readCount <= 0)
				{
					throw new System.IO.EndOfStreamException();
				}
				offset += readCount;
				count -= readCount;
			}
		}
		
		/// <summary>
		/// Copy the contents of one <see cref="Stream"/> to another.
		/// </summary>
		/// <param name="source">The stream to source data from.</param>
		/// <param name="destination">The stream to write data to.</param>
		/// <param name="buffer">The buffer to use during copying.</param>
		/// <param name="progressHandler">The <see cref="ProgressHandler"/> to invoke or null.</param>
		/// <param name="updateInterval">The minimum <see cref="TimeSpan"/> between progress updates.</param>
		/// <param name="sender">The source of this event.</param>>
		/// <param name="name">The name to use with the event.</param>>
		static public void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, TimeSpan updateInterval, object sender, string name)
		{
			if ( source == null ) {
				throw new ArgumentNullException("source");
			}
			
			if ( destination == null ) {
				throw new ArgumentNullException("destination");
			}
			
			if ( buffer == null ) {
				throw new ArgumentNullException("buffer");
			}
			
			// Ensure a reasonable size of buffer is used without being prohibitive.
			if ( buffer.Length < 128 ) {
				throw new ArgumentException("Buffer is too small", "buffer");
			}
			
			if ( progressHandler == null ) {
				throw new ArgumentNullException("progressHandler");
			}
			
			bool copying = true;
			
			DateTime marker = DateTime.Now;
			long processed = 0;
			long target = 0;
			
			if ( source.CanSeek ) {
				// Target is the number of bytes left from the current position. A non-seekable
				// source reports 0, so handlers then see processed exceed target.
				target = source.Length - source.Position;
			}
			
			ProgressEventArgs e = new ProgressEventArgs(name, processed, target);
			// An opening event with processed 0 always fires before the first read.
			progressHandler(sender, e);
			
			bool progressFired = false;
			
			while ( copying ) {
				int bytesRead = source.Read(buffer, 0, buffer.Length);
				if ( bytesRead > 0 ) {
					processed  += bytesRead;
					destination.Write(buffer, 0, bytesRead);
				}	
				else {
					destination.Flush();
					copying = false;
				}
				
				// Events are throttled by time and checked after each read. ContinueRunning false
				// from the handler ends the loop at once, and the destination is then not flushed.
				if ( DateTime.Now - marker > updateInterval ) {
					// Records whether this timed event already reported completion. For example, a
					// fully copied 1000-byte seekable source gives 1000 == 1000, so the closing
					// event below is skipped.
					progressFired = (processed == target);
					marker = DateTime.Now;
					e = new ProgressEventArgs(name, processed, target);
					progressHandler(sender, e);
					copying = e.ContinueRunning;
				}
			}
		
			// Ensures a final event carrying the last count unless one was already reported.
			if ( !progressFired ) {
				e = new ProgressEventArgs(name, processed, target);
				progressHandler(sender, e);
			}
		}
		
		/// <summary>
		/// Copy the contents of one <see cref="Stream"/> ot another, using a buffer.
		/// </summary>
		/// <param name="source">The stream to copy from.</param>
		/// <param name="destination">The stream to copy to.</param>
		/// <param name="buffer">The buffer to use during copying.</param>
		static public void Copy(Stream source, Stream destination, byte[] buffer)
		{
			if ( source == null ) {
				throw new ArgumentNullException("source");
			}
			
			if ( destination == null ) {
				throw new ArgumentNullException("destination");
			}
			
			if ( buffer == null ) {
				throw new ArgumentNullException("buffer");
			}
			
			// Ensure a reasonable size of buffer is used without being prohibitive.
			if ( buffer.Length < 128 ) {
				throw new ArgumentException("Buffer is too small", "buffer");
			}
			
			bool copying = true;
			
			// Copies until Read returns 0, then flushes. No progress is reported.
			while ( copying ) {
				int bytesRead = source.Read(buffer, 0, buffer.Length);
				if ( bytesRead > 0 ) {
					destination.Write(buffer, 0, bytesRead);
				}	
				else
				{
					destination.Flush();
					copying = false;
				}
			}
		}
		
		
		// Prevent instances of this class from being created
		private StreamUtils()
		{
		}
	}
}
