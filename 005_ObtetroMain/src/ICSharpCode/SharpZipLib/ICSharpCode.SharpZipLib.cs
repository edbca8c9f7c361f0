namespace ICSharpCode.SharpZipLib
{
	//
	// Summary:
	//     Provides general information for exceptions thrown in the SharpZipLib classes.
	[System.Serializable()]
	public class SharpZipBaseException : System.ApplicationException
	{
		//
		// Summary:
		//     Deserialization constructor
		//
		// Parameters:
		//   info:
		//     serialize object data
		//
		//   context:
		//     describes the source and destination of the serialized stream specified by info
		protected SharpZipBaseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		//
		// Summary:
		//     Initialise a new instance of the SharpZipBaseExceptionclass.
		public SharpZipBaseException() { }

		//
		// Summary:
		//     Initialise a new instance of SharpZipBaseException with its message string.
		//
		// Parameters:
		//   message:
		//     A message describing the exception.
		public SharpZipBaseException(string message) : base(message) { }

		//
		// Summary:
		//     Initialise a new instance of SharpZipBaseException with its message string and
		//     inner exception
		//
		// Parameters:
		//   message:
		//     A message describing the exception.
		//
		//   innerException:
		//     The inner exception
		public SharpZipBaseException(string message, System.Exception innerException) : base(message, innerException) { }
	}
}
