/*
 * Exception for business-logic failures; its only constructor requires a message and an inner
 * exception.
 */
using System;

namespace Common.Exceptions
{
	public class BusinessLogicException : Exception
	{
		public BusinessLogicException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
