/*
 * Login-related exception type deriving from BaseException, with the usual four constructors,
 * including the protected one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRa.Utility.Error
{
	/// <summary>
	/// 로그인관련 예외 클래스.
	/// </summary>
	[Serializable]
	public class LoginException : BaseException 
	{
		public LoginException()
		{
		}

		public LoginException(string message) : base(message)
		{
		}

		protected LoginException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public LoginException( string message, Exception inner ) : base(message, inner)
		{
		}
	}
}
