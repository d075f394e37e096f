/*
 * Defines three exception types derived from ApplicationException that tell insert, update and
 * delete validation failures apart. Each has a parameterless constructor and one that hands a
 * message to the base.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Data.Linq;
using System.Linq.Expressions;


namespace DataLayer.BusinessRules
{
	public class ValidationInsertException : ApplicationException
	{
		public ValidationInsertException()
		{
		}

		public ValidationInsertException(string message) : base (message)
		{
		}
	}

	public class ValidationUpdateException : ApplicationException
	{
		public ValidationUpdateException()
		{
		}

		public ValidationUpdateException(string message) : base (message)
		{
		}
	}

	public class ValidationDeleteException : ApplicationException
	{
		public ValidationDeleteException()
		{
		}

		public ValidationDeleteException(string message) : base (message)
		{
		}
	}
}
