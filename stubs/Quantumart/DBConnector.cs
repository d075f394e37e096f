// Stand-in for the CMS library's Quantumart.QPublishing.Database.DBConnector (the commercial
// library is not to be had here): only the members that src/ calls, doing the CMS's work on the
// stand-in database of stubs/qp-schema.sql through the SQL Server stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Caching;
using Stubs.SqlServer;

namespace Quantumart.QPublishing.Database
{
	public class DBConnector
	{
		private readonly string _connectionString;

		public DBConnector() : this(ConfigurationManager.ConnectionStrings["BelvovoConnectionString"].ConnectionString)
		{
		}

		public DBConnector(string connectionString)
		{
			_connectionString = connectionString;
		}

		public bool UpdateManyToMany { get; set; }

		public CacheManager CacheManager
		{
			get { return new CacheManager(); }
		}

		public string GetSiteUrl(int siteId, bool isLive)
		{
			return "http://" + SiteValue(siteId, "DNS") + GetSiteUrlRel(siteId, isLive);
		}

		public string GetSiteUrlRel(int siteId, bool isLive)
		{
			return SiteValue(siteId, isLive ? "LIVE_VIRTUAL_ROOT" : "STAGE_VIRTUAL_ROOT");
		}

		public string GetImagesUploadUrl(int siteId, bool shortUrl)
		{
			return (shortUrl ? "" : "http://" + SiteValue(siteId, "DNS")) + SiteValue(siteId, "UPLOAD_URL") + "images";
		}

		/// <summary>
		/// URL of the folder where the files of a field's content are kept, without a closing slash.
		/// </summary>
		public string GetUrlForFileAttribute(int fieldId)
		{
			object[] attribute = Attribute(fieldId);
			return SiteValue(34, "UPLOAD_URL") + "contents/" + attribute[0] + (attribute[1] == null ? "" : "/" + attribute[1]);
		}

		public string GetDirectoryForFileAttribute(int fieldId)
		{
			object[] attribute = Attribute(fieldId);
			string directory = Path.Combine(SiteValue(34, "UPLOAD_DIR"), "contents", attribute[0].ToString());
			return attribute[1] == null ? directory : Path.Combine(directory, attribute[1].ToString());
		}

		/// <summary>
		/// Creates (contentItemId 0) or updates an item of the content: its content_item row and its
		/// row of CONTENT_n, each field_NNN of values going to the column of attribute NNN; with
		/// updateEmpty the attributes missing from values are cleared. Returns the item's id and
		/// sets modified to the time of the write.
		/// </summary>
		public int AddFormToContent(int siteId, int contentId, string statusName, ref Hashtable values, ref HttpFileCollection files, int contentItemId, bool updateEmpty, int attributeId, bool visible, bool archive, bool returnModified, ref DateTime modified)
		{
			DateTime now = DateTime.Now;
			using (DbConnection connection = Open())
			{
				object status = Sql.Scalar(connection, "SELECT STATUS_TYPE_ID FROM STATUS_TYPE WHERE SITE_ID = @p0 AND STATUS_TYPE_NAME = @p1", siteId, statusName);
				if (status == null)
					throw new ArgumentException("Status '" + statusName + "' is not defined for site " + siteId);
				var system = new object[] { status, visible ? 1 : 0, archive ? 1 : 0, now, contentId };
				string table = "CONTENT_" + contentId;
				if (contentItemId == 0)
				{
					Sql.Execute(connection, "INSERT INTO CONTENT_ITEM (STATUS_TYPE_ID, VISIBLE, ARCHIVE, CREATED, MODIFIED, LAST_MODIFIED_BY, CONTENT_ID) VALUES (@p0, @p1, @p2, @p3, @p3, 1, @p4)", system);
					contentItemId = Convert.ToInt32(Sql.Scalar(connection, "SELECT SCOPE_IDENTITY()"));
					Sql.Execute(connection, "INSERT INTO " + table + " (CONTENT_ITEM_ID, STATUS_TYPE_ID, VISIBLE, ARCHIVE, CREATED, MODIFIED, LAST_MODIFIED_BY) VALUES (@p0, @p1, @p2, @p3, @p4, @p4, 1)", contentItemId, status, system[1], system[2], now);
				}
				else
				{
					system[4] = contentItemId;
					if (Sql.Execute(connection, "UPDATE CONTENT_ITEM SET STATUS_TYPE_ID = @p0, VISIBLE = @p1, ARCHIVE = @p2, MODIFIED = @p3 WHERE CONTENT_ITEM_ID = @p4", system) == 0)
						throw new ArgumentException("Content item " + contentItemId + " does not exist");
					Sql.Execute(connection, "UPDATE " + table + " SET STATUS_TYPE_ID = @p0, VISIBLE = @p1, ARCHIVE = @p2, MODIFIED = @p3 WHERE CONTENT_ITEM_ID = @p4", system);
				}

				var columns = new List<string>();
				var arguments = new List<object> { contentItemId };
				foreach (object[] attribute in Sql.Rows(connection, "SELECT ATTRIBUTE_ID, ATTRIBUTE_NAME, ATTRIBUTE_TYPE FROM CONTENT_ATTRIBUTE WHERE CONTENT_ID = @p0", contentId))
				{
					string key = "field_" + attribute[0];
					if (values != null && values.ContainsKey(key))
						arguments.Add(FieldValue(values[key], (string)attribute[2]));
					else if (updateEmpty)
						arguments.Add(DBNull.Value);
					else
						continue;
					columns.Add("[" + attribute[1] + "] = @p" + (arguments.Count - 1));
				}
				if (columns.Count > 0)
					Sql.Execute(connection, "UPDATE " + table + " SET " + string.Join(", ", columns) + " WHERE CONTENT_ITEM_ID = @p0", arguments.ToArray());
			}
			modified = now;
			return contentItemId;
		}

		public void ProcessData(string sql)
		{
			using (DbConnection connection = Open())
				Sql.Execute(connection, sql);
		}

		private static object FieldValue(object value, string attributeType)
		{
			string text = value as string;
			if (value == null || (text != null && text.Length == 0 && attributeType != "String"))
				return DBNull.Value;
			if (text == null)
				return value;
			if (attributeType == "DateTime")
				return DateTime.Parse(text, CultureInfo.CurrentCulture);
			if (attributeType == "Numeric")
				return decimal.Parse(text, CultureInfo.CurrentCulture);
			return text;
		}

		private DbConnection Open()
		{
			DbConnection connection = SqlServerStandInFactory.Instance.CreateConnection();
			connection.ConnectionString = _connectionString;
			connection.Open();
			return connection;
		}

		private string SiteValue(int siteId, string column)
		{
			using (DbConnection connection = Open())
				return (string)Sql.Scalar(connection, "SELECT " + column + " FROM SITE WHERE SITE_ID = @p0", siteId);
		}

		/// <summary>
		/// The content id and the upload subfolder of an attribute.
		/// </summary>
		private object[] Attribute(int fieldId)
		{
			using (DbConnection connection = Open())
			{
				List<object[]> rows = Sql.Rows(connection, "SELECT CONTENT_ID, SUBFOLDER FROM CONTENT_ATTRIBUTE WHERE ATTRIBUTE_ID = @p0", fieldId);
				if (rows.Count == 0)
					throw new ArgumentException("Attribute " + fieldId + " does not exist");
				return rows[0];
			}
		}
	}

	/// <summary>
	/// Values cached by key in the application cache for the given number of minutes.
	/// </summary>
	public class CacheManager
	{
		public T GetCachedEntity<T>(string key, int timeout, Func<T> getData)
		{
			object cached = HttpRuntime.Cache.Get(key);
			if (cached is T)
				return (T)cached;
			T value = getData();
			if (value != null)
				HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddMinutes(timeout), Cache.NoSlidingExpiration);
			return value;
		}
	}
}
