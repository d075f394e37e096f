/*
 * Extends the Subscription entity with queries for pending subscriptions and six lazily built
 * selectors, one per kind of linked content: news, articles and reviews, experts councils,
 * actions, members and companies. The static GetSubscriptionQueue overloads read pending rows
 * through the shared LinqHelper.Context. Each selector wraps a new binding list of link rows and
 * shows the linked item of each row. Its add and remove callbacks keep at most one link row per
 * item and set Modified when something actually changes; on removal they also mark the row for
 * deletion in that same context. The IDs and String properties read through these selectors to
 * turn each selection into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;

namespace DataLayer
{
    public partial class Subscription
    {
        /// <summary>
        /// Backing fields for the selector properties below. Each stays null until its property is
        /// first read and is then reused for the life of this object, so changes made through one
        /// read are seen by the next.
        /// </summary>
        private ListSelector<SubscriptionToNewsArticle, NewsArticle> _News = null;
        private ListSelector<SubscriptionToArticleAndReviewArticle, ArticleAndReview> _ArticlesAndReviews = null;
        private ListSelector<SubscriptionToExpertsCouncilArticle, ExpertsCouncil> _ExpertsCouncils = null;
        private ListSelector<SubscriptionToActionArticle, Action> _Actions = null;
        private ListSelector<SubscribeToMemberArticle, Member> _Members = null;
        private ListSelector<SubscribeToCompanyArticle, Company> _Companies = null;

        /// <summary>
        /// Counts every pending subscription into totalCount, then returns at most count of them.
        /// Pending means SubscriptionSended is null or false and SubscribeDate is not later than
        /// the current local time, so a subscription dated in the future waits. For example, with
        /// 120 pending rows and count 50, totalCount is 120 and the list holds up to 50 rows.
        /// </summary>
        public static List<Subscription> GetSubscriptionQueue(Int32 count, out Int32 totalCount)
        {
            // The count runs as its own query, so totalCount covers all pending rows, not only
            // those taken below.
            totalCount = LinqHelper.Context.Subscriptions.Where(t => (t.SubscriptionSended == null || t.SubscriptionSended == false) && t.SubscribeDate <= DateTime.Now).Count();
            return LinqHelper.Context.Subscriptions.Where(t => (t.SubscriptionSended == null || t.SubscriptionSended == false) && t.SubscribeDate <= DateTime.Now).Take(count).ToList();
        }
        /// <summary>
        /// Uses the same pending filter as the paged overload but has no limit, so every matching
        /// subscription is loaded into memory at once.
        /// </summary>
        public static List<Subscription> GetSubscriptionQueue()
        {
            return LinqHelper.Context.Subscriptions.Where(t => (t.SubscriptionSended == null || t.SubscriptionSended == false) && t.SubscribeDate <= DateTime.Now).ToList();
        }
        /// <summary>
        /// The selector is given four things: the binding list from SubscriptionToNewsArticles, a
        /// lambda mapping each link row to its NewsArticle, and two lambdas that link and unlink an
        /// article.
        /// </summary>
        public ListSelector<SubscriptionToNewsArticle, NewsArticle> News
        {
            get
            {
                // Built only once, so later reads return the same selector and the same underlying
                // list.
                if (_News == null)
                    _News = ListSelectorExtensions.AsListSelector<SubscriptionToNewsArticle, NewsArticle>
                    (
                        SubscriptionToNewsArticles.GetNewBindingList(),
                        od => od.NewsArticle,
                        (ods, p) =>
                        {
                            // Matching is on NewsArticle_ID. An article that is already linked is
                            // ignored and Modified is left unchanged. This keeps one link row per
                            // article, which the removal lambda depends on.
                            var od = ods.Where(t => t.NewsArticle_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                // Modified is set to local time only when a row is really added.
                                Modified = DateTime.Now;
                                ods.Add(new SubscriptionToNewsArticle
                                {
                                    Subscription_ID = Id,
                                    NewsArticle = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            // Removing an article that is not linked does nothing, and Modified is
                            // left unchanged.
                            var od = ods.Where(t => t.NewsArticle_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                // Single throws if more than one row matches. The add guard
                                // prevents this for rows added through this selector.
                                var o = od.Single();
                                // DeleteOnSubmit only marks the row; the delete reaches the
                                // database when the shared context next submits its changes. The
                                // row is also taken out of the local list, so the selector stops
                                // showing it straight away.
                                LinqHelper.Context.SubscriptionToNewsArticles.DeleteOnSubmit(o);
                                o.SaveRemovingInstruction();
                                ods.Remove(o);
                            }
                        }
                    );
                return _News;
            }
        }
        /// <summary>
        /// Gives one string per element of News, taken from its Id, in the selector's order.
        /// </summary>
        public string[] NewsIDs
        {
            get
            {
                return News.Select(n => n.Id.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Joins the News ids with commas and no spaces: for example, 3, 7 and 12 give "3,7,12". An
        /// empty selection gives an empty string.
        /// </summary>
        public string NewsString
        {
            get
            {
                return String.Join(",", NewsIDs.ToArray());
            }
        }
        /// <summary>
        /// Follows the same pattern as News over the article-and-review link rows, matched on
        /// ArticleAndReview_ID.
        /// </summary>
        public ListSelector<SubscriptionToArticleAndReviewArticle, ArticleAndReview> ArticlesAndReviews
        {
            get
            {
                if (_ArticlesAndReviews == null)
                    _ArticlesAndReviews = ListSelectorExtensions.AsListSelector<SubscriptionToArticleAndReviewArticle, ArticleAndReview>
                    (
                        SubscriptionToArticleAndReviewArticles.GetNewBindingList(),
                        od => od.ArticleAndReview,
                        (ods, p) =>
                        {
                            // A duplicate add is a no-op, so each ArticleAndReview has at most one
                            // link row.
                            var od = ods.Where(t => t.ArticleAndReview_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                ods.Add(new SubscriptionToArticleAndReviewArticle
                                {
                                    Subscription_ID = Id,
                                    ArticleAndReview = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            var od = ods.Where(t => t.ArticleAndReview_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                var o = od.Single();
                                // The row is marked for deletion in the shared context and dropped
                                // from the local list, in the same order as for News.
                                LinqHelper.Context.SubscriptionToArticleAndReviewArticles.DeleteOnSubmit(o);
                                o.SaveRemovingInstruction();
                                ods.Remove(o);
                            }
                        }
                    );
                return _ArticlesAndReviews;
            }
        }
        /// <summary>
        /// Id strings for ArticlesAndReviews, which feed ArticlesAndReviewsString.
        /// </summary>
        public string[] ArticlesAndReviewsIDs
        {
            get
            {
                return ArticlesAndReviews.Select(n => n.Id.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Comma-joined ids, or an empty string when nothing is selected.
        /// </summary>
        public string ArticlesAndReviewsString
        {
            get
            {
                return String.Join(",", ArticlesAndReviewsIDs.ToArray());
            }
        }
        /// <summary>
        /// Follows the same pattern over the experts council link rows, matched on
        /// ExpertsCouncil_ID.
        /// </summary>
        public ListSelector<SubscriptionToExpertsCouncilArticle, ExpertsCouncil> ExpertsCouncils
        {
            get
            {
                if (_ExpertsCouncils == null)
                    _ExpertsCouncils = ListSelectorExtensions.AsListSelector<SubscriptionToExpertsCouncilArticle, ExpertsCouncil>
                    (
                        SubscriptionToExpertsCouncilArticles.GetNewBindingList(),
                        od => od.ExpertsCouncil,
                        (ods, p) =>
                        {
                            // Linking an already linked council is ignored, so Modified changes
                            // only when a council is actually added.
                            var od = ods.Where(t => t.ExpertsCouncil_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                ods.Add(new SubscriptionToExpertsCouncilArticle
                                {
                                    Subscription_ID = Id,
                                    ExpertsCouncil = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            var od = ods.Where(t => t.ExpertsCouncil_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                // Single relies on the add guard above, which allows at most one
                                // matching row.
                                var o = od.Single();
                                LinqHelper.Context.SubscriptionToExpertsCouncilArticles.DeleteOnSubmit(o);
                                o.SaveRemovingInstruction();
                                ods.Remove(o);
                            }
                        }
                    );
                return _ExpertsCouncils;
            }
        }
        /// <summary>
        /// Id strings for ExpertsCouncils, which feed ExpertsCouncilsString.
        /// </summary>
        public string[] ExpertsCouncilsIDs
        {
            get
            {
                return ExpertsCouncils.Select(n => n.Id.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Comma-joined ids, for example "4,9".
        /// </summary>
        public string ExpertsCouncilsString
        {
            get
            {
                return String.Join(",", ExpertsCouncilsIDs.ToArray());
            }
        }
        /// <summary>
        /// Follows the same pattern, matched on Action_ID. Because a type declared in this
        /// namespace takes precedence over one brought in by using System, Action here resolves to
        /// a DataLayer type, which the lambdas treat as an entity with an Id.
        /// </summary>
        public ListSelector<SubscriptionToActionArticle, Action> Actions
        {
            get
            {
                if (_Actions == null)
                    _Actions = ListSelectorExtensions.AsListSelector<SubscriptionToActionArticle, Action>
                    (
                        SubscriptionToActionArticles.GetNewBindingList(),
                        od => od.Action,
                        (ods, p) =>
                        {
                            // A duplicate add leaves the list and Modified unchanged.
                            var od = ods.Where(t => t.Action_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                ods.Add(new SubscriptionToActionArticle
                                {
                                    Subscription_ID = Id,
                                    Action = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            var od = ods.Where(t => t.Action_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                var o = od.Single();
                                // The row is marked for deletion, then taken out of the local
                                // list.
                                LinqHelper.Context.SubscriptionToActionArticles.DeleteOnSubmit(o);
                                o.SaveRemovingInstruction();
                                ods.Remove(o);
                            }
                        }
                    );
                return _Actions;
            }
        }
        /// <summary>
        /// Id strings for Actions, which feed ActionsString.
        /// </summary>
        public string[] ActionsIDs
        {
            get
            {
                return Actions.Select(n => n.Id.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Comma-joined ids, or an empty string when there are no actions.
        /// </summary>
        public string ActionsString
        {
            get
            {
                return String.Join(",", ActionsIDs.ToArray());
            }
        }
        /// <summary>
        /// Follows the same pattern over SubscribeToMemberArticles, matched on Member_ID.
        /// </summary>
        public ListSelector<SubscribeToMemberArticle, Member> Members
        {
            get
            {
                if (_Members == null)
                    _Members = ListSelectorExtensions.AsListSelector<SubscribeToMemberArticle, Member>
                    (
                        SubscribeToMemberArticles.GetNewBindingList(),
                        od => od.Member,
                        (ods, p) =>
                        {
                            // Linking an already linked member is ignored, so there is at most one
                            // row per member.
                            var od = ods.Where(t => t.Member_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                ods.Add(new SubscribeToMemberArticle
                                {
                                    Subscription_ID = Id,
                                    Member = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            var od = ods.Where(t => t.Member_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                var o = od.Single();
                                // Deletion is marked in the shared context and only takes effect
                                // on its next submit.
                                LinqHelper.Context.SubscribeToMemberArticles.DeleteOnSubmit(o);
                                o.SaveRemovingInstruction();
                                ods.Remove(o);
                            }
                        }
                    );
                return _Members;
            }
        }
        /// <summary>
        /// Id strings for Members, which feed MembersString.
        /// </summary>
        public string[] MembersIDs
        {
            get
            {
                return Members.Select(n => n.Id.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Comma-joined member ids.
        /// </summary>
        public string MembersString
        {
            get
            {
                return String.Join(",", MembersIDs.ToArray());
            }
        }
        /// <summary>
        /// Follows the same pattern over SubscribeToCompanyArticles, matched on Company_ID.
        /// </summary>
        public ListSelector<SubscribeToCompanyArticle, Company> Companies
        {
            get
            {
                if (_Companies == null)
                    _Companies = ListSelectorExtensions.AsListSelector<SubscribeToCompanyArticle, Company>
                    (
                        SubscribeToCompanyArticles.GetNewBindingList(),
                        od => od.Company,
                        (ods, p) =>
                        {
                            // Linking an already linked company is ignored and Modified is left
                            // unchanged.
                            var od = ods.Where(t => t.Company_ID == p.Id);
                            if (od.Count() == 0)
                            {
                                Modified = DateTime.Now;
                                ods.Add(new SubscribeToCompanyArticle
                                {
                                    Subscription_ID = Id,
                                    Company = p
                                });
                            }
                        },
                        (ods, p) =>
                        {
                            var od = ods.Where(t => t.Company_ID == p.Id);
                            if (od.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                // Single depends on the add guard above, which allows one row per
                                // company.
                                var o = od.Single();
                                LinqHelper.Context.SubscribeToCompanyArticles.DeleteOnSubmit(o);
                                o.SaveRemovingInstruction();
                                ods.Remove(o);
                            }
                        }
                    );
                return _Companies;
            }
        }
        /// <summary>
        /// Id strings for Companies, which feed CompaniesString.
        /// </summary>
        public string[] CompaniesIDs
        {
            get
            {
                return Companies.Select(n => n.Id.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Comma-joined company ids: for example, ids 2 and 5 give "2,5".
        /// </summary>
        public string CompaniesString
        {
            get
            {
                return String.Join(",", CompaniesIDs.ToArray());
            }
        }
    }
}
