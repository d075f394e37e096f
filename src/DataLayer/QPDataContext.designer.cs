#pragma warning disable 1591

using System;

namespace DataLayer
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using Quantumart.QPublishing.Database;
	using System.Web;
	using DataLayer.Models;
	using QPModel.Data;
	using Quantumart.QPublishing.OnClient;
	using Quantumart.ZALTANIX.DataLayer;
	using SELBEVAN.Mediaplatform.DataLayer;
	using SELBEVAN.Verticals.Infinity.Entities;
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="")]
	public class QPDataContext : System.Data.Linq.DataContext
	{
		
		private DBConnector _cnn = null;
		
		private string _siteUrl;
		
		private string _liveSiteUrl;
		
		private string _liveSiteUrlRel;
		
		private string _stageSiteUrl;
		
		private string _stageSiteUrlRel;
		
		private string _uploadUrl;
		
		private string _longUploadUrl;
		
		private string _shortUploadUrl;
		
		private string uploadPlaceholder = "<%=upload_url%>";
		
		private string sitePlaceholder = "<%=site_url%>";
		
    public QPDataContext() : 
    			base(global::System.Configuration.ConfigurationManager.ConnectionStrings["BelvovoConnectionString"].ConnectionString, mappingSource)
    {
    }
    
    public QPDataContext(string connection) : 
    			base(connection, mappingSource)
    {
    }
    
    public QPDataContext(System.Data.IDbConnection connection) : 
    			base(connection, mappingSource)
    {
    }
    
    public QPDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
    			base(connection, mappingSource)
    {
    }
    
    public QPDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
    			base(connection, mappingSource)
    {
    }
    
		public System.Data.Linq.Table<StatusType> StatusTypes
		{
			get
			{
				return this.GetTable<StatusType>();
			}
		}
		
		public System.Data.Linq.Table<CarBrand> CarBrands
		{
			get
			{
				return this.GetTable<CarBrand>();
			}
		}
		
		public System.Data.Linq.Table<Member> Members
		{
			get
			{
				return this.GetTable<Member>();
			}
		}
		
		public System.Data.Linq.Table<City> Cities
		{
			get
			{
				return this.GetTable<City>();
			}
		}
		
		public System.Data.Linq.Table<Company> Companies
		{
			get
			{
				return this.GetTable<Company>();
			}
		}
		
		public System.Data.Linq.Table<Service> Services
		{
			get
			{
				return this.GetTable<Service>();
			}
		}
		
		public System.Data.Linq.Table<UserType> UserTypes
		{
			get
			{
				return this.GetTable<UserType>();
			}
		}
		
		public System.Data.Linq.Table<NewsArticle> News
		{
			get
			{
				return this.GetTable<NewsArticle>();
			}
		}
		
		public System.Data.Linq.Table<ExpertsCouncil> ExpertsCouncils
		{
			get
			{
				return this.GetTable<ExpertsCouncil>();
			}
		}
		
		public System.Data.Linq.Table<ArticleAndReview> ArticlesAndReviews
		{
			get
			{
				return this.GetTable<ArticleAndReview>();
			}
		}
		
		public System.Data.Linq.Table<Action> Actions
		{
			get
			{
				return this.GetTable<Action>();
			}
		}
		
		public System.Data.Linq.Table<ActionsCategory> ActionsCategories
		{
			get
			{
				return this.GetTable<ActionsCategory>();
			}
		}
		
		public System.Data.Linq.Table<CarModel> CarModels
		{
			get
			{
				return this.GetTable<CarModel>();
			}
		}
		
		public System.Data.Linq.Table<ServiceBook> ServiceBooks
		{
			get
			{
				return this.GetTable<ServiceBook>();
			}
		}
		
		public System.Data.Linq.Table<TORoutineWorkCategory> TORoutineWorkCategories
		{
			get
			{
				return this.GetTable<TORoutineWorkCategory>();
			}
		}
		
		public System.Data.Linq.Table<TORoutineWork> TORoutineWorks
		{
			get
			{
				return this.GetTable<TORoutineWork>();
			}
		}
		
		public System.Data.Linq.Table<TOMaintenance> TOMaintenances
		{
			get
			{
				return this.GetTable<TOMaintenance>();
			}
		}
		
		public System.Data.Linq.Table<TOWorkType> TOWorkTypes
		{
			get
			{
				return this.GetTable<TOWorkType>();
			}
		}
		
		public System.Data.Linq.Table<TOWorkDetail> TOWorkDetails
		{
			get
			{
				return this.GetTable<TOWorkDetail>();
			}
		}
		
		public System.Data.Linq.Table<UserCar> UserCars
		{
			get
			{
				return this.GetTable<UserCar>();
			}
		}
		
		public System.Data.Linq.Table<TOMaintenanceUser> TOMaintenancesUser
		{
			get
			{
				return this.GetTable<TOMaintenanceUser>();
			}
		}
		
		public System.Data.Linq.Table<TransmissionType> TransmissionTypes
		{
			get
			{
				return this.GetTable<TransmissionType>();
			}
		}
		
		public System.Data.Linq.Table<FuelType> FuelTypes
		{
			get
			{
				return this.GetTable<FuelType>();
			}
		}
		
		public System.Data.Linq.Table<AdditionalExpenseCategory> AdditionalExpenseCategories
		{
			get
			{
				return this.GetTable<AdditionalExpenseCategory>();
			}
		}
		
		public System.Data.Linq.Table<AdditionalExpense> AdditionalExpenses
		{
			get
			{
				return this.GetTable<AdditionalExpense>();
			}
		}
		
		public System.Data.Linq.Table<PhotoGallery> PhotoGalleries
		{
			get
			{
				return this.GetTable<PhotoGallery>();
			}
		}
		
		public System.Data.Linq.Table<Album> Albums
		{
			get
			{
				return this.GetTable<Album>();
			}
		}
		
		public System.Data.Linq.Table<Engine> Engines
		{
			get
			{
				return this.GetTable<Engine>();
			}
		}
		
		public System.Data.Linq.Table<VideoGallery> VideoGalleries
		{
			get
			{
				return this.GetTable<VideoGallery>();
			}
		}
		
		public System.Data.Linq.Table<CarColor> CarColors
		{
			get
			{
				return this.GetTable<CarColor>();
			}
		}
		
		public System.Data.Linq.Table<SexArticle> SexArticles
		{
			get
			{
				return this.GetTable<SexArticle>();
			}
		}
		
		public System.Data.Linq.Table<Office> Offices
		{
			get
			{
				return this.GetTable<Office>();
			}
		}
		
		public System.Data.Linq.Table<Hint> Hints
		{
			get
			{
				return this.GetTable<Hint>();
			}
		}
		
		public System.Data.Linq.Table<Rating> Ratings
		{
			get
			{
				return this.GetTable<Rating>();
			}
		}
		
		public System.Data.Linq.Table<ServiceBookLink> ServiceBookLinks
		{
			get
			{
				return this.GetTable<ServiceBookLink>();
			}
		}
		
		public System.Data.Linq.Table<Comment> Comments
		{
			get
			{
				return this.GetTable<Comment>();
			}
		}
		
		public System.Data.Linq.Table<Tag> Tags
		{
			get
			{
				return this.GetTable<Tag>();
			}
		}
		
		public System.Data.Linq.Table<SiteBlocksPosition> SiteBlocksPositions
		{
			get
			{
				return this.GetTable<SiteBlocksPosition>();
			}
		}
		
		public System.Data.Linq.Table<SiteBlock> SiteBlocks
		{
			get
			{
				return this.GetTable<SiteBlock>();
			}
		}
		
		public System.Data.Linq.Table<SiteBlockBanner> SiteBlockBanners
		{
			get
			{
				return this.GetTable<SiteBlockBanner>();
			}
		}
		
		public System.Data.Linq.Table<SiteBlockPage> SiteBlockPages
		{
			get
			{
				return this.GetTable<SiteBlockPage>();
			}
		}
		
		public System.Data.Linq.Table<OfficeService> OfficeServices
		{
			get
			{
				return this.GetTable<OfficeService>();
			}
		}
		
		public System.Data.Linq.Table<ViewCount> ViewsCount
		{
			get
			{
				return this.GetTable<ViewCount>();
			}
		}
		
		public System.Data.Linq.Table<PddQuestion> PddQuestions
		{
			get
			{
				return this.GetTable<PddQuestion>();
			}
		}
		
		public System.Data.Linq.Table<PddAnswer> PddAnswers
		{
			get
			{
				return this.GetTable<PddAnswer>();
			}
		}
		
		public System.Data.Linq.Table<PDDNewsArticle> PDDNews
		{
			get
			{
				return this.GetTable<PDDNewsArticle>();
			}
		}
		
		public System.Data.Linq.Table<PDDOpinion> PDDOpinions
		{
			get
			{
				return this.GetTable<PDDOpinion>();
			}
		}
		
		public System.Data.Linq.Table<PddGame> PddGames
		{
			get
			{
				return this.GetTable<PddGame>();
			}
		}
		
		public System.Data.Linq.Table<PddLog> PddLogs
		{
			get
			{
				return this.GetTable<PddLog>();
			}
		}
		
		public System.Data.Linq.Table<PddLevel> PddLevels
		{
			get
			{
				return this.GetTable<PddLevel>();
			}
		}
		
		public System.Data.Linq.Table<PddConfig> PddConfigs
		{
			get
			{
				return this.GetTable<PddConfig>();
			}
		}
		
		public System.Data.Linq.Table<PddStatistic> PddStatistics
		{
			get
			{
				return this.GetTable<PddStatistic>();
			}
		}
		
		public System.Data.Linq.Table<ShopCar> ShopCars
		{
			get
			{
				return this.GetTable<ShopCar>();
			}
		}
		
		public System.Data.Linq.Table<GarageCar> GarageCars
		{
			get
			{
				return this.GetTable<GarageCar>();
			}
		}
		
		public System.Data.Linq.Table<SiteResource> SiteResources
		{
			get
			{
				return this.GetTable<SiteResource>();
			}
		}
		
		public System.Data.Linq.Table<SiteConfiguration> SiteConfigurations
		{
			get
			{
				return this.GetTable<SiteConfiguration>();
			}
		}
		
		public System.Data.Linq.Table<StaticPage> StaticPages
		{
			get
			{
				return this.GetTable<StaticPage>();
			}
		}
		
		public System.Data.Linq.Table<MessageBoard> MessagesBoard
		{
			get
			{
				return this.GetTable<MessageBoard>();
			}
		}
		
		public System.Data.Linq.Table<MessageBoardCategory> MessageBoardCategories
		{
			get
			{
				return this.GetTable<MessageBoardCategory>();
			}
		}
		
		public System.Data.Linq.Table<FeedbackTheme> FeedbackThemes
		{
			get
			{
				return this.GetTable<FeedbackTheme>();
			}
		}
		
		public System.Data.Linq.Table<AerographyCar> AerographyCars
		{
			get
			{
				return this.GetTable<AerographyCar>();
			}
		}
		
		public System.Data.Linq.Table<Subscription> Subscriptions
		{
			get
			{
				return this.GetTable<Subscription>();
			}
		}
		
		public System.Data.Linq.Table<MessageBoardPhoto> MessageBoardPhotos
		{
			get
			{
				return this.GetTable<MessageBoardPhoto>();
			}
		}
		
		public System.Data.Linq.Table<UserToBrand> UserToBrands
		{
			get
			{
				return this.GetTable<UserToBrand>();
			}
		}
		
		public System.Data.Linq.Table<CompanyToService> CompaniesToServices
		{
			get
			{
				return this.GetTable<CompanyToService>();
			}
		}
		
		public System.Data.Linq.Table<CompanyToAutoServiceBrand> CompanyToAutoServiceBrands
		{
			get
			{
				return this.GetTable<CompanyToAutoServiceBrand>();
			}
		}
		
		public System.Data.Linq.Table<CompanyAutoPartsBrand> CompanyAutoPartsBrands
		{
			get
			{
				return this.GetTable<CompanyAutoPartsBrand>();
			}
		}
		
		public System.Data.Linq.Table<ActionToCity> ActionsToCities
		{
			get
			{
				return this.GetTable<ActionToCity>();
			}
		}
		
		public System.Data.Linq.Table<ActionToBrand> ActionsToBrands
		{
			get
			{
				return this.GetTable<ActionToBrand>();
			}
		}
		
		public System.Data.Linq.Table<ActionToCategory> ActionToCategories
		{
			get
			{
				return this.GetTable<ActionToCategory>();
			}
		}
		
		public System.Data.Linq.Table<ServiceBookToRoutineWork> ServiceBookToRoutineWorks
		{
			get
			{
				return this.GetTable<ServiceBookToRoutineWork>();
			}
		}
		
		public System.Data.Linq.Table<MaintenanceToWorkDetail> MaintenanceToWorkDetails
		{
			get
			{
				return this.GetTable<MaintenanceToWorkDetail>();
			}
		}
		
		public System.Data.Linq.Table<MaintenanceUserToWorkDetail> MaintenanceUserToWorkDetails
		{
			get
			{
				return this.GetTable<MaintenanceUserToWorkDetail>();
			}
		}
		
		public System.Data.Linq.Table<EngineToModel> EngineToModels
		{
			get
			{
				return this.GetTable<EngineToModel>();
			}
		}
		
		public System.Data.Linq.Table<OfficeToService> OfficeToServices
		{
			get
			{
				return this.GetTable<OfficeToService>();
			}
		}
		
		public System.Data.Linq.Table<OfficeToAutoServiceBrand> OfficeToAutoServiceBrands
		{
			get
			{
				return this.GetTable<OfficeToAutoServiceBrand>();
			}
		}
		
		public System.Data.Linq.Table<OfficeAutoPartsBrand> OfficeAutoPartsBrands
		{
			get
			{
				return this.GetTable<OfficeAutoPartsBrand>();
			}
		}
		
		public System.Data.Linq.Table<PhotoGalleryToTag> PhotoGalleryToTags
		{
			get
			{
				return this.GetTable<PhotoGalleryToTag>();
			}
		}
		
		public System.Data.Linq.Table<Page_Block_Article> Page_Block_Articles
		{
			get
			{
				return this.GetTable<Page_Block_Article>();
			}
		}
		
		public System.Data.Linq.Table<ExcludePage_Block_Article> ExcludePage_Block_Articles
		{
			get
			{
				return this.GetTable<ExcludePage_Block_Article>();
			}
		}
		
		public System.Data.Linq.Table<Banner_Block_Article> Banner_Block_Articles
		{
			get
			{
				return this.GetTable<Banner_Block_Article>();
			}
		}
		
		public System.Data.Linq.Table<CarBrand_OfficeService_Article> CarBrand_OfficeService_Articles
		{
			get
			{
				return this.GetTable<CarBrand_OfficeService_Article>();
			}
		}
		
		public System.Data.Linq.Table<VideoGalleryToTag> VideoGalleryToTags
		{
			get
			{
				return this.GetTable<VideoGalleryToTag>();
			}
		}
		
		public System.Data.Linq.Table<GameToUser> GameToUsers
		{
			get
			{
				return this.GetTable<GameToUser>();
			}
		}
		
		public System.Data.Linq.Table<GameToQuestion> GameToQuestions
		{
			get
			{
				return this.GetTable<GameToQuestion>();
			}
		}
		
		public System.Data.Linq.Table<GameToCompany> GameToCompanies
		{
			get
			{
				return this.GetTable<GameToCompany>();
			}
		}
		
		public System.Data.Linq.Table<SubscriptionToNewsArticle> SubscriptionToNewsArticles
		{
			get
			{
				return this.GetTable<SubscriptionToNewsArticle>();
			}
		}
		
		public System.Data.Linq.Table<SubscriptionToArticleAndReviewArticle> SubscriptionToArticleAndReviewArticles
		{
			get
			{
				return this.GetTable<SubscriptionToArticleAndReviewArticle>();
			}
		}
		
		public System.Data.Linq.Table<SubscriptionToExpertsCouncilArticle> SubscriptionToExpertsCouncilArticles
		{
			get
			{
				return this.GetTable<SubscriptionToExpertsCouncilArticle>();
			}
		}
		
		public System.Data.Linq.Table<SubscriptionToActionArticle> SubscriptionToActionArticles
		{
			get
			{
				return this.GetTable<SubscriptionToActionArticle>();
			}
		}
		
		public System.Data.Linq.Table<SubscribeToMemberArticle> SubscribeToMemberArticles
		{
			get
			{
				return this.GetTable<SubscribeToMemberArticle>();
			}
		}
		
		public System.Data.Linq.Table<SubscribeToCompanyArticle> SubscribeToCompanyArticles
		{
			get
			{
				return this.GetTable<SubscribeToCompanyArticle>();
			}
		}
		
		public System.Data.Linq.Table<PDDVoprosyPDDOtvetyArticle> PDDVoprosyPDDOtvetyArticles
		{
			get
			{
				return this.GetTable<PDDVoprosyPDDOtvetyArticle>();
			}
		}
		
		public string ConnectionString
		{
			get
			{
				return global::System.Configuration.ConfigurationManager.ConnectionStrings["BelvovoConnectionString"].ConnectionString;
			}
		}
		
		public DBConnector Cnn
		{
			get
			{
				if ((_cnn == null))
				{
					_cnn = new DBConnector(ConnectionString);
					_cnn.UpdateManyToMany = false;
				}
				return _cnn;
			}
		}
		
		public int SiteId
		{
			get
			{
				return 34;
			}
		}
		
		public string SiteUrl
		{
			get
			{
				return LiveSiteUrlRel;
			}
		}
		
		public string LiveSiteUrl
		{
			get
			{
				if ((_liveSiteUrl == null))
				{
					_liveSiteUrl = Cnn.GetSiteUrl(SiteId, true);
				}
				return _liveSiteUrl;
			}
		}
		
		public string LiveSiteUrlRel
		{
			get
			{
				if ((_liveSiteUrlRel == null))
				{
					_liveSiteUrlRel = Cnn.GetSiteUrlRel(SiteId, true);
				}
				return _liveSiteUrlRel;
			}
		}
		
		public string StageSiteUrl
		{
			get
			{
				if ((_stageSiteUrl == null))
				{
					_stageSiteUrl = Cnn.GetSiteUrl(SiteId, false);
				}
				return _stageSiteUrl;
			}
		}
		
		public string StageSiteUrlRel
		{
			get
			{
				if ((_stageSiteUrlRel == null))
				{
					_stageSiteUrlRel = Cnn.GetSiteUrlRel(SiteId, false);
				}
				return _stageSiteUrlRel;
			}
		}
		
		public string UploadUrl
		{
			get
			{
				return ShortUploadUrl;
			}
		}
		
		public string LongUploadUrl
		{
			get
			{
				if ((_longUploadUrl == null))
				{
					_longUploadUrl = Cnn.GetImagesUploadUrl(SiteId, false);
				}
				return _longUploadUrl;
			}
		}
		
		public string ShortUploadUrl
		{
			get
			{
				if ((_shortUploadUrl == null))
				{
					_shortUploadUrl = Cnn.GetImagesUploadUrl(SiteId, true);
				}
				return _shortUploadUrl;
			}
		}
		
		public string ReplacePlaceholders(String input)
		{
			String __result = input;
			if ((input != null))
			{
				__result = __result.Replace(uploadPlaceholder, UploadUrl);
				__result = __result.Replace(sitePlaceholder, SiteUrl);
			}
			return __result;
		}
		
		public string ReplaceUrls(String input)
		{
			String __result = input;
			if ((input != null))
			{
				__result = __result.Replace(LongUploadUrl, uploadPlaceholder);
				__result = __result.Replace(ShortUploadUrl, uploadPlaceholder);
				__result = __result.Replace(LiveSiteUrl, sitePlaceholder);
				__result = __result.Replace(StageSiteUrl, sitePlaceholder);
				if ((string.Equals(LiveSiteUrlRel, "/") != true))
				{
					__result = __result.Replace(LiveSiteUrlRel, sitePlaceholder);
				}
				if ((string.Equals(StageSiteUrlRel, "/") != true))
				{
					__result = __result.Replace(StageSiteUrlRel, sitePlaceholder);
				}
			}
			return __result;
		}
		
		private System.Collections.Hashtable PackCarBrand(CarBrand instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1111", instance.Title);
			}
			if ((instance.Photo != null))
			{
				__result.Add("field_1206", instance.Photo);
			}
			if (instance.ForumID.HasValue)
			{
				__result.Add("field_1504", instance.ForumID.ToString());
			}
			return __result;
		}
		
		private void InsertCarBrand(CarBrand instance)
		{
			System.Collections.Hashtable __packedData = PackCarBrand(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 288, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateCarBrand(CarBrand instance)
		{
			System.Collections.Hashtable __packedData = PackCarBrand(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 288, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteCarBrand(CarBrand instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackMember(Member instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Login != null))
			{
				__result.Add("field_1200", instance.Login);
			}
			if ((instance.Name != null))
			{
				__result.Add("field_1117", instance.Name);
			}
			if ((instance.Email != null))
			{
				__result.Add("field_1118", instance.Email);
			}
			if ((instance.Avatar != null))
			{
				__result.Add("field_1124", instance.Avatar);
			}
			if (instance.City_ID.HasValue)
			{
				__result.Add("field_1129", instance.City_ID.ToString());
			}
			if (instance.Type_ID.HasValue)
			{
				__result.Add("field_1166", instance.Type_ID.ToString());
			}
			if ((instance.Password != null))
			{
				__result.Add("field_1201", instance.Password);
			}
			if (instance.Status.HasValue)
			{
				__result.Add("field_1202", ((bool)(instance.Status)) ? "1" : "0");
			}
			if ((instance.ActivationKey != null))
			{
				__result.Add("field_1203", instance.ActivationKey);
			}
			if (instance.ActivationKeyConfirmed.HasValue)
			{
				__result.Add("field_1377", ((bool)(instance.ActivationKeyConfirmed)) ? "1" : "0");
			}
			if (instance.ActivationKeyDate.HasValue)
			{
				__result.Add("field_1378", instance.ActivationKeyDate.ToString());
			}
			if (instance.Sex_ID.HasValue)
			{
				__result.Add("field_1388", instance.Sex_ID.ToString());
			}
			if (instance.Birthday.HasValue)
			{
				__result.Add("field_1389", instance.Birthday.ToString());
			}
			if ((instance.AboutUser != null))
			{
				__result.Add("field_1390", instance.AboutUser);
			}
			return __result;
		}
		
		private void InsertMember(Member instance)
		{
			System.Collections.Hashtable __packedData = PackMember(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 290, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateMember(Member instance)
		{
			System.Collections.Hashtable __packedData = PackMember(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 290, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteMember(Member instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackCity(City instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1126", instance.Title);
			}
			if ((instance.Image != null))
			{
				__result.Add("field_1232", instance.Image);
			}
			if ((instance.Alias != null))
			{
				__result.Add("field_1322", instance.Alias);
			}
			if (instance.Sorting.HasValue)
			{
				__result.Add("field_1690", instance.Sorting.ToString());
			}
			return __result;
		}
		
		private void InsertCity(City instance)
		{
			System.Collections.Hashtable __packedData = PackCity(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 291, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateCity(City instance)
		{
			System.Collections.Hashtable __packedData = PackCity(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 291, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteCity(City instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackCompany(Company instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Login != null))
			{
				__result.Add("field_1197", instance.Login);
			}
			if ((instance.Title != null))
			{
				__result.Add("field_1132", instance.Title);
			}
			if (instance.City_ID.HasValue)
			{
				__result.Add("field_1236", instance.City_ID.ToString());
			}
			if ((instance.Address != null))
			{
				__result.Add("field_1136", instance.Address);
			}
			if ((instance.Phone != null))
			{
				__result.Add("field_1137", instance.Phone);
			}
			if ((instance.Fax != null))
			{
				__result.Add("field_1138", instance.Fax);
			}
			if ((instance.Schedule != null))
			{
				__result.Add("field_1139", instance.Schedule);
			}
			if ((instance.Site != null))
			{
				__result.Add("field_1141", instance.Site);
			}
			if (instance.Priority.HasValue)
			{
				__result.Add("field_1144", instance.Priority.ToString());
			}
			if ((instance.Password != null))
			{
				__result.Add("field_1196", instance.Password);
			}
			if ((instance.ActivationKey != null))
			{
				__result.Add("field_1198", instance.ActivationKey);
			}
			if (instance.Status.HasValue)
			{
				__result.Add("field_1199", ((bool)(instance.Status)) ? "1" : "0");
			}
			if ((instance.Email != null))
			{
				__result.Add("field_1204", instance.Email);
			}
			if (instance.ActivationKeyDate.HasValue)
			{
				__result.Add("field_1374", instance.ActivationKeyDate.ToString());
			}
			if (instance.ActivationKeyConfirmed.HasValue)
			{
				__result.Add("field_1375", ((bool)(instance.ActivationKeyConfirmed)) ? "1" : "0");
			}
			if (instance.Type_ID.HasValue)
			{
				__result.Add("field_1685", instance.Type_ID.ToString());
			}
			return __result;
		}
		
		private void InsertCompany(Company instance)
		{
			System.Collections.Hashtable __packedData = PackCompany(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 292, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateCompany(Company instance)
		{
			System.Collections.Hashtable __packedData = PackCompany(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 292, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteCompany(Company instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackService(Service instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1145", instance.Title);
			}
			if (instance.HasBrandDependence.HasValue)
			{
				__result.Add("field_1494", ((bool)(instance.HasBrandDependence)) ? "1" : "0");
			}
			if (instance.Sorting.HasValue)
			{
				__result.Add("field_1691", instance.Sorting.ToString());
			}
			return __result;
		}
		
		private void InsertService(Service instance)
		{
			System.Collections.Hashtable __packedData = PackService(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 293, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateService(Service instance)
		{
			System.Collections.Hashtable __packedData = PackService(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 293, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteService(Service instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackUserType(UserType instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1165", instance.Title);
			}
			return __result;
		}
		
		private void InsertUserType(UserType instance)
		{
			System.Collections.Hashtable __packedData = PackUserType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 300, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateUserType(UserType instance)
		{
			System.Collections.Hashtable __packedData = PackUserType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 300, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteUserType(UserType instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackNewsArticle(NewsArticle instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1207", instance.Title);
			}
			if (instance.DateOfPublish.HasValue)
			{
				__result.Add("field_1208", instance.DateOfPublish.ToString());
			}
			if ((instance.ShortText != null))
			{
				__result.Add("field_1219", instance.ShortText);
			}
			if ((instance.Text != null))
			{
				__result.Add("field_1209", instance.Text);
			}
			if ((instance.PicturePreview != null))
			{
				__result.Add("field_1210", instance.PicturePreview);
			}
			if ((instance.Picture != null))
			{
				__result.Add("field_1299", instance.Picture);
			}
			if (instance.IsPreviewOnMainPage.HasValue)
			{
				__result.Add("field_1300", ((bool)(instance.IsPreviewOnMainPage)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertNewsArticle(NewsArticle instance)
		{
			System.Collections.Hashtable __packedData = PackNewsArticle(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 304, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateNewsArticle(NewsArticle instance)
		{
			System.Collections.Hashtable __packedData = PackNewsArticle(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 304, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteNewsArticle(NewsArticle instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackExpertsCouncil(ExpertsCouncil instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1211", instance.Title);
			}
			if (instance.DateOfPublish.HasValue)
			{
				__result.Add("field_1213", instance.DateOfPublish.ToString());
			}
			if ((instance.ShortText != null))
			{
				__result.Add("field_1221", instance.ShortText);
			}
			if ((instance.Text != null))
			{
				__result.Add("field_1214", instance.Text);
			}
			if ((instance.PicturePreview != null))
			{
				__result.Add("field_1215", instance.PicturePreview);
			}
			if ((instance.Picture != null))
			{
				__result.Add("field_1301", instance.Picture);
			}
			if (instance.IsPreviewOnMainPage.HasValue)
			{
				__result.Add("field_1302", ((bool)(instance.IsPreviewOnMainPage)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertExpertsCouncil(ExpertsCouncil instance)
		{
			System.Collections.Hashtable __packedData = PackExpertsCouncil(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 305, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateExpertsCouncil(ExpertsCouncil instance)
		{
			System.Collections.Hashtable __packedData = PackExpertsCouncil(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 305, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteExpertsCouncil(ExpertsCouncil instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackArticleAndReview(ArticleAndReview instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1216", instance.Title);
			}
			if (instance.DateOfPublish.HasValue)
			{
				__result.Add("field_1217", instance.DateOfPublish.ToString());
			}
			if ((instance.ShortText != null))
			{
				__result.Add("field_1220", instance.ShortText);
			}
			if ((instance.Text != null))
			{
				__result.Add("field_1218", instance.Text);
			}
			if ((instance.PicturePreview != null))
			{
				__result.Add("field_1297", instance.PicturePreview);
			}
			if ((instance.Picture != null))
			{
				__result.Add("field_1303", instance.Picture);
			}
			if (instance.IsPreviewOnMainPage.HasValue)
			{
				__result.Add("field_1304", ((bool)(instance.IsPreviewOnMainPage)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertArticleAndReview(ArticleAndReview instance)
		{
			System.Collections.Hashtable __packedData = PackArticleAndReview(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 306, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateArticleAndReview(ArticleAndReview instance)
		{
			System.Collections.Hashtable __packedData = PackArticleAndReview(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 306, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteArticleAndReview(ArticleAndReview instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackAction(Action instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1222", instance.Title);
			}
			if (instance.DateEnds.HasValue)
			{
				__result.Add("field_1223", instance.DateEnds.ToString());
			}
			if ((instance.ShortText != null))
			{
				__result.Add("field_1234", instance.ShortText);
			}
			if ((instance.Text != null))
			{
				__result.Add("field_1235", instance.Text);
			}
			if ((instance.PicturePreview != null))
			{
				__result.Add("field_1233", instance.PicturePreview);
			}
			if ((instance.Picture != null))
			{
				__result.Add("field_1298", instance.Picture);
			}
			if (instance.Discount.HasValue)
			{
				__result.Add("field_1492", instance.Discount.ToString());
			}
			return __result;
		}
		
		private void InsertAction(Action instance)
		{
			System.Collections.Hashtable __packedData = PackAction(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 307, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateAction(Action instance)
		{
			System.Collections.Hashtable __packedData = PackAction(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 307, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteAction(Action instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackActionsCategory(ActionsCategory instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1229", instance.Title);
			}
			if ((instance.Alias != null))
			{
				__result.Add("field_1323", instance.Alias);
			}
			return __result;
		}
		
		private void InsertActionsCategory(ActionsCategory instance)
		{
			System.Collections.Hashtable __packedData = PackActionsCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 308, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateActionsCategory(ActionsCategory instance)
		{
			System.Collections.Hashtable __packedData = PackActionsCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 308, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteActionsCategory(ActionsCategory instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackCarModel(CarModel instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1237", instance.Name);
			}
			if (instance.CarBrand_ID.HasValue)
			{
				__result.Add("field_1238", instance.CarBrand_ID.ToString());
			}
			if ((instance.Description != null))
			{
				__result.Add("field_1594", instance.Description);
			}
			if ((instance.Image != null))
			{
				__result.Add("field_1595", instance.Image);
			}
			return __result;
		}
		
		private void InsertCarModel(CarModel instance)
		{
			System.Collections.Hashtable __packedData = PackCarModel(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 309, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateCarModel(CarModel instance)
		{
			System.Collections.Hashtable __packedData = PackCarModel(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 309, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteCarModel(CarModel instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackServiceBook(ServiceBook instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1241", instance.Name);
			}
			if (instance.UniversalBook.HasValue)
			{
				__result.Add("field_1245", ((bool)(instance.UniversalBook)) ? "1" : "0");
			}
			if (instance.TransmissionType_ID.HasValue)
			{
				__result.Add("field_1339", instance.TransmissionType_ID.ToString());
			}
			if (instance.FuelType_ID.HasValue)
			{
				__result.Add("field_1404", instance.FuelType_ID.ToString());
			}
			if (instance.MaintenancesPriorityKm.HasValue)
			{
				__result.Add("field_1244", instance.MaintenancesPriorityKm.ToString());
			}
			if (instance.DefaultPrice.HasValue)
			{
				__result.Add("field_1254", instance.DefaultPrice.ToString());
			}
			return __result;
		}
		
		private void InsertServiceBook(ServiceBook instance)
		{
			System.Collections.Hashtable __packedData = PackServiceBook(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 311, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateServiceBook(ServiceBook instance)
		{
			System.Collections.Hashtable __packedData = PackServiceBook(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 311, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteServiceBook(ServiceBook instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTORoutineWorkCategory(TORoutineWorkCategory instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1246", instance.Name);
			}
			if (instance.Order.HasValue)
			{
				__result.Add("field_1320", instance.Order.ToString());
			}
			return __result;
		}
		
		private void InsertTORoutineWorkCategory(TORoutineWorkCategory instance)
		{
			System.Collections.Hashtable __packedData = PackTORoutineWorkCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 312, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTORoutineWorkCategory(TORoutineWorkCategory instance)
		{
			System.Collections.Hashtable __packedData = PackTORoutineWorkCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 312, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTORoutineWorkCategory(TORoutineWorkCategory instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTORoutineWork(TORoutineWork instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1247", instance.Name);
			}
			if ((instance.SiteName != null))
			{
				__result.Add("field_1251", instance.SiteName);
			}
			if (instance.Category_ID.HasValue)
			{
				__result.Add("field_1248", instance.Category_ID.ToString());
			}
			if (instance.CheckIntervalKm.HasValue)
			{
				__result.Add("field_1252", instance.CheckIntervalKm.ToString());
			}
			if (instance.ReplaceIntervalKm.HasValue)
			{
				__result.Add("field_1253", instance.ReplaceIntervalKm.ToString());
			}
			if ((instance.Details != null))
			{
				__result.Add("field_1250", instance.Details);
			}
			if (instance.Order.HasValue)
			{
				__result.Add("field_1321", instance.Order.ToString());
			}
			return __result;
		}
		
		private void InsertTORoutineWork(TORoutineWork instance)
		{
			System.Collections.Hashtable __packedData = PackTORoutineWork(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 313, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTORoutineWork(TORoutineWork instance)
		{
			System.Collections.Hashtable __packedData = PackTORoutineWork(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 313, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTORoutineWork(TORoutineWork instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTOMaintenance(TOMaintenance instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.ServiceBook_ID.HasValue)
			{
				__result.Add("field_1426", instance.ServiceBook_ID.ToString());
			}
			if ((instance.Name != null))
			{
				__result.Add("field_1255", instance.Name);
			}
			if (instance.MileageKm.HasValue)
			{
				__result.Add("field_1256", instance.MileageKm.ToString());
			}
			if (instance.PriceRubl.HasValue)
			{
				__result.Add("field_1257", instance.PriceRubl.ToString());
			}
			if (instance.Sort.HasValue)
			{
				__result.Add("field_1329", instance.Sort.ToString());
			}
			return __result;
		}
		
		private void InsertTOMaintenance(TOMaintenance instance)
		{
			System.Collections.Hashtable __packedData = PackTOMaintenance(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 314, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTOMaintenance(TOMaintenance instance)
		{
			System.Collections.Hashtable __packedData = PackTOMaintenance(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 314, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTOMaintenance(TOMaintenance instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTOWorkType(TOWorkType instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1258", instance.Name);
			}
			if ((instance.Alias != null))
			{
				__result.Add("field_1345", instance.Alias);
			}
			return __result;
		}
		
		private void InsertTOWorkType(TOWorkType instance)
		{
			System.Collections.Hashtable __packedData = PackTOWorkType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 315, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTOWorkType(TOWorkType instance)
		{
			System.Collections.Hashtable __packedData = PackTOWorkType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 315, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTOWorkType(TOWorkType instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTOWorkDetail(TOWorkDetail instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.RoutineWork_ID.HasValue)
			{
				__result.Add("field_1260", instance.RoutineWork_ID.ToString());
			}
			if (instance.WorkType_ID.HasValue)
			{
				__result.Add("field_1261", instance.WorkType_ID.ToString());
			}
			return __result;
		}
		
		private void InsertTOWorkDetail(TOWorkDetail instance)
		{
			System.Collections.Hashtable __packedData = PackTOWorkDetail(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 316, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTOWorkDetail(TOWorkDetail instance)
		{
			System.Collections.Hashtable __packedData = PackTOWorkDetail(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 316, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTOWorkDetail(TOWorkDetail instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackUserCar(UserCar instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1273", instance.Name);
			}
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1277", instance.User_ID.ToString());
			}
			if (instance.CarBrands_ID.HasValue)
			{
				__result.Add("field_1274", instance.CarBrands_ID.ToString());
			}
			if (instance.CarModels_ID.HasValue)
			{
				__result.Add("field_1275", instance.CarModels_ID.ToString());
			}
			if (instance.MileageKm.HasValue)
			{
				__result.Add("field_1278", instance.MileageKm.ToString());
			}
			if (instance.Transmission_ID.HasValue)
			{
				__result.Add("field_1291", instance.Transmission_ID.ToString());
			}
			if (instance.PhotoAlbum_ID.HasValue)
			{
				__result.Add("field_1319", instance.PhotoAlbum_ID.ToString());
			}
			if (instance.Engine_ID.HasValue)
			{
				__result.Add("field_1342", instance.Engine_ID.ToString());
			}
			if (instance.ServiceBook_ID.HasValue)
			{
				__result.Add("field_1343", instance.ServiceBook_ID.ToString());
			}
			if (instance.ServiceBookOld_ID.HasValue)
			{
				__result.Add("field_1344", instance.ServiceBookOld_ID.ToString());
			}
			if (instance.Color_ID.HasValue)
			{
				__result.Add("field_1371", instance.Color_ID.ToString());
			}
			if ((instance.CarModification != null))
			{
				__result.Add("field_1372", instance.CarModification);
			}
			if (instance.MileageKmCurrent.HasValue)
			{
				__result.Add("field_1373", instance.MileageKmCurrent.ToString());
			}
			if (instance.CreateYear.HasValue)
			{
				__result.Add("field_1381", instance.CreateYear.ToString());
			}
			if (instance.MaintenancesPriorityKm.HasValue)
			{
				__result.Add("field_1391", instance.MaintenancesPriorityKm.ToString());
			}
			if (instance.DeletedByUser.HasValue)
			{
				__result.Add("field_1403", ((bool)(instance.DeletedByUser)) ? "1" : "0");
			}
			if (instance.IsSelling.HasValue)
			{
				__result.Add("field_1686", ((bool)(instance.IsSelling)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertUserCar(UserCar instance)
		{
			System.Collections.Hashtable __packedData = PackUserCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 318, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateUserCar(UserCar instance)
		{
			System.Collections.Hashtable __packedData = PackUserCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 318, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteUserCar(UserCar instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTOMaintenanceUser(TOMaintenanceUser instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.ServiceBook_ID.HasValue)
			{
				__result.Add("field_1427", instance.ServiceBook_ID.ToString());
			}
			if (instance.UserCar_ID.HasValue)
			{
				__result.Add("field_1285", instance.UserCar_ID.ToString());
			}
			if (instance.Maintenance_ID.HasValue)
			{
				__result.Add("field_1286", instance.Maintenance_ID.ToString());
			}
			if (instance.MileageKm.HasValue)
			{
				__result.Add("field_1283", instance.MileageKm.ToString());
			}
			if (instance.Date.HasValue)
			{
				__result.Add("field_1284", instance.Date.ToString());
			}
			if (instance.PriceRub.HasValue)
			{
				__result.Add("field_1287", instance.PriceRub.ToString());
			}
			return __result;
		}
		
		private void InsertTOMaintenanceUser(TOMaintenanceUser instance)
		{
			System.Collections.Hashtable __packedData = PackTOMaintenanceUser(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 319, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTOMaintenanceUser(TOMaintenanceUser instance)
		{
			System.Collections.Hashtable __packedData = PackTOMaintenanceUser(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 319, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTOMaintenanceUser(TOMaintenanceUser instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTransmissionType(TransmissionType instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1289", instance.Name);
			}
			if ((instance.ShortName != null))
			{
				__result.Add("field_1290", instance.ShortName);
			}
			return __result;
		}
		
		private void InsertTransmissionType(TransmissionType instance)
		{
			System.Collections.Hashtable __packedData = PackTransmissionType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 320, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTransmissionType(TransmissionType instance)
		{
			System.Collections.Hashtable __packedData = PackTransmissionType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 320, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTransmissionType(TransmissionType instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackFuelType(FuelType instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1293", instance.Name);
			}
			return __result;
		}
		
		private void InsertFuelType(FuelType instance)
		{
			System.Collections.Hashtable __packedData = PackFuelType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 321, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateFuelType(FuelType instance)
		{
			System.Collections.Hashtable __packedData = PackFuelType(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 321, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteFuelType(FuelType instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackAdditionalExpenseCategory(AdditionalExpenseCategory instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1305", instance.Name);
			}
			return __result;
		}
		
		private void InsertAdditionalExpenseCategory(AdditionalExpenseCategory instance)
		{
			System.Collections.Hashtable __packedData = PackAdditionalExpenseCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 322, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateAdditionalExpenseCategory(AdditionalExpenseCategory instance)
		{
			System.Collections.Hashtable __packedData = PackAdditionalExpenseCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 322, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteAdditionalExpenseCategory(AdditionalExpenseCategory instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackAdditionalExpense(AdditionalExpense instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1306", instance.Name);
			}
			if (instance.Category_ID.HasValue)
			{
				__result.Add("field_1307", instance.Category_ID.ToString());
			}
			if (instance.UserCar_ID.HasValue)
			{
				__result.Add("field_1311", instance.UserCar_ID.ToString());
			}
			if (instance.Date.HasValue)
			{
				__result.Add("field_1308", instance.Date.ToString());
			}
			if (instance.MileageKm.HasValue)
			{
				__result.Add("field_1309", instance.MileageKm.ToString());
			}
			if (instance.TotalPriceRubl.HasValue)
			{
				__result.Add("field_1310", instance.TotalPriceRubl.ToString());
			}
			return __result;
		}
		
		private void InsertAdditionalExpense(AdditionalExpense instance)
		{
			System.Collections.Hashtable __packedData = PackAdditionalExpense(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 323, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateAdditionalExpense(AdditionalExpense instance)
		{
			System.Collections.Hashtable __packedData = PackAdditionalExpense(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 323, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteAdditionalExpense(AdditionalExpense instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPhotoGallery(PhotoGallery instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1312", instance.Name);
			}
			if ((instance.Photo != null))
			{
				__result.Add("field_1314", instance.Photo);
			}
			if (instance.Album_ID.HasValue)
			{
				__result.Add("field_1318", instance.Album_ID.ToString());
			}
			if ((instance.Description != null))
			{
				__result.Add("field_1358", instance.Description);
			}
			if (instance.ChangeDate.HasValue)
			{
				__result.Add("field_1359", instance.ChangeDate.ToString());
			}
			return __result;
		}
		
		private void InsertPhotoGallery(PhotoGallery instance)
		{
			System.Collections.Hashtable __packedData = PackPhotoGallery(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 324, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePhotoGallery(PhotoGallery instance)
		{
			System.Collections.Hashtable __packedData = PackPhotoGallery(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 324, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePhotoGallery(PhotoGallery instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackAlbum(Album instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1315", instance.Name);
			}
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1316", instance.User_ID.ToString());
			}
			if (instance.Company_ID.HasValue)
			{
				__result.Add("field_1428", instance.Company_ID.ToString());
			}
			if ((instance.Details != null))
			{
				__result.Add("field_1317", instance.Details);
			}
			if ((instance.AlbumPhoto != null))
			{
				__result.Add("field_1330", instance.AlbumPhoto);
			}
			if (instance.IsPhotoAlbum.HasValue)
			{
				__result.Add("field_1355", ((bool)(instance.IsPhotoAlbum)) ? "1" : "0");
			}
			if (instance.IsVisible.HasValue)
			{
				__result.Add("field_1454", ((bool)(instance.IsVisible)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertAlbum(Album instance)
		{
			System.Collections.Hashtable __packedData = PackAlbum(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 325, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateAlbum(Album instance)
		{
			System.Collections.Hashtable __packedData = PackAlbum(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 325, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteAlbum(Album instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackEngine(Engine instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.CapacityMl.HasValue)
			{
				__result.Add("field_1334", instance.CapacityMl.ToString());
			}
			if (instance.PowerHp.HasValue)
			{
				__result.Add("field_1332", instance.PowerHp.ToString());
			}
			if (instance.FuelType_ID.HasValue)
			{
				__result.Add("field_1333", instance.FuelType_ID.ToString());
			}
			return __result;
		}
		
		private void InsertEngine(Engine instance)
		{
			System.Collections.Hashtable __packedData = PackEngine(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 326, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateEngine(Engine instance)
		{
			System.Collections.Hashtable __packedData = PackEngine(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 326, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteEngine(Engine instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackVideoGallery(VideoGallery instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1346", instance.Title);
			}
			if ((instance.Preview != null))
			{
				__result.Add("field_1347", instance.Preview);
			}
			if ((instance.Description != null))
			{
				__result.Add("field_1349", instance.Description);
			}
			if (instance.ChangeDate.HasValue)
			{
				__result.Add("field_1350", instance.ChangeDate.ToString());
			}
			if (instance.Album_ID.HasValue)
			{
				__result.Add("field_1357", instance.Album_ID.ToString());
			}
			if ((instance.TegiOld != null))
			{
				__result.Add("field_1351", instance.TegiOld);
			}
			if (instance.IsYoutube.HasValue)
			{
				__result.Add("field_1354", ((bool)(instance.IsYoutube)) ? "1" : "0");
			}
			if ((instance.YoutubeCode != null))
			{
				__result.Add("field_1444", instance.YoutubeCode);
			}
			if ((instance.Videofile != null))
			{
				__result.Add("field_1363", instance.Videofile);
			}
			if ((instance.PreviewPlayerImage != null))
			{
				__result.Add("field_1502", instance.PreviewPlayerImage);
			}
			if (instance.ViewCount.HasValue)
			{
				__result.Add("field_1445", instance.ViewCount.ToString());
			}
			if (instance.IsProcessed.HasValue)
			{
				__result.Add("field_1503", ((bool)(instance.IsProcessed)) ? "1" : "0");
			}
			if (instance.IsProcessError.HasValue)
			{
				__result.Add("field_1462", ((bool)(instance.IsProcessError)) ? "1" : "0");
			}
			if ((instance.ProcessErrorMessage != null))
			{
				__result.Add("field_1501", instance.ProcessErrorMessage);
			}
			return __result;
		}
		
		private void InsertVideoGallery(VideoGallery instance)
		{
			System.Collections.Hashtable __packedData = PackVideoGallery(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 327, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateVideoGallery(VideoGallery instance)
		{
			System.Collections.Hashtable __packedData = PackVideoGallery(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 327, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteVideoGallery(VideoGallery instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackCarColor(CarColor instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Color != null))
			{
				__result.Add("field_1364", instance.Color);
			}
			return __result;
		}
		
		private void InsertCarColor(CarColor instance)
		{
			System.Collections.Hashtable __packedData = PackCarColor(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 328, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateCarColor(CarColor instance)
		{
			System.Collections.Hashtable __packedData = PackCarColor(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 328, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteCarColor(CarColor instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSexArticle(SexArticle instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Sex != null))
			{
				__result.Add("field_1386", instance.Sex);
			}
			if ((instance.Alias != null))
			{
				__result.Add("field_1387", instance.Alias);
			}
			return __result;
		}
		
		private void InsertSexArticle(SexArticle instance)
		{
			System.Collections.Hashtable __packedData = PackSexArticle(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 330, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSexArticle(SexArticle instance)
		{
			System.Collections.Hashtable __packedData = PackSexArticle(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 330, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSexArticle(SexArticle instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackOffice(Office instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.City_ID.HasValue)
			{
				__result.Add("field_1393", instance.City_ID.ToString());
			}
			if ((instance.Address != null))
			{
				__result.Add("field_1392", instance.Address);
			}
			if ((instance.Phone != null))
			{
				__result.Add("field_1394", instance.Phone);
			}
			if ((instance.Fax != null))
			{
				__result.Add("field_1395", instance.Fax);
			}
			if ((instance.Schedule != null))
			{
				__result.Add("field_1396", instance.Schedule);
			}
			if (instance.Company_ID.HasValue)
			{
				__result.Add("field_1406", instance.Company_ID.ToString());
			}
			if ((instance.Title != null))
			{
				__result.Add("field_1593", instance.Title);
			}
			return __result;
		}
		
		private void InsertOffice(Office instance)
		{
			System.Collections.Hashtable __packedData = PackOffice(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 331, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateOffice(Office instance)
		{
			System.Collections.Hashtable __packedData = PackOffice(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 331, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteOffice(Office instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackHint(Hint instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Text != null))
			{
				__result.Add("field_1407", instance.Text);
			}
			if ((instance.FullText != null))
			{
				__result.Add("field_1408", instance.FullText);
			}
			if ((instance.Url != null))
			{
				__result.Add("field_1409", instance.Url);
			}
			return __result;
		}
		
		private void InsertHint(Hint instance)
		{
			System.Collections.Hashtable __packedData = PackHint(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 332, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateHint(Hint instance)
		{
			System.Collections.Hashtable __packedData = PackHint(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 332, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteHint(Hint instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackRating(Rating instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.ContentID.HasValue)
			{
				__result.Add("field_1411", instance.ContentID.ToString());
			}
			if (instance.ArticleID.HasValue)
			{
				__result.Add("field_1412", instance.ArticleID.ToString());
			}
			if (instance.Value.HasValue)
			{
				__result.Add("field_1413", instance.Value.ToString());
			}
			if (instance.Users_ID.HasValue)
			{
				__result.Add("field_1459", instance.Users_ID.ToString());
			}
			if (instance.Companies_ID.HasValue)
			{
				__result.Add("field_1460", instance.Companies_ID.ToString());
			}
			return __result;
		}
		
		private void InsertRating(Rating instance)
		{
			System.Collections.Hashtable __packedData = PackRating(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 333, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateRating(Rating instance)
		{
			System.Collections.Hashtable __packedData = PackRating(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 333, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteRating(Rating instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackServiceBookLink(ServiceBookLink instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.CarBrand_ID.HasValue)
			{
				__result.Add("field_1416", instance.CarBrand_ID.ToString());
			}
			if (instance.CarModel_ID.HasValue)
			{
				__result.Add("field_1417", instance.CarModel_ID.ToString());
			}
			if (instance.Engine_ID.HasValue)
			{
				__result.Add("field_1418", instance.Engine_ID.ToString());
			}
			if (instance.TransmissionType_ID.HasValue)
			{
				__result.Add("field_1421", instance.TransmissionType_ID.ToString());
			}
			if (instance.StartYear.HasValue)
			{
				__result.Add("field_1419", instance.StartYear.ToString());
			}
			if (instance.EndYear.HasValue)
			{
				__result.Add("field_1420", instance.EndYear.ToString());
			}
			if (instance.ServiceBook_ID.HasValue)
			{
				__result.Add("field_1425", instance.ServiceBook_ID.ToString());
			}
			return __result;
		}
		
		private void InsertServiceBookLink(ServiceBookLink instance)
		{
			System.Collections.Hashtable __packedData = PackServiceBookLink(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 334, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateServiceBookLink(ServiceBookLink instance)
		{
			System.Collections.Hashtable __packedData = PackServiceBookLink(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 334, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteServiceBookLink(ServiceBookLink instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackComment(Comment instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.ContentType != null))
			{
				__result.Add("field_1429", instance.ContentType);
			}
			if (instance.ArticleId.HasValue)
			{
				__result.Add("field_1430", instance.ArticleId.ToString());
			}
			if ((instance.CommentText != null))
			{
				__result.Add("field_1434", instance.CommentText);
			}
			if (instance.Date.HasValue)
			{
				__result.Add("field_1435", instance.Date.ToString());
			}
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1437", instance.User_ID.ToString());
			}
			if (instance.IsFirstLevel.HasValue)
			{
				__result.Add("field_1438", ((bool)(instance.IsFirstLevel)) ? "1" : "0");
			}
			if (instance.Parent_ID.HasValue)
			{
				__result.Add("field_1447", instance.Parent_ID.ToString());
			}
			if (instance.Company_old_ID.HasValue)
			{
				__result.Add("field_1627", instance.Company_old_ID.ToString());
			}
			if (instance.Company_ID.HasValue)
			{
				__result.Add("field_1663", instance.Company_ID.ToString());
			}
			return __result;
		}
		
		private void InsertComment(Comment instance)
		{
			System.Collections.Hashtable __packedData = PackComment(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 335, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateComment(Comment instance)
		{
			System.Collections.Hashtable __packedData = PackComment(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 335, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteComment(Comment instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackTag(Tag instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1441", instance.Name);
			}
			if (instance.Count.HasValue)
			{
				__result.Add("field_1442", instance.Count.ToString());
			}
			if ((instance.ContentType != null))
			{
				__result.Add("field_1457", instance.ContentType);
			}
			return __result;
		}
		
		private void InsertTag(Tag instance)
		{
			System.Collections.Hashtable __packedData = PackTag(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 336, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateTag(Tag instance)
		{
			System.Collections.Hashtable __packedData = PackTag(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 336, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteTag(Tag instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSiteBlocksPosition(SiteBlocksPosition instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1463", instance.Title);
			}
			if ((instance.Code != null))
			{
				__result.Add("field_1491", instance.Code);
			}
			return __result;
		}
		
		private void InsertSiteBlocksPosition(SiteBlocksPosition instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlocksPosition(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 338, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSiteBlocksPosition(SiteBlocksPosition instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlocksPosition(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 338, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSiteBlocksPosition(SiteBlocksPosition instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSiteBlock(SiteBlock instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.Position_ID.HasValue)
			{
				__result.Add("field_1466", instance.Position_ID.ToString());
			}
			if (instance.Order.HasValue)
			{
				__result.Add("field_1467", instance.Order.ToString());
			}
			if (instance.DisableRotation.HasValue)
			{
				__result.Add("field_1468", ((bool)(instance.DisableRotation)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertSiteBlock(SiteBlock instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlock(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 339, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSiteBlock(SiteBlock instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlock(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 339, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSiteBlock(SiteBlock instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSiteBlockBanner(SiteBlockBanner instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1469", instance.Title);
			}
			if ((instance.Image != null))
			{
				__result.Add("field_1471", instance.Image);
			}
			if ((instance.Link != null))
			{
				__result.Add("field_1472", instance.Link);
			}
			if (instance.Destination.HasValue)
			{
				__result.Add("field_1473", ((bool)(instance.Destination)) ? "1" : "0");
			}
			if ((instance.Flash != null))
			{
				__result.Add("field_1474", instance.Flash);
			}
			if (instance.Width.HasValue)
			{
				__result.Add("field_1475", instance.Width.ToString());
			}
			if (instance.Height.HasValue)
			{
				__result.Add("field_1476", instance.Height.ToString());
			}
			if ((instance.Script != null))
			{
				__result.Add("field_1477", instance.Script);
			}
			if ((instance.ImageTitle != null))
			{
				__result.Add("field_1479", instance.ImageTitle);
			}
			if (instance.Order.HasValue)
			{
				__result.Add("field_1480", instance.Order.ToString());
			}
			if ((instance.RedirectParam != null))
			{
				__result.Add("field_1481", instance.RedirectParam);
			}
			if (instance.NoIndex.HasValue)
			{
				__result.Add("field_1482", ((bool)(instance.NoIndex)) ? "1" : "0");
			}
			if (instance.OnlyAuthorized.HasValue)
			{
				__result.Add("field_1688", ((bool)(instance.OnlyAuthorized)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertSiteBlockBanner(SiteBlockBanner instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlockBanner(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 340, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSiteBlockBanner(SiteBlockBanner instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlockBanner(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 340, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSiteBlockBanner(SiteBlockBanner instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSiteBlockPage(SiteBlockPage instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Url != null))
			{
				__result.Add("field_1470", instance.Url);
			}
			return __result;
		}
		
		private void InsertSiteBlockPage(SiteBlockPage instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlockPage(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 341, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSiteBlockPage(SiteBlockPage instance)
		{
			System.Collections.Hashtable __packedData = PackSiteBlockPage(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 341, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSiteBlockPage(SiteBlockPage instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackOfficeService(OfficeService instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.Office_ID.HasValue)
			{
				__result.Add("field_1499", instance.Office_ID.ToString());
			}
			if (instance.Service_ID.HasValue)
			{
				__result.Add("field_1500", instance.Service_ID.ToString());
			}
			return __result;
		}
		
		private void InsertOfficeService(OfficeService instance)
		{
			System.Collections.Hashtable __packedData = PackOfficeService(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 342, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateOfficeService(OfficeService instance)
		{
			System.Collections.Hashtable __packedData = PackOfficeService(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 342, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteOfficeService(OfficeService instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackViewCount(ViewCount instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.IP != null))
			{
				__result.Add("field_1506", instance.IP);
			}
			if (instance.UserId.HasValue)
			{
				__result.Add("field_1507", instance.UserId.ToString());
			}
			if ((instance.ContentType != null))
			{
				__result.Add("field_1508", instance.ContentType);
			}
			if (instance.ArticleId.HasValue)
			{
				__result.Add("field_1509", instance.ArticleId.ToString());
			}
			return __result;
		}
		
		private void InsertViewCount(ViewCount instance)
		{
			System.Collections.Hashtable __packedData = PackViewCount(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 343, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateViewCount(ViewCount instance)
		{
			System.Collections.Hashtable __packedData = PackViewCount(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 343, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteViewCount(ViewCount instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddQuestion(PddQuestion instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.Number.HasValue)
			{
				__result.Add("field_1522", instance.Number.ToString());
			}
			if ((instance.Question != null))
			{
				__result.Add("field_1514", instance.Question);
			}
			if ((instance.Image != null))
			{
				__result.Add("field_1515", instance.Image);
			}
			if (instance.TicketNumber.HasValue)
			{
				__result.Add("field_1532", instance.TicketNumber.ToString());
			}
			if (instance.CorrectAnswer.HasValue)
			{
				__result.Add("field_1536", instance.CorrectAnswer.ToString());
			}
			if ((instance.Comment != null))
			{
				__result.Add("field_1537", instance.Comment);
			}
			return __result;
		}
		
		private void InsertPddQuestion(PddQuestion instance)
		{
			System.Collections.Hashtable __packedData = PackPddQuestion(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 344, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddQuestion(PddQuestion instance)
		{
			System.Collections.Hashtable __packedData = PackPddQuestion(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 344, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddQuestion(PddQuestion instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddAnswer(PddAnswer instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.Number.HasValue)
			{
				__result.Add("field_1523", instance.Number.ToString());
			}
			if ((instance.Answer != null))
			{
				__result.Add("field_1517", instance.Answer);
			}
			if (instance.IsRight.HasValue)
			{
				__result.Add("field_1518", ((bool)(instance.IsRight)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertPddAnswer(PddAnswer instance)
		{
			System.Collections.Hashtable __packedData = PackPddAnswer(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 345, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddAnswer(PddAnswer instance)
		{
			System.Collections.Hashtable __packedData = PackPddAnswer(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 345, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddAnswer(PddAnswer instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPDDNewsArticle(PDDNewsArticle instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1526", instance.Title);
			}
			if (instance.DateOfPublish.HasValue)
			{
				__result.Add("field_1527", instance.DateOfPublish.ToString());
			}
			if ((instance.ShortText != null))
			{
				__result.Add("field_1528", instance.ShortText);
			}
			if ((instance.Text != null))
			{
				__result.Add("field_1529", instance.Text);
			}
			if ((instance.PicturePreview != null))
			{
				__result.Add("field_1533", instance.PicturePreview);
			}
			if ((instance.Picture != null))
			{
				__result.Add("field_1534", instance.Picture);
			}
			if (instance.IsPreviewOnMainPage.HasValue)
			{
				__result.Add("field_1535", ((bool)(instance.IsPreviewOnMainPage)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertPDDNewsArticle(PDDNewsArticle instance)
		{
			System.Collections.Hashtable __packedData = PackPDDNewsArticle(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 346, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePDDNewsArticle(PDDNewsArticle instance)
		{
			System.Collections.Hashtable __packedData = PackPDDNewsArticle(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 346, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePDDNewsArticle(PDDNewsArticle instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPDDOpinion(PDDOpinion instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Text != null))
			{
				__result.Add("field_1530", instance.Text);
			}
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1531", instance.User_ID.ToString());
			}
			if (instance.Publish.HasValue)
			{
				__result.Add("field_1622", ((bool)(instance.Publish)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertPDDOpinion(PDDOpinion instance)
		{
			System.Collections.Hashtable __packedData = PackPDDOpinion(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 347, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePDDOpinion(PDDOpinion instance)
		{
			System.Collections.Hashtable __packedData = PackPDDOpinion(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 347, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePDDOpinion(PDDOpinion instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddGame(PddGame instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.GameType.HasValue)
			{
				__result.Add("field_1539", instance.GameType.ToString());
			}
			if (instance.GameStatus.HasValue)
			{
				__result.Add("field_1542", instance.GameStatus.ToString());
			}
			if (instance.StartDate.HasValue)
			{
				__result.Add("field_1566", instance.StartDate.ToString());
			}
			return __result;
		}
		
		private void InsertPddGame(PddGame instance)
		{
			System.Collections.Hashtable __packedData = PackPddGame(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 348, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddGame(PddGame instance)
		{
			System.Collections.Hashtable __packedData = PackPddGame(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 348, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddGame(PddGame instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddLog(PddLog instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.Question.HasValue)
			{
				__result.Add("field_1544", instance.Question.ToString());
			}
			if (instance.Answer.HasValue)
			{
				__result.Add("field_1545", instance.Answer.ToString());
			}
			if (instance.Result.HasValue)
			{
				__result.Add("field_1549", ((bool)(instance.Result)) ? "1" : "0");
			}
			if (instance.Timespan.HasValue)
			{
				__result.Add("field_1546", instance.Timespan.ToString());
			}
			if (instance.Game_ID.HasValue)
			{
				__result.Add("field_1548", instance.Game_ID.ToString());
			}
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1568", instance.User_ID.ToString());
			}
			if (instance.Company_ID.HasValue)
			{
				__result.Add("field_1660", instance.Company_ID.ToString());
			}
			return __result;
		}
		
		private void InsertPddLog(PddLog instance)
		{
			System.Collections.Hashtable __packedData = PackPddLog(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 349, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddLog(PddLog instance)
		{
			System.Collections.Hashtable __packedData = PackPddLog(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 349, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddLog(PddLog instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddLevel(PddLevel instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1551", instance.Name);
			}
			if (instance.MinPercent.HasValue)
			{
				__result.Add("field_1552", instance.MinPercent.ToString());
			}
			if (instance.MaxPercent.HasValue)
			{
				__result.Add("field_1563", instance.MaxPercent.ToString());
			}
			if (instance.MinTime.HasValue)
			{
				__result.Add("field_1554", instance.MinTime.ToString());
			}
			if (instance.MaxTime.HasValue)
			{
				__result.Add("field_1555", instance.MaxTime.ToString());
			}
			if (instance.MinQuestions.HasValue)
			{
				__result.Add("field_1601", instance.MinQuestions.ToString());
			}
			if (instance.Activate.HasValue)
			{
				__result.Add("field_1556", ((bool)(instance.Activate)) ? "1" : "0");
			}
			if (instance.BeginDate.HasValue)
			{
				__result.Add("field_1557", instance.BeginDate.ToString());
			}
			if (instance.EndDate.HasValue)
			{
				__result.Add("field_1558", instance.EndDate.ToString());
			}
			if (instance.IsDefault.HasValue)
			{
				__result.Add("field_1562", ((bool)(instance.IsDefault)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertPddLevel(PddLevel instance)
		{
			System.Collections.Hashtable __packedData = PackPddLevel(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 350, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddLevel(PddLevel instance)
		{
			System.Collections.Hashtable __packedData = PackPddLevel(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 350, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddLevel(PddLevel instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddConfig(PddConfig instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Value != null))
			{
				__result.Add("field_1561", instance.Value);
			}
			if ((instance.Name != null))
			{
				__result.Add("field_1560", instance.Name);
			}
			if (instance.CacheTime.HasValue)
			{
				__result.Add("field_1565", instance.CacheTime.ToString());
			}
			return __result;
		}
		
		private void InsertPddConfig(PddConfig instance)
		{
			System.Collections.Hashtable __packedData = PackPddConfig(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 351, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddConfig(PddConfig instance)
		{
			System.Collections.Hashtable __packedData = PackPddConfig(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 351, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddConfig(PddConfig instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackPddStatistic(PddStatistic instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1575", instance.User_ID.ToString());
			}
			if (instance.Company_ID.HasValue)
			{
				__result.Add("field_1659", instance.Company_ID.ToString());
			}
			if (instance.Rating.HasValue)
			{
				__result.Add("field_1576", instance.Rating.ToString());
			}
			if (instance.CashBox.HasValue)
			{
				__result.Add("field_1605", instance.CashBox.ToString());
			}
			if (instance.AverageResponseTime.HasValue)
			{
				__result.Add("field_1584", instance.AverageResponseTime.ToString());
			}
			if (instance.TrueAnswersPercent.HasValue)
			{
				__result.Add("field_1577", instance.TrueAnswersPercent.ToString());
			}
			if (instance.TotalCompetitionQuestions.HasValue)
			{
				__result.Add("field_1578", instance.TotalCompetitionQuestions.ToString());
			}
			if (instance.TotalTrueCompetionAnswers.HasValue)
			{
				__result.Add("field_1579", instance.TotalTrueCompetionAnswers.ToString());
			}
			if (instance.TotalCompetitions.HasValue)
			{
				__result.Add("field_1585", instance.TotalCompetitions.ToString());
			}
			if (instance.AverageCompetitionsAnswerTime.HasValue)
			{
				__result.Add("field_1592", instance.AverageCompetitionsAnswerTime.ToString());
			}
			if (instance.TotalCompetitionsPoints.HasValue)
			{
				__result.Add("field_1591", instance.TotalCompetitionsPoints.ToString());
			}
			if (instance.TotalExamPoints.HasValue)
			{
				__result.Add("field_1587", instance.TotalExamPoints.ToString());
			}
			if (instance.TotalExamQuestions.HasValue)
			{
				__result.Add("field_1580", instance.TotalExamQuestions.ToString());
			}
			if (instance.TotalTrueExamAnswers.HasValue)
			{
				__result.Add("field_1581", instance.TotalTrueExamAnswers.ToString());
			}
			if (instance.TotalExams.HasValue)
			{
				__result.Add("field_1586", instance.TotalExams.ToString());
			}
			if (instance.AverageExamAnswerTime.HasValue)
			{
				__result.Add("field_1588", instance.AverageExamAnswerTime.ToString());
			}
			if (instance.TotalTrainingQuestions.HasValue)
			{
				__result.Add("field_1582", instance.TotalTrainingQuestions.ToString());
			}
			if (instance.TotalTrueTrainingAnswers.HasValue)
			{
				__result.Add("field_1583", instance.TotalTrueTrainingAnswers.ToString());
			}
			if (instance.TotalTrainingPoints.HasValue)
			{
				__result.Add("field_1589", instance.TotalTrainingPoints.ToString());
			}
			if (instance.AverageTrainingAnswerTime.HasValue)
			{
				__result.Add("field_1590", instance.AverageTrainingAnswerTime.ToString());
			}
			return __result;
		}
		
		private void InsertPddStatistic(PddStatistic instance)
		{
			System.Collections.Hashtable __packedData = PackPddStatistic(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 352, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdatePddStatistic(PddStatistic instance)
		{
			System.Collections.Hashtable __packedData = PackPddStatistic(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 352, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeletePddStatistic(PddStatistic instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackShopCar(ShopCar instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Name != null))
			{
				__result.Add("field_1596", instance.Name);
			}
			if (instance.Cost.HasValue)
			{
				__result.Add("field_1597", instance.Cost.ToString());
			}
			if (instance.MinLevel_ID.HasValue)
			{
				__result.Add("field_1598", instance.MinLevel_ID.ToString());
			}
			if (instance.Category.HasValue)
			{
				__result.Add("field_1599", instance.Category.ToString());
			}
			if ((instance.Image != null))
			{
				__result.Add("field_1600", instance.Image);
			}
			return __result;
		}
		
		private void InsertShopCar(ShopCar instance)
		{
			System.Collections.Hashtable __packedData = PackShopCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 353, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateShopCar(ShopCar instance)
		{
			System.Collections.Hashtable __packedData = PackShopCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 353, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteShopCar(ShopCar instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackGarageCar(GarageCar instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.User_ID.HasValue)
			{
				__result.Add("field_1603", instance.User_ID.ToString());
			}
			if (instance.Company_ID.HasValue)
			{
				__result.Add("field_1661", instance.Company_ID.ToString());
			}
			if (instance.ShopCar_ID.HasValue)
			{
				__result.Add("field_1604", instance.ShopCar_ID.ToString());
			}
			if (instance.IsDefault.HasValue)
			{
				__result.Add("field_1606", ((bool)(instance.IsDefault)) ? "1" : "0");
			}
			if ((instance.Color != null))
			{
				__result.Add("field_1664", instance.Color);
			}
			if (instance.AerographyCar_ID.HasValue)
			{
				__result.Add("field_1666", instance.AerographyCar_ID.ToString());
			}
			if ((instance.PumpedImage != null))
			{
				__result.Add("field_1687", instance.PumpedImage);
			}
			return __result;
		}
		
		private void InsertGarageCar(GarageCar instance)
		{
			System.Collections.Hashtable __packedData = PackGarageCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 354, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateGarageCar(GarageCar instance)
		{
			System.Collections.Hashtable __packedData = PackGarageCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 354, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteGarageCar(GarageCar instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSiteResource(SiteResource instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Key != null))
			{
				__result.Add("field_1608", instance.Key);
			}
			if ((instance.Value != null))
			{
				__result.Add("field_1609", instance.Value);
			}
			if (instance.CacheTime.HasValue)
			{
				__result.Add("field_1621", instance.CacheTime.ToString());
			}
			return __result;
		}
		
		private void InsertSiteResource(SiteResource instance)
		{
			System.Collections.Hashtable __packedData = PackSiteResource(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 355, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSiteResource(SiteResource instance)
		{
			System.Collections.Hashtable __packedData = PackSiteResource(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 355, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSiteResource(SiteResource instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSiteConfiguration(SiteConfiguration instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Key != null))
			{
				__result.Add("field_1617", instance.Key);
			}
			if ((instance.Value != null))
			{
				__result.Add("field_1618", instance.Value);
			}
			if (instance.CacheTime.HasValue)
			{
				__result.Add("field_1620", instance.CacheTime.ToString());
			}
			return __result;
		}
		
		private void InsertSiteConfiguration(SiteConfiguration instance)
		{
			System.Collections.Hashtable __packedData = PackSiteConfiguration(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 357, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSiteConfiguration(SiteConfiguration instance)
		{
			System.Collections.Hashtable __packedData = PackSiteConfiguration(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 357, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSiteConfiguration(SiteConfiguration instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackStaticPage(StaticPage instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Param != null))
			{
				__result.Add("field_1624", instance.Param);
			}
			if ((instance.Body != null))
			{
				__result.Add("field_1625", instance.Body);
			}
			if ((instance.Title != null))
			{
				__result.Add("field_1626", instance.Title);
			}
			return __result;
		}
		
		private void InsertStaticPage(StaticPage instance)
		{
			System.Collections.Hashtable __packedData = PackStaticPage(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 358, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateStaticPage(StaticPage instance)
		{
			System.Collections.Hashtable __packedData = PackStaticPage(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 358, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteStaticPage(StaticPage instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackMessageBoard(MessageBoard instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if (instance.UserOrCompany.HasValue)
			{
				__result.Add("field_1629", instance.UserOrCompany.ToString());
			}
			if (instance.Price.HasValue)
			{
				__result.Add("field_1630", instance.Price.ToString());
			}
			if ((instance.Description != null))
			{
				__result.Add("field_1631", instance.Description);
			}
			if ((instance.Phone != null))
			{
				__result.Add("field_1632", instance.Phone);
			}
			if ((instance.PhoneMobile != null))
			{
				__result.Add("field_1633", instance.PhoneMobile);
			}
			if ((instance.Email != null))
			{
				__result.Add("field_1634", instance.Email);
			}
			if (instance.Brand_ID.HasValue)
			{
				__result.Add("field_1638", instance.Brand_ID.ToString());
			}
			if ((instance.Model != null))
			{
				__result.Add("field_1639", instance.Model);
			}
			if (instance.TransmissionType_ID.HasValue)
			{
				__result.Add("field_1643", instance.TransmissionType_ID.ToString());
			}
			if (instance.EngineVolume.HasValue)
			{
				__result.Add("field_1644", instance.EngineVolume.ToString());
			}
			if (instance.EnginePower.HasValue)
			{
				__result.Add("field_1645", instance.EnginePower.ToString());
			}
			if (instance.FuelType_ID.HasValue)
			{
				__result.Add("field_1646", instance.FuelType_ID.ToString());
			}
			if (instance.Kilometers.HasValue)
			{
				__result.Add("field_1647", instance.Kilometers.ToString());
			}
			if ((instance.Color != null))
			{
				__result.Add("field_1648", instance.Color);
			}
			if (instance.City_ID.HasValue)
			{
				__result.Add("field_1651", instance.City_ID.ToString());
			}
			if (instance.MessageCategory_ID.HasValue)
			{
				__result.Add("field_1655", instance.MessageCategory_ID.ToString());
			}
			if ((instance.Title != null))
			{
				__result.Add("field_1656", instance.Title);
			}
			if (instance.Year.HasValue)
			{
				__result.Add("field_1677", instance.Year.ToString());
			}
			return __result;
		}
		
		private void InsertMessageBoard(MessageBoard instance)
		{
			System.Collections.Hashtable __packedData = PackMessageBoard(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 359, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateMessageBoard(MessageBoard instance)
		{
			System.Collections.Hashtable __packedData = PackMessageBoard(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 359, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteMessageBoard(MessageBoard instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackMessageBoardCategory(MessageBoardCategory instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1652", instance.Title);
			}
			if (instance.Parent_ID.HasValue)
			{
				__result.Add("field_1653", instance.Parent_ID.ToString());
			}
			if ((instance.Description != null))
			{
				__result.Add("field_1654", instance.Description);
			}
			return __result;
		}
		
		private void InsertMessageBoardCategory(MessageBoardCategory instance)
		{
			System.Collections.Hashtable __packedData = PackMessageBoardCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 361, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateMessageBoardCategory(MessageBoardCategory instance)
		{
			System.Collections.Hashtable __packedData = PackMessageBoardCategory(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 361, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteMessageBoardCategory(MessageBoardCategory instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackFeedbackTheme(FeedbackTheme instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1657", instance.Title);
			}
			if (instance.Order.HasValue)
			{
				__result.Add("field_1658", instance.Order.ToString());
			}
			return __result;
		}
		
		private void InsertFeedbackTheme(FeedbackTheme instance)
		{
			System.Collections.Hashtable __packedData = PackFeedbackTheme(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 362, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateFeedbackTheme(FeedbackTheme instance)
		{
			System.Collections.Hashtable __packedData = PackFeedbackTheme(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 362, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteFeedbackTheme(FeedbackTheme instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackAerographyCar(AerographyCar instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Image != null))
			{
				__result.Add("field_1665", instance.Image);
			}
			return __result;
		}
		
		private void InsertAerographyCar(AerographyCar instance)
		{
			System.Collections.Hashtable __packedData = PackAerographyCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 363, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateAerographyCar(AerographyCar instance)
		{
			System.Collections.Hashtable __packedData = PackAerographyCar(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 363, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteAerographyCar(AerographyCar instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackSubscription(Subscription instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Title != null))
			{
				__result.Add("field_1667", instance.Title);
			}
			if ((instance.SubscriptionText != null))
			{
				__result.Add("field_1676", instance.SubscriptionText);
			}
			if (instance.SubscribeDate.HasValue)
			{
				__result.Add("field_1670", instance.SubscribeDate.ToString());
			}
			if (instance.SubscriptionSended.HasValue)
			{
				__result.Add("field_1671", ((bool)(instance.SubscriptionSended)) ? "1" : "0");
			}
			return __result;
		}
		
		private void InsertSubscription(Subscription instance)
		{
			System.Collections.Hashtable __packedData = PackSubscription(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 364, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateSubscription(Subscription instance)
		{
			System.Collections.Hashtable __packedData = PackSubscription(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 364, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteSubscription(Subscription instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private System.Collections.Hashtable PackMessageBoardPhoto(MessageBoardPhoto instance)
		{
			System.Collections.Hashtable __result = new System.Collections.Hashtable();
			if ((instance.Original != null))
			{
				__result.Add("field_1678", instance.Original);
			}
			if ((instance.Preview_208_290 != null))
			{
				__result.Add("field_1679", instance.Preview_208_290);
			}
			if ((instance.Preview_47_70 != null))
			{
				__result.Add("field_1680", instance.Preview_47_70);
			}
			if (instance.Message_ID.HasValue)
			{
				__result.Add("field_1681", instance.Message_ID.ToString());
			}
			return __result;
		}
		
		private void InsertMessageBoardPhoto(MessageBoardPhoto instance)
		{
			System.Collections.Hashtable __packedData = PackMessageBoardPhoto(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __created = System.DateTime.Now;
			instance.Id = Cnn.AddFormToContent(34, 365, instance.StatusType.Name, ref __packedData, ref __packedFiles, 0, true, 0, instance.Visible, instance.Archive, true, ref __created);
			instance.Created = __created;
			instance.Modified = __created;
		}
		
		private void UpdateMessageBoardPhoto(MessageBoardPhoto instance)
		{
			System.Collections.Hashtable __packedData = PackMessageBoardPhoto(instance);
			System.Web.HttpFileCollection __packedFiles = null;
			System.DateTime __modified = System.DateTime.Now;
			Cnn.AddFormToContent(34, 365, instance.StatusType.Name, ref __packedData, ref __packedFiles, instance.Id, true, 0, instance.Visible, instance.Archive, true, ref __modified);
			instance.Modified = __modified;
		}
		
		private void DeleteMessageBoardPhoto(MessageBoardPhoto instance)
		{
			Cnn.ProcessData(String.Format("EXEC sp_executesql N\'delete from content_item where content_item_id = @itemId\', N\'@itemId " +
					"NUMERIC\', @itemId = {0}", instance.Id.ToString()));
		}
		
		private void InsertUserToBrand(UserToBrand instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 11, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateUserToBrand(UserToBrand instance)
		{
		}
		
		private void DeleteUserToBrand(UserToBrand instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertCompanyToService(CompanyToService instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 14, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateCompanyToService(CompanyToService instance)
		{
		}
		
		private void DeleteCompanyToService(CompanyToService instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertCompanyToAutoServiceBrand(CompanyToAutoServiceBrand instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 15, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateCompanyToAutoServiceBrand(CompanyToAutoServiceBrand instance)
		{
		}
		
		private void DeleteCompanyToAutoServiceBrand(CompanyToAutoServiceBrand instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertCompanyAutoPartsBrand(CompanyAutoPartsBrand instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 16, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateCompanyAutoPartsBrand(CompanyAutoPartsBrand instance)
		{
		}
		
		private void DeleteCompanyAutoPartsBrand(CompanyAutoPartsBrand instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertActionToCity(ActionToCity instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 17, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateActionToCity(ActionToCity instance)
		{
		}
		
		private void DeleteActionToCity(ActionToCity instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertActionToBrand(ActionToBrand instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 18, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateActionToBrand(ActionToBrand instance)
		{
		}
		
		private void DeleteActionToBrand(ActionToBrand instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertActionToCategory(ActionToCategory instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 19, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateActionToCategory(ActionToCategory instance)
		{
		}
		
		private void DeleteActionToCategory(ActionToCategory instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertServiceBookToRoutineWork(ServiceBookToRoutineWork instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 21, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateServiceBookToRoutineWork(ServiceBookToRoutineWork instance)
		{
		}
		
		private void DeleteServiceBookToRoutineWork(ServiceBookToRoutineWork instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertMaintenanceToWorkDetail(MaintenanceToWorkDetail instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 23, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateMaintenanceToWorkDetail(MaintenanceToWorkDetail instance)
		{
		}
		
		private void DeleteMaintenanceToWorkDetail(MaintenanceToWorkDetail instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertMaintenanceUserToWorkDetail(MaintenanceUserToWorkDetail instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 27, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateMaintenanceUserToWorkDetail(MaintenanceUserToWorkDetail instance)
		{
		}
		
		private void DeleteMaintenanceUserToWorkDetail(MaintenanceUserToWorkDetail instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertEngineToModel(EngineToModel instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 31, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateEngineToModel(EngineToModel instance)
		{
		}
		
		private void DeleteEngineToModel(EngineToModel instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertOfficeToService(OfficeToService instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 37, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateOfficeToService(OfficeToService instance)
		{
		}
		
		private void DeleteOfficeToService(OfficeToService instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertOfficeToAutoServiceBrand(OfficeToAutoServiceBrand instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 38, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateOfficeToAutoServiceBrand(OfficeToAutoServiceBrand instance)
		{
		}
		
		private void DeleteOfficeToAutoServiceBrand(OfficeToAutoServiceBrand instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertOfficeAutoPartsBrand(OfficeAutoPartsBrand instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 39, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateOfficeAutoPartsBrand(OfficeAutoPartsBrand instance)
		{
		}
		
		private void DeleteOfficeAutoPartsBrand(OfficeAutoPartsBrand instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertPhotoGalleryToTag(PhotoGalleryToTag instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 44, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdatePhotoGalleryToTag(PhotoGalleryToTag instance)
		{
		}
		
		private void DeletePhotoGalleryToTag(PhotoGalleryToTag instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertPage_Block_Article(Page_Block_Article instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 47, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdatePage_Block_Article(Page_Block_Article instance)
		{
		}
		
		private void DeletePage_Block_Article(Page_Block_Article instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertExcludePage_Block_Article(ExcludePage_Block_Article instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 48, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateExcludePage_Block_Article(ExcludePage_Block_Article instance)
		{
		}
		
		private void DeleteExcludePage_Block_Article(ExcludePage_Block_Article instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertBanner_Block_Article(Banner_Block_Article instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 49, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateBanner_Block_Article(Banner_Block_Article instance)
		{
		}
		
		private void DeleteBanner_Block_Article(Banner_Block_Article instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertCarBrand_OfficeService_Article(CarBrand_OfficeService_Article instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 50, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateCarBrand_OfficeService_Article(CarBrand_OfficeService_Article instance)
		{
		}
		
		private void DeleteCarBrand_OfficeService_Article(CarBrand_OfficeService_Article instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertVideoGalleryToTag(VideoGalleryToTag instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 52, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateVideoGalleryToTag(VideoGalleryToTag instance)
		{
		}
		
		private void DeleteVideoGalleryToTag(VideoGalleryToTag instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertGameToUser(GameToUser instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 55, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateGameToUser(GameToUser instance)
		{
		}
		
		private void DeleteGameToUser(GameToUser instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertGameToQuestion(GameToQuestion instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 56, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateGameToQuestion(GameToQuestion instance)
		{
		}
		
		private void DeleteGameToQuestion(GameToQuestion instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertGameToCompany(GameToCompany instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 57, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateGameToCompany(GameToCompany instance)
		{
		}
		
		private void DeleteGameToCompany(GameToCompany instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertSubscriptionToNewsArticle(SubscriptionToNewsArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 58, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateSubscriptionToNewsArticle(SubscriptionToNewsArticle instance)
		{
		}
		
		private void DeleteSubscriptionToNewsArticle(SubscriptionToNewsArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertSubscriptionToArticleAndReviewArticle(SubscriptionToArticleAndReviewArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 59, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateSubscriptionToArticleAndReviewArticle(SubscriptionToArticleAndReviewArticle instance)
		{
		}
		
		private void DeleteSubscriptionToArticleAndReviewArticle(SubscriptionToArticleAndReviewArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertSubscriptionToExpertsCouncilArticle(SubscriptionToExpertsCouncilArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 60, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateSubscriptionToExpertsCouncilArticle(SubscriptionToExpertsCouncilArticle instance)
		{
		}
		
		private void DeleteSubscriptionToExpertsCouncilArticle(SubscriptionToExpertsCouncilArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertSubscriptionToActionArticle(SubscriptionToActionArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 61, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateSubscriptionToActionArticle(SubscriptionToActionArticle instance)
		{
		}
		
		private void DeleteSubscriptionToActionArticle(SubscriptionToActionArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertSubscribeToMemberArticle(SubscribeToMemberArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 62, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateSubscribeToMemberArticle(SubscribeToMemberArticle instance)
		{
		}
		
		private void DeleteSubscribeToMemberArticle(SubscribeToMemberArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertSubscribeToCompanyArticle(SubscribeToCompanyArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 63, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdateSubscribeToCompanyArticle(SubscribeToCompanyArticle instance)
		{
		}
		
		private void DeleteSubscribeToCompanyArticle(SubscribeToCompanyArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertPDDVoprosyPDDOtvetyArticle(PDDVoprosyPDDOtvetyArticle instance)
		{
			this.Cnn.ProcessData(String.Format("EXEC sp_executesql N\'if not exists(select * from item_link where link_id = @linkId an" +
					"d item_id = @itemId and linked_item_id = @linkedItemId) insert into item_to_item" +
					" values(@linkId, @itemId, @linkedItemId)\', N\'@linkId NUMERIC, @itemId NUMERIC, @" +
					"linkedItemId NUMERIC\', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}", 54, instance.ITEM_ID, instance.LINKED_ITEM_ID));
		}
		
		private void UpdatePDDVoprosyPDDOtvetyArticle(PDDVoprosyPDDOtvetyArticle instance)
		{
		}
		
		private void DeletePDDVoprosyPDDOtvetyArticle(PDDVoprosyPDDOtvetyArticle instance)
		{
			Cnn.ProcessData(instance.RemovingInstruction);
		}
		
		private void InsertStatusType(StatusType instance)
		{
		}
		
		private void UpdateStatusType(StatusType instance)
		{
		}
		
		private void DeleteStatusType(StatusType instance)
		{
		}
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new global::System.Data.Linq.Mapping.AttributeMappingSource();
	}
}
#pragma warning restore 1591
