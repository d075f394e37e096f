/*
 * Gives each listed model type a pair of query helpers that callers chain onto an IQueryable. Each
 * Published overload keeps only rows whose related StatusType has the Name "Published". Each
 * ForFrontEnd overload does one of two things: it hands back the same query untouched, or it adds
 * a Visible-and-not-Archive filter and then chains into the Published overload of the same type.
 * Nothing runs when these methods are called. The predicates are added to the expression tree and
 * are only evaluated, by whatever provider backs the query, when the result is enumerated. The
 * compiler picks the overload from the element type of the query.
 */
using System.Linq;
using Quantumart.QPublishing.Database;
using System;
using DataLayer;
using DataLayer.Models;
using QPModel.Data;
using Quantumart.QPublishing.OnClient;
using Quantumart.ZALTANIX.DataLayer;
using SELBEVAN.Mediaplatform.DataLayer;
using SELBEVAN.Verticals.Infinity.Entities;


/// <summary>
/// The class holds only static extension methods and no fields, so callers share no state through
/// it. Every added Where is combined with the earlier ones by logical AND, so the order in which
/// callers chain Published and ForFrontEnd does not change the resulting set.
/// </summary>
public static class UserExtensions
{
    /// <summary>
    /// Rows are matched by the name of the related status row rather than by a status id. The match
    /// therefore depends on StatusType.Name being exactly "Published" under whatever comparison the
    /// query provider applies.
    /// </summary>
    public static IQueryable<CarBrand> Published(this IQueryable<CarBrand> e)
    {
        // The source is IQueryable, so this lambda becomes an expression tree. The navigation to
        // StatusType is handed to the provider to resolve instead of running as C# over loaded
        // objects.
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// This returns the very same query object for CarBrand, so no status, visibility or archive
    /// rule is applied. A caller that wants only published brands has to chain Published itself.
    /// </summary>
    public static IQueryable<CarBrand> ForFrontEnd(this IQueryable<CarBrand> e)
    {
        // Example: a CarBrand query holding one published and one unpublished row still yields
        // both rows after ForFrontEnd. It yields only the first after ForFrontEnd().Published().
        return e;
    }
    
    /// <summary>
    /// An empty Member query stays empty, and a query where no row has the matching status name
    /// yields no rows rather than an error.
    /// </summary>
    public static IQueryable<Member> Published(this IQueryable<Member> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// For Member the front-end helper adds no predicate, so results include members of every
    /// status.
    /// </summary>
    public static IQueryable<Member> ForFrontEnd(this IQueryable<Member> e)
    {
        return e;
    }
    
    /// <summary>
    /// City rows are matched through their status link, and rows whose link points to a status with
    /// any other name drop out.
    /// </summary>
    public static IQueryable<City> Published(this IQueryable<City> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// A null City query passed here comes back as null, because this overload never touches the
    /// source. The filtering overloads instead pass it to Queryable.Where, which throws
    /// ArgumentNullException.
    /// </summary>
    public static IQueryable<City> ForFrontEnd(this IQueryable<City> e)
    {
        return e;
    }
    
    /// <summary>
    /// Calling Published twice on a Company query adds the same predicate twice. The set of rows is
    /// unchanged; only the expression grows.
    /// </summary>
    public static IQueryable<Company> Published(this IQueryable<Company> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// For Company, ForFrontEnd and the original query are interchangeable, so swapping one for the
    /// other changes neither the rows nor the expression sent to the provider.
    /// </summary>
    public static IQueryable<Company> ForFrontEnd(this IQueryable<Company> e)
    {
        return e;
    }
    
    public static IQueryable<Service> Published(this IQueryable<Service> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Service> ForFrontEnd(this IQueryable<Service> e)
    {
        return e;
    }
    
    public static IQueryable<UserType> Published(this IQueryable<UserType> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<UserType> ForFrontEnd(this IQueryable<UserType> e)
    {
        return e;
    }
    
    /// <summary>
    /// The "Published" literal is repeated in every overload rather than shared. Changing the
    /// status name that counts as published therefore means editing each one.
    /// </summary>
    public static IQueryable<NewsArticle> Published(this IQueryable<NewsArticle> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// NewsArticle is one of the types whose ForFrontEnd applies no filter, unlike Tag or
    /// StaticPage further down, which also require Visible and not Archive.
    /// </summary>
    public static IQueryable<NewsArticle> ForFrontEnd(this IQueryable<NewsArticle> e)
    {
        return e;
    }
    public static IQueryable<ExpertsCouncil> Published(this IQueryable<ExpertsCouncil> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ExpertsCouncil> ForFrontEnd(this IQueryable<ExpertsCouncil> e)
    {
        return e;
    }
    
    public static IQueryable<ArticleAndReview> Published(this IQueryable<ArticleAndReview> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ArticleAndReview> ForFrontEnd(this IQueryable<ArticleAndReview> e)
    {
        return e;
    }
    
    public static IQueryable<Action> Published(this IQueryable<Action> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Action> ForFrontEnd(this IQueryable<Action> e)
    {
        return e;
    }
    
    public static IQueryable<ActionsCategory> Published(this IQueryable<ActionsCategory> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ActionsCategory> ForFrontEnd(this IQueryable<ActionsCategory> e)
    {
        return e;
    }
    
    public static IQueryable<CarModel> Published(this IQueryable<CarModel> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<CarModel> ForFrontEnd(this IQueryable<CarModel> e)
    {
        return e;
    }
    
    /// <summary>
    /// ServiceBook passes through ForFrontEnd unchanged, while ServiceBookLink further down is
    /// filtered on visibility, archive and status. Queries over the two types therefore follow
    /// different front-end rules.
    /// </summary>
    public static IQueryable<ServiceBook> Published(this IQueryable<ServiceBook> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ServiceBook> ForFrontEnd(this IQueryable<ServiceBook> e)
    {
        return e;
    }
    
    /// <summary>
    /// The TO-prefixed types each get their own copy of the status-name predicate. They share no
    /// helper, so any change to the rule must be repeated per type.
    /// </summary>
    public static IQueryable<TORoutineWorkCategory> Published(this IQueryable<TORoutineWorkCategory> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TORoutineWorkCategory> ForFrontEnd(this IQueryable<TORoutineWorkCategory> e)
    {
        return e;
    }
    
    public static IQueryable<TORoutineWork> Published(this IQueryable<TORoutineWork> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TORoutineWork> ForFrontEnd(this IQueryable<TORoutineWork> e)
    {
        return e;
    }
    
    public static IQueryable<TOMaintenance> Published(this IQueryable<TOMaintenance> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TOMaintenance> ForFrontEnd(this IQueryable<TOMaintenance> e)
    {
        return e;
    }
    
    public static IQueryable<TOWorkType> Published(this IQueryable<TOWorkType> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TOWorkType> ForFrontEnd(this IQueryable<TOWorkType> e)
    {
        return e;
    }
    
    public static IQueryable<TOWorkDetail> Published(this IQueryable<TOWorkDetail> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TOWorkDetail> ForFrontEnd(this IQueryable<TOWorkDetail> e)
    {
        return e;
    }
    
    /// <summary>
    /// UserCar uses the pass-through form of ForFrontEnd, whereas ShopCar and GarageCar further
    /// down use the filtering form.
    /// </summary>
    public static IQueryable<UserCar> Published(this IQueryable<UserCar> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<UserCar> ForFrontEnd(this IQueryable<UserCar> e)
    {
        return e;
    }
    
    public static IQueryable<TOMaintenanceUser> Published(this IQueryable<TOMaintenanceUser> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TOMaintenanceUser> ForFrontEnd(this IQueryable<TOMaintenanceUser> e)
    {
        return e;
    }
    
    public static IQueryable<TransmissionType> Published(this IQueryable<TransmissionType> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<TransmissionType> ForFrontEnd(this IQueryable<TransmissionType> e)
    {
        return e;
    }
    
    public static IQueryable<FuelType> Published(this IQueryable<FuelType> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<FuelType> ForFrontEnd(this IQueryable<FuelType> e)
    {
        return e;
    }
    
    public static IQueryable<AdditionalExpenseCategory> Published(this IQueryable<AdditionalExpenseCategory> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<AdditionalExpenseCategory> ForFrontEnd(this IQueryable<AdditionalExpenseCategory> e)
    {
        return e;
    }
    
    public static IQueryable<AdditionalExpense> Published(this IQueryable<AdditionalExpense> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<AdditionalExpense> ForFrontEnd(this IQueryable<AdditionalExpense> e)
    {
        return e;
    }
    
    public static IQueryable<PhotoGallery> Published(this IQueryable<PhotoGallery> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PhotoGallery> ForFrontEnd(this IQueryable<PhotoGallery> e)
    {
        return e;
    }
    
    public static IQueryable<Album> Published(this IQueryable<Album> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Album> ForFrontEnd(this IQueryable<Album> e)
    {
        return e;
    }
    
    public static IQueryable<Engine> Published(this IQueryable<Engine> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Engine> ForFrontEnd(this IQueryable<Engine> e)
    {
        return e;
    }
    
    public static IQueryable<VideoGallery> Published(this IQueryable<VideoGallery> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<VideoGallery> ForFrontEnd(this IQueryable<VideoGallery> e)
    {
        return e;
    }
    
    public static IQueryable<CarColor> Published(this IQueryable<CarColor> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<CarColor> ForFrontEnd(this IQueryable<CarColor> e)
    {
        return e;
    }
    
    public static IQueryable<SexArticle> Published(this IQueryable<SexArticle> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<SexArticle> ForFrontEnd(this IQueryable<SexArticle> e)
    {
        return e;
    }
    
    public static IQueryable<Office> Published(this IQueryable<Office> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Office> ForFrontEnd(this IQueryable<Office> e)
    {
        return e;
    }
    
    public static IQueryable<Hint> Published(this IQueryable<Hint> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Hint> ForFrontEnd(this IQueryable<Hint> e)
    {
        return e;
    }
    
    public static IQueryable<Rating> Published(this IQueryable<Rating> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// From Rating onward, most ForFrontEnd overloads apply three checks: Visible must be true,
    /// Archive must be false, and the chained Published adds the status test. Example: of rows
    /// (Visible true, Archive false, Published), (true, true, Published) and (false, false,
    /// Published), only the first survives.
    /// </summary>
    public static IQueryable<Rating> ForFrontEnd(this IQueryable<Rating> e)
    {
        // Published binds to the Rating overload above because the query is still typed as
        // IQueryable<Rating>. The two Where calls are combined by AND, so swapping their order
        // would not change which rows survive.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<ServiceBookLink> Published(this IQueryable<ServiceBookLink> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ServiceBookLink> ForFrontEnd(this IQueryable<ServiceBookLink> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<Comment> Published(this IQueryable<Comment> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// Comment breaks the run of filtering overloads: its ForFrontEnd returns the input, so
    /// comments of any status, visibility or archive state come through.
    /// </summary>
    public static IQueryable<Comment> ForFrontEnd(this IQueryable<Comment> e)
    {
        return e;
    }
    
    public static IQueryable<Tag> Published(this IQueryable<Tag> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Tag> ForFrontEnd(this IQueryable<Tag> e)
    {
        // A Tag row with Visible true and Archive false is still dropped if its status name is
        // anything other than "Published", because the chained Published call adds that third
        // condition.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<SiteBlocksPosition> Published(this IQueryable<SiteBlocksPosition> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<SiteBlocksPosition> ForFrontEnd(this IQueryable<SiteBlocksPosition> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<SiteBlock> Published(this IQueryable<SiteBlock> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    /// <summary>
    /// Each site block type is filtered on its own row only. Nothing here checks the visibility,
    /// archive flag or status of a related block, position or page.
    /// </summary>
    public static IQueryable<SiteBlock> ForFrontEnd(this IQueryable<SiteBlock> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<SiteBlockBanner> Published(this IQueryable<SiteBlockBanner> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<SiteBlockBanner> ForFrontEnd(this IQueryable<SiteBlockBanner> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<SiteBlockPage> Published(this IQueryable<SiteBlockPage> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<SiteBlockPage> ForFrontEnd(this IQueryable<SiteBlockPage> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<OfficeService> Published(this IQueryable<OfficeService> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<OfficeService> ForFrontEnd(this IQueryable<OfficeService> e)
    {
        // OfficeService is filtered on visibility, archive and status, while Office above passes
        // through. Offices and their service rows therefore follow different front-end rules.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<ViewCount> Published(this IQueryable<ViewCount> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ViewCount> ForFrontEnd(this IQueryable<ViewCount> e)
    {
        // A caller counting ViewCount rows through ForFrontEnd sees only rows that are visible,
        // not archived and published. Other rows are excluded from the count.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddQuestion> Published(this IQueryable<PddQuestion> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddQuestion> ForFrontEnd(this IQueryable<PddQuestion> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddAnswer> Published(this IQueryable<PddAnswer> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddAnswer> ForFrontEnd(this IQueryable<PddAnswer> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PDDNewsArticle> Published(this IQueryable<PDDNewsArticle> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PDDNewsArticle> ForFrontEnd(this IQueryable<PDDNewsArticle> e)
    {
        // Like NewsArticle, PDDNewsArticle passes through with no visibility, archive or status
        // rule, unlike the other Pdd types around it.
        return e;
    }
    
    public static IQueryable<PDDOpinion> Published(this IQueryable<PDDOpinion> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PDDOpinion> ForFrontEnd(this IQueryable<PDDOpinion> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddGame> Published(this IQueryable<PddGame> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddGame> ForFrontEnd(this IQueryable<PddGame> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddLog> Published(this IQueryable<PddLog> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddLog> ForFrontEnd(this IQueryable<PddLog> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddLevel> Published(this IQueryable<PddLevel> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddLevel> ForFrontEnd(this IQueryable<PddLevel> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddConfig> Published(this IQueryable<PddConfig> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddConfig> ForFrontEnd(this IQueryable<PddConfig> e)
    {
        // Because !(n.Archive) is tested, a PddConfig row with Archive true is excluded even when
        // Visible is true and the status is Published.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<PddStatistic> Published(this IQueryable<PddStatistic> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<PddStatistic> ForFrontEnd(this IQueryable<PddStatistic> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<ShopCar> Published(this IQueryable<ShopCar> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<ShopCar> ForFrontEnd(this IQueryable<ShopCar> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<GarageCar> Published(this IQueryable<GarageCar> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<GarageCar> ForFrontEnd(this IQueryable<GarageCar> e)
    {
        // GarageCar requires all three conditions, so a garage car with Visible false never
        // reaches front-end results through this helper, whatever its status.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<SiteResource> Published(this IQueryable<SiteResource> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<SiteResource> ForFrontEnd(this IQueryable<SiteResource> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<SiteConfiguration> Published(this IQueryable<SiteConfiguration> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<SiteConfiguration> ForFrontEnd(this IQueryable<SiteConfiguration> e)
    {
        // If no SiteConfiguration row passes all three checks, the query is empty. A caller then
        // taking a single item with First would throw, and FirstOrDefault would give null.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<StaticPage> Published(this IQueryable<StaticPage> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<StaticPage> ForFrontEnd(this IQueryable<StaticPage> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<MessageBoard> Published(this IQueryable<MessageBoard> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<MessageBoard> ForFrontEnd(this IQueryable<MessageBoard> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<MessageBoardCategory> Published(this IQueryable<MessageBoardCategory> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<MessageBoardCategory> ForFrontEnd(this IQueryable<MessageBoardCategory> e)
    {
        // MessageBoardCategory is filtered independently of MessageBoard, so a visible, published
        // category can still be returned when the boards under it are hidden.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<FeedbackTheme> Published(this IQueryable<FeedbackTheme> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<FeedbackTheme> ForFrontEnd(this IQueryable<FeedbackTheme> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<AerographyCar> Published(this IQueryable<AerographyCar> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<AerographyCar> ForFrontEnd(this IQueryable<AerographyCar> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<Subscription> Published(this IQueryable<Subscription> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<Subscription> ForFrontEnd(this IQueryable<Subscription> e)
    {
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
    
    public static IQueryable<MessageBoardPhoto> Published(this IQueryable<MessageBoardPhoto> e)
    {
        return e.Where(n => n.StatusType.Name == "Published");    
    }
    
    public static IQueryable<MessageBoardPhoto> ForFrontEnd(this IQueryable<MessageBoardPhoto> e)
    {
        // MessageBoardPhoto is the last filtering overload. A new model type needs both a
        // Published and a ForFrontEnd overload here before calls on a query of that type can bind
        // to these helpers.
        return e.Where(n => n.Visible && !(n.Archive)).Published();
    }
}
