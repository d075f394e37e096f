// Stand-in for the CMS library's Quantumart.QPublishing.Database.DBConnector (the commercial
// library is not to be had here): only the members that src/ calls.
using System;
using System.Collections;
using System.Web;

namespace Quantumart.QPublishing.Database
{
	public class DBConnector
	{
		public DBConnector() { }
		public DBConnector(string connectionString) { }
		public bool UpdateManyToMany { get; set; }
		public string GetSiteUrl(int siteId, bool isLive) { throw new NotImplementedException(); }
		public string GetSiteUrlRel(int siteId, bool isLive) { throw new NotImplementedException(); }
		public string GetImagesUploadUrl(int siteId, bool shortUrl) { throw new NotImplementedException(); }
		public int AddFormToContent(int siteId, int contentId, string statusName, ref Hashtable values, ref HttpFileCollection files, int contentItemId, bool updateEmpty, int attrId, bool visible, bool archive, bool returnModified, ref DateTime modified) { throw new NotImplementedException(); }
		public void ProcessData(string sql) { throw new NotImplementedException(); }
		public string GetUrlForFileAttribute(int fieldId) { throw new NotImplementedException(); }
		public string GetDirectoryForFileAttribute(int fieldId) { throw new NotImplementedException(); }
		public CacheManager CacheManager { get { throw new NotImplementedException(); } }
	}

	public class CacheManager
	{
		public T GetCachedEntity<T>(string key, int timeout, Func<T> getData) { throw new NotImplementedException(); }
	}
}
