/*
 * Maps rating votes to a LINQ to SQL table and adds static helpers that read and write them
 * through the shared LinqHelper.Context. Property setters raise change notifications. The Users
 * and Companies association setters also keep the other side's Ratings collection and the raw
 * foreign key in step. The helpers list, count and average votes for a content/article pair,
 * optionally for one company or user, and rank photo galleries for a rolling 24-hour window. That
 * ranking is topped up with the most-viewed and then the newest visible galleries. Constructing an
 * instance already needs a working context, because OnCreated loads the default StatusType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using DataLayer;

namespace SELBEVAN.Verticals.Infinity.Entities
{
	[Table(Name = "dbo.CONTENT_333")]
	public class Rating : BaseEntity, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		private int _StatusTypeId;
		private bool _Visible;
		private bool _Archive;
		private System.DateTime _Created;
		private System.DateTime _Modified;
		private int _LastModifiedBy;
		private System.Nullable<int> _ContentID;
		private System.Nullable<int> _ArticleID;
		private System.Nullable<int> _Value;
		/// <summary>
		/// These two fields hold the raw foreign keys behind Users_ID and Companies_ID; the
		/// association setters below write them directly rather than through those properties.
		/// </summary>
		private System.Nullable<int> _Users;
		private System.Nullable<int> _Companies;
		/// <summary>
		/// A default EntityRef has nothing loaded or assigned, so HasLoadedOrAssignedValue starts
		/// false and lets the first association assignment run even when it sets null.
		/// </summary>
		private EntityRef<Member> _Users1;
		private EntityRef<Company> _Companies1;
		private EntityRef<StatusType> _StatusType;

		/// <summary>
		/// Values are ContentID numbers; Photo (324) is the literal used in the photo ranking
		/// query, and Enum.GetName turns Photo into the string "Photo" used to filter view counts.
		/// </summary>
		public enum ContentType
		{
			Photo = 324,
			Video = 327,
			Company = 292,
			CompanyOffice = 331
		}

		/// <summary>
		/// EntityRef fields are reset before OnCreated because OnCreated assigns
		/// _StatusType.Entity.
		/// </summary>
		public Rating()
		{
			this._Users1 = default(EntityRef<Member>);
			this._Companies1 = default(EntityRef<Company>);
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}

		/// <summary>
		/// AutoSync.OnInsert copies the identity value produced by the database back into Id after
		/// the insert is submitted.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey = true, IsDbGenerated = true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Every column setter follows this pattern: nothing is raised when the value is
				// unchanged, and PropertyChanging fires before the write so change tracking can
				// record the old state.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[Column(Name = "STATUS_TYPE_ID", Storage = "_StatusTypeId", DbType = "Decimal(18,0) NOT NULL")]
		public int StatusTypeId
		{
			get
			{
				return this._StatusTypeId;
			}
			set
			{
				if ((this._StatusTypeId != value))
				{
					this.SendPropertyChanging();
					this._StatusTypeId = value;
					this.SendPropertyChanged("StatusTypeId");
				}
			}
		}

		/// <summary>
		/// A bool mapped onto a decimal column; the VISIBLE wrapper at the end of the class exposes
		/// the same flag as 1 or 0.
		/// </summary>
		[Column(Name = "VISIBLE", Storage = "_Visible", DbType = "Decimal(18,0) NOT NULL")]
		public bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				if ((this._Visible != value))
				{
					this.SendPropertyChanging();
					this._Visible = value;
					this.SendPropertyChanged("Visible");
				}
			}
		}

		[Column(Name = "ARCHIVE", Storage = "_Archive", DbType = "Decimal(18,0) NOT NULL")]
		public bool Archive
		{
			get
			{
				return this._Archive;
			}
			set
			{
				if ((this._Archive != value))
				{
					this.SendPropertyChanging();
					this._Archive = value;
					this.SendPropertyChanged("Archive");
				}
			}
		}

		[Column(Name = "CREATED", Storage = "_Created", DbType = "DateTime NOT NULL")]
		public System.DateTime Created
		{
			get
			{
				return this._Created;
			}
			set
			{
				if ((this._Created != value))
				{
					this.SendPropertyChanging();
					this._Created = value;
					this.SendPropertyChanged("Created");
				}
			}
		}

		[Column(Name = "MODIFIED", Storage = "_Modified", DbType = "DateTime NOT NULL")]
		public System.DateTime Modified
		{
			get
			{
				return this._Modified;
			}
			set
			{
				if ((this._Modified != value))
				{
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
				}
			}
		}

		[Column(Name = "LAST_MODIFIED_BY", Storage = "_LastModifiedBy", DbType = "Decimal(18,0) NOT NULL")]
		public int LastModifiedBy
		{
			get
			{
				return this._LastModifiedBy;
			}
			set
			{
				if ((this._LastModifiedBy != value))
				{
					this.SendPropertyChanging();
					this._LastModifiedBy = value;
					this.SendPropertyChanged("LastModifiedBy");
				}
			}
		}

		/// <summary>
		/// Nullable decimal columns are surfaced as int?, so a null in the database stays null
		/// here.
		/// </summary>
		[Column(Name = "[Контент]", Storage = "_ContentID", DbType = "Decimal(38,0)")]
		public System.Nullable<int> ContentID
		{
			get
			{
				return this._ContentID;
			}
			set
			{
				if ((this._ContentID != value))
				{
					this.SendPropertyChanging();
					this._ContentID = value;
					this.SendPropertyChanged("ContentID");
				}
			}
		}

		[Column(Name = "[Номер статьи]", Storage = "_ArticleID", DbType = "Decimal(38,0)")]
		public System.Nullable<int> ArticleID
		{
			get
			{
				return this._ArticleID;
			}
			set
			{
				if ((this._ArticleID != value))
				{
					this.SendPropertyChanging();
					this._ArticleID = value;
					this.SendPropertyChanged("ArticleID");
				}
			}
		}

		[Column(Name = "[Оценка]", Storage = "_Value", DbType = "Decimal(38,0)")]
		public System.Nullable<int> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}

		[Column(Name = "[Пользователи]", Storage = "_Users", DbType = "Decimal(18,0)")]
		public System.Nullable<int> Users_ID
		{
			get
			{
				return this._Users;
			}
			set
			{
				if ((this._Users != value))
				{
					this.SendPropertyChanging();
					this._Users = value;
					this.SendPropertyChanged("Users_ID");
				}
			}
		}

		[Column(Name = "[Компании]", Storage = "_Companies", DbType = "Decimal(18,0)")]
		public System.Nullable<int> Companies_ID
		{
			get
			{
				return this._Companies;
			}
			set
			{
				if ((this._Companies != value))
				{
					this.SendPropertyChanging();
					this._Companies = value;
					this.SendPropertyChanged("Companies_ID");
				}
			}
		}

		/// <summary>
		/// Setting Users detaches this rating from the previous member's Ratings, attaches it to
		/// the new one, and copies the member's Id into the foreign key.
		/// </summary>
		[Association(Name = "Users_Rating", Storage = "_Users1", ThisKey = "Users_ID", OtherKey = "Id", IsForeignKey = true)]
		public Member Users
		{
			get
			{
				return this._Users1.Entity;
			}
			set
			{
				Member previousValue = this._Users1.Entity;
				// The HasLoadedOrAssignedValue check makes an assignment run even when the value
				// matches the current, not yet loaded, entity.
				if (((previousValue != value)
							|| (this._Users1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so that any callback from the
						// collection sees this rating already detached.
						this._Users1.Entity = null;
						previousValue.Ratings.Remove(this);
					}
					this._Users1.Entity = value;
					if ((value != null))
					{
						value.Ratings.Add(this);
						this._Users = value.Id;
					}
					else
					{
						// Assigning null also clears the foreign key, leaving Users_ID null.
						this._Users = default(Nullable<int>);
					}
					this.SendPropertyChanged("Users");
				}
			}
		}

		[Association(Name = "Companies_Rating", Storage = "_Companies1", ThisKey = "Companies_ID", OtherKey = "Id", IsForeignKey = true)]
		public Company Companies
		{
			get
			{
				return this._Companies1.Entity;
			}
			set
			{
				Company previousValue = this._Companies1.Entity;
				// Same synchronisation as Users, applied to the company's Ratings collection and
				// the Companies_ID key.
				if (((previousValue != value)
							|| (this._Companies1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Companies1.Entity = null;
						previousValue.Ratings.Remove(this);
					}
					this._Companies1.Entity = value;
					if ((value != null))
					{
						value.Ratings.Add(this);
						this._Companies = value.Id;
					}
					else
					{
						this._Companies = default(Nullable<int>);
					}
					this.SendPropertyChanged("Companies");
				}
			}
		}

		[Association(Name = "StatusType_ContentItem", Storage = "_StatusType", ThisKey = "StatusTypeId", OtherKey = "Id", IsForeignKey = true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				StatusType previousValue = this._StatusType.Entity;
				// The setter only replaces the referenced entity; it has no second collection to
				// update, and it does not write StatusTypeId.
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every PropertyChanging notification reuses one static args instance with an empty
		/// property name, so listeners cannot tell which property is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Возвращает все существующие голоса для переданной статьи
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <returns></returns>
		public static List<Rating> GetAllByContentAndArticle(int contentId, int articleId)
		{
			// ToList runs the query at once; the filter requires both ContentID and ArticleID to
			// match.
			return LinqHelper.Context.Ratings.ForFrontEnd().Where(q => q.ContentID == contentId 
				&& q.ArticleID == articleId).ToList();
		}

		/// <summary>
		/// Возвращает количество голосов для переданной статьи
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <returns></returns>
		public static int GetCountByContentAndArticle(int contentId, int articleId)
		{
			// The count is computed by the query rather than by loading the rows.
			return LinqHelper.Context.Ratings.ForFrontEnd().Count(q => q.ContentID == contentId 
				&& q.ArticleID == articleId);
		}

		/// <summary>
		/// Проверяет, была ли передана хоть одна оценка для переданной статьи от переданной компании
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <param name="companyId"></param>
		/// <returns></returns>
		public static bool GetHasCompanyVotedFor(int contentId, int articleId, int companyId)
		{
			// Any matching row counts as a vote; the company is matched through the Companies
			// association.
			var foundOne = LinqHelper.Context.Ratings.ForFrontEnd().Where(q => q.ContentID == contentId
				&& q.ArticleID == articleId && q.Companies.Id == companyId).Count();
			return foundOne > 0 ? true : false;
		}

		/// <summary>
		/// Проверяет, была ли передана хоть одна оценка для переданной статьи от переданного пользователя
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public static bool GetHasUserVotedFor(int contentId, int articleId, int userId)
		{
			var foundOne = LinqHelper.Context.Ratings.ForFrontEnd().Where(q => q.ContentID == contentId
				&& q.ArticleID == articleId && q.Users.Id == userId).Count();
			return foundOne > 0 ? true : false;
		}

		/// <summary>
		/// Возвращает текущую оценку переданной статьи, округленную по ариф. правилам
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <returns></returns>
		public static decimal GetCurrentRating(int contentId, int articleId)
		{
			// получаем все голоса
			var _ratings = GetAllByContentAndArticle(contentId, articleId);

			// Sum over int? skips null values, and an empty or all-null list gives 0, never null,
			// so _sum.Value below cannot fail.
			var _sum = _ratings.Sum(q => q.Value);

			var _count = _ratings.Count;

			// A null-valued vote still adds to _count. Example: values 4, 5, 5 give 14/3 ≈ 4.67,
			// which rounds to 5; values 4 and 5 give 4.5, which rounds away from zero to 5; no
			// votes give 0.
			return _count > 0 ? Math.Round((_sum.Value / (decimal)_count), MidpointRounding.AwayFromZero) : 0;
		}

		/// <summary>
		/// Возвращает текущую оценку переданной статьи от переданной компании, округленную по ариф. правилам
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <param name="companyId"></param>
		/// <returns></returns>
		public static decimal GetCurrentCompanyRating(int contentId, int articleId, int companyId)
		{
			// A negative companyId returns 0 without querying; otherwise the same averaging as
			// GetCurrentRating is done over Companies_ID.
			if (companyId >= 0)
			{

				// получаем все голоса
				var _ratings = LinqHelper.Context.Ratings.ForFrontEnd().Where(q => q.ContentID == contentId
					&& q.ArticleID == articleId && q.Companies_ID == companyId).ToList();

				var _sum = _ratings.Sum(q => q.Value);

				var _count = _ratings.Count;

				return _count > 0 ? Math.Round((_sum.Value / (decimal)_count), MidpointRounding.AwayFromZero) : 0;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Возвращает текущую оценку переданной статьи от переданного пользователя, округленную по ариф. правилам
		/// </summary>
		/// <param name="contentId"></param>
		/// <param name="articleId"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public static decimal GetCurrentUserRating(int contentId, int articleId, int userId)
		{
			// Same guard and averaging as the company variant, filtered on Users_ID.
			if (userId >= 0)
			{

				// получаем все голоса
				var _ratings = LinqHelper.Context.Ratings.ForFrontEnd().Where(q => q.ContentID == contentId
					&& q.ArticleID == articleId && q.Users_ID == userId).ToList();

				var _sum = _ratings.Sum(q => q.Value);

				var _count = _ratings.Count;

				return _count > 0 ? Math.Round((_sum.Value / (decimal)_count), MidpointRounding.AwayFromZero) : 0;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Возвращает id фото дня (с самым высоким рейтингом за день среди фото). Если голосов пока не было, то выводит самую просматриваемую или самую свежую фотогалерею
		/// </summary>
		/// <returns></returns>
		public static int GetPhotoOfTheDayId()
		{
			// GetTopPhotosOfTheDayIds returns null rather than an empty list, so -1 signals no
			// gallery at all.
			var ids = GetTopPhotosOfTheDayIds(0,1);
			return ids != null ? ids[0] : -1;
		}

		/// <summary>
		/// Возвращает расчитанный и дополненный при необходимости список id ТОП-N лучших фото дня с учетом пропуска
		/// </summary>
		/// <param name="skipFromTop">Пропустить из ТОП</param>
		/// <param name="count">Количество</param>
		/// <returns></returns>
		public static List<int> GetTopPhotosOfTheDayIds(int skipFromTop, int count)
		{
			// Joins ratings to existing photo galleries and keeps ContentID 324 votes created
			// within the 24 hours up to now. It groups them per article and orders the groups by
			// average Value, highest first.
			var query = (from rating in LinqHelper.Context.Ratings.ForFrontEnd()
						 join photo in LinqHelper.Context.PhotoGalleries on rating.ArticleID equals photo.Id
                         where rating.ContentID == 324 && rating.Created > DateTime.Now.AddDays(-1) && rating.Created <= DateTime.Now
						 select new
						 {
							 rating
						 })
						 .GroupBy(q => new { q.rating.ArticleID, q.rating.ContentID })
						 .Select(a => new
						 {
							 rat = a.Average(q => q.rating.Value),
							 artId = a.Key.ArticleID
						 })
						 .OrderByDescending(q => q.rat);
			// Skip and Take apply only to this rating ranking; the fallbacks below always take
			// from their own top. Example: skip 1, count 3 with two rated photos yields one id, so
			// two more must be filled in.
			var result = query.Skip(skipFromTop).Take(count).ToList().Select(q => q.artId.Value).ToList();

			// если голосов не набралось, то выводим просмотренные фотогалереи
			if (result.Count < count)
			{
				// Fallback one counts view records per photo gallery, with ContentType matched to
				// the enum name "Photo", and orders by view count descending.
				var viewsCountQuery = (from viewscount in LinqHelper.Context.ViewsCount.ForFrontEnd()
									   join photo in LinqHelper.Context.PhotoGalleries on viewscount.ArticleId equals photo.Id
									   select new
									   {
										   vewcount = viewscount
									   }).Where(v => v.vewcount.ContentType == Enum.GetName(typeof(ContentType), ContentType.Photo))
						  .OrderByDescending(v => v.vewcount.CREATED)
						  .GroupBy(v => new { v.vewcount.ArticleId, v.vewcount.ContentType })
						  .Select(v => new
						  {
							  count = v.Count(),
							  id = v.Key.ArticleId
						  })
						 .OrderByDescending(v => v.count);

				// Takes count candidates, ignoring skipFromTop, because some may duplicate ids
				// already in result.
				var mergedList = viewsCountQuery.Take(count).ToList().Select(v => v.id.Value).ToList();

				// добавляем непересекающиеся элементы из @mergedList в @result
				foreach (var _el in mergedList)
				{
					// Only ids not yet present are appended, and the loop stops as soon as result
					// reaches count.
					if (!result.Contains(_el))
					{
						result.Add(_el);
						if (result.Count == count)
							break;
					}
				}
			}

			// если просмотров не набралось, то выводим самые новые фотогалереи
			if (result.Count < count)
			{
				// Fallback two takes the newest galleries whose album is visible, again at most
				// count, and merges them with the same dedupe rule.
				var viewsCountQuery = (from photogal in LinqHelper.Context.PhotoGalleries.ForFrontEnd()
										   where photogal.Album.IsVisible == true
										   orderby photogal.Created descending
										   select photogal.Id).Take(count).ToList();
				
				// добавляем непересекающиеся элементы из @viewsCountQuery в @result
				foreach (var _el in viewsCountQuery)
				{
					if (!result.Contains(_el))
					{
						result.Add(_el);
						if (result.Count == count)
							break;
					}
				}
			}

			// Callers get null when no rated, viewed or visible gallery was found, and otherwise
			// up to count ids.
			return result.Count > 0 ? result : null;
		}

		public static bool AddRating(Rating rating)
		{
			// SubmitChanges saves every pending change in the shared context, not only this
			// rating; exceptions from it propagate, otherwise true is returned.
			LinqHelper.Context.Ratings.InsertOnSubmit(rating);
			LinqHelper.Context.SubmitChanges();
			return true;
		}

		public static bool UpdateRating(Rating rating)
		{
			// Saves whatever the shared context is tracking, so edits are persisted only for an
			// entity loaded through or attached to LinqHelper.Context.
			LinqHelper.Context.SubmitChanges();
			return true;
		}

		private void OnLoaded()
		{
		}

		/// <summary>
		/// Defaults: visible, not archived, and the status id from Common.Consts. Single throws
		/// unless exactly one StatusType row has that id, so construction fails without a reachable
		/// context holding that row.
		/// </summary>
		private void OnCreated()
		{
			this._Visible = true;
			this._Archive = false;
			this._StatusTypeId = Common.Consts.WephSiteStatusId;
			this._StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == this._StatusTypeId);
		}

		/// <summary>
		/// Upper-case wrappers expose the same data under the raw column names with database-style
		/// types, delegating to the typed properties so notifications still fire.
		/// </summary>
		[Column(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
			// The decimal is cast to int, dropping any fraction; a value outside the int range
			// throws OverflowException.
			set { Id = (int)value; }
		}

		[Column(Name = "MODIFIED")]
		public DateTime MODIFIED
		{
			get { return Modified; }
			set { Modified = value; }
		}

		[Column(Name = "CREATED")]
		public DateTime CREATED
		{
			get { return Created; }
			set { Created = value; }
		}

		[Column(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			get { return (Archive == true) ? 1 : 0; }
			// Only exactly 1 means true; 0, 2 or any other value becomes false.
			set { Archive = (value == 1) ? true : false; }
		}

		[Column(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get { return (Visible == true) ? 1 : 0; }
			set { Visible = (value == 1) ? true : false; }
		}
	}
}
