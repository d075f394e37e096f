/*
 * Adds queries and computed properties to the mapped question entity. Static methods fetch
 * questions through the shared LinqHelper.Context by Id, by ticket and question number, or at
 * random, and the random pick caches all question Ids in the ASP.NET cache. The Answers property
 * wraps the question's link rows in a ListSelector, so callers add and remove answers directly
 * while the wrapper creates or deletes the matching PDDVoprosyPDDOtvetyArticle rows. OnCreated
 * supplies defaults for new objects. The remaining properties forward to mapped columns or build
 * image locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DataLayer
{
    public partial class PddQuestion
    {
        /// <summary>
        /// Not mapped to any column; it holds whatever callers assign and is never loaded from the
        /// database.
        /// </summary>
        public int CurrentNumber { get; set; }
        /// <summary>
        /// Выборка одиночного вопроса
        /// </summary>
        public static PddQuestion GetByNumber(int ticketNumber, int number)
        {
            // Returns null if no question matches both numbers; throws if more than one does.
            return LinqHelper.Context.PddQuestions.Where(item => item.TicketNumber == ticketNumber && item.Number == number).SingleOrDefault();
        }
        /// <summary>
        /// Выборка одиночного вопроса
        /// </summary>
        public static PddQuestion GetById(int id)
        {
            return LinqHelper.Context.PddQuestions.Where(item => item.Id == id).SingleOrDefault();
        }

        /// <summary>
        /// Получение текущего ответа по его номеру
        /// </summary>
        /// <param name="number">Номер ответа</param>
        public PddAnswer GetAnswer(int number)
        {
            // Null when no linked answer has this number; more than one match throws.
            return Answers.Where(item => item.Number == number).SingleOrDefault();

        }

        /// <summary>
        /// Получить случайные вопросы для формирования случайного билета
        /// </summary>
        public static List<PddQuestion> GetRandomQuestions(int number)
        {
            //Выбрать все ID вопросов из кэша, если их там нет то из базы данных
            List<int> questionsList = new List<int>();
            // The Id list is cached for 60 minutes with an absolute expiry, so questions added
            // within that window are not picked until the entry expires.
            if (HttpContext.Current.Cache["pdd_questions_id"] != null)
                questionsList = HttpContext.Current.Cache["pdd_questions_id"] as List<int>;
            else
            {
                questionsList = (from x in LinqHelper.Context.PddQuestions select x.Id).ToList();
                HttpContext.Current.Cache.Insert("pdd_questions_id", questionsList, null, DateTime.Now.AddMinutes(60), System.Web.Caching.Cache.NoSlidingExpiration);
            }

            //Сформировать список случайных вопросов из выборки
            Random randomNumberGenerator = new Random();

            List<PddQuestion> result = new List<PddQuestion>(number);

            for (int i = 0; i < number; i++)
            {
                // The upper bound of Next is exclusive, so randID is a valid index from 0 to
                // Count-1.
                int randID = randomNumberGenerator.Next(0, questionsList.Count());
                // Redraws until the Id is not already in result, so each question appears at most
                // once.
                while (result.Select(x => x.Id).Contains(questionsList.ElementAt(randID)))//если вопрос с таким id уже в листе выборки перевыбираем
                {
                    randID = randomNumberGenerator.Next(0, questionsList.Count());
                }
                // One database query per picked question; with number = 20 this issues 20 separate
                // lookups.
                result.Add(LinqHelper.Context.PddQuestions.Single(x => x.Id == questionsList.ElementAt(randID)));
            }

            return result;
        }

        public static List<PddQuestion> GetRandomTicketQuestions(int questionsCount)
        {
            // Counts distinct TicketNumber values. With 40 of them, maxTicketsNumber is 40 and
            // Next(1, 41) below picks a ticket from 1 to 40.
            int maxTicketsNumber = LinqHelper.Context.PddQuestions.GroupBy(x => x.TicketNumber).Count();
            Random randomNumberGenerator = new Random();
            int randTicket = randomNumberGenerator.Next(1, maxTicketsNumber + 1);
            // Returns that ticket's questions in Number order, cut to questionsCount; fewer come
            // back if the ticket has fewer.
            return LinqHelper.Context.PddQuestions.Where(x => x.TicketNumber == randTicket).OrderBy(x => x.Number).Take(questionsCount).ToList();
        }

        /// <summary>
        /// Built on the first read of Answers and reused for the rest of this object's life.
        /// </summary>
        private ListSelector<PDDVoprosyPDDOtvetyArticle, PddAnswer> _Answers = null;

        public ListSelector<PDDVoprosyPDDOtvetyArticle, PddAnswer> Answers
        {
            get
            {
                // Projects each link row to its PddAnswer; the two lambdas run when a caller adds
                // or removes an answer through the selector.
                if (_Answers == null)
                    _Answers = PDDVoprosyPDDOtvetyArticles.GetNewBindingList().AsListSelector<PDDVoprosyPDDOtvetyArticle, PddAnswer>(
                    od => od.PddAnswer,
                    (ods, p) => //добавляем
                        {
                            var od = ods.Where(item => item.PddAnswer_ID == p.Id);
                            // Adding an answer that is already linked does nothing; otherwise a
                            // new link row is created with this question's Id.
                            if (od.Count() == 0)
                            {
                                // Setting Modified through the property raises change events, so
                                // the question row is also updated on submit.
                                this.Modified = DateTime.Now;
                                ods.Add(new PDDVoprosyPDDOtvetyArticle() { PddQuestion_ID = this.Id, PddAnswer = p });
                            }
                        },
                    (ods, p) => //удаляем
                        {
                            var ods2 = ods.Where(item => item.PddAnswer_ID == p.Id);
                            if (ods2.Count() > 0)
                            {
                                this.Modified = DateTime.Now;
                                // Assumes at most one link row per answer; two would make Single
                                // throw.
                                var od = ods2.Single();
                                // DeleteOnSubmit queues the DELETE, and the row is also removed
                                // from the bound list so Answers stops returning it.
                                LinqHelper.Context.PDDVoprosyPDDOtvetyArticles.DeleteOnSubmit(od);
                                od.SaveRemovingInstruction();
                                ods.Remove(od);
                            }
                        });
                return _Answers;
            }
        }

        /// <summary>
        /// ID ответов на вопрос
        /// </summary>
        public string[] AnswersIDs { get { return Answers.Select(n => n.Id.ToString()).ToArray(); } }

        /// <summary>
        /// Строка с id ответов через запятую
        /// </summary>
        public string AnswersString { get { return String.Join(",", AnswersIDs.ToArray()); } }

        private void OnLoaded()
        {

        }

        /// <summary>
        /// Called from the constructor. Fields are written directly, so no change events fire and a
        /// new object is not marked modified by these defaults.
        /// </summary>
        private void OnCreated()
        {
            _Visible = true;
            _Archive = false;
            _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Queries the shared context for the status row on every construction; Single throws
            // if no StatusType has that Id.
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
        }

        #region DBML compatibility

        /// <summary>
        /// These properties expose the same columns under their database names and types and
        /// forward to the typed properties; for example, setting CONTENT_ITEM_ID to 42m sets Id to
        /// 42.
        /// </summary>
        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = (int)value; } }
        [Column(Name = "MODIFIED")]
        public DateTime MODIFIED { get { return Modified; } set { Modified = value; } }
        [Column(Name = "CREATED")]
        public DateTime CREATED { get { return Created; } set { Created = value; } }
        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE { get { return Archive ? 1 : 0; } set { Archive = value == 1 ? true : false; } }
        [Column(Name = "VISIBLE")]
        public decimal VISIBLE { get { return Visible ? 1 : 0; } set { Visible = value == 1 ? true : false; } }

        public string ImageUrl
        {
            get
            {
                // A null or empty Image yields an empty string, and nothing is cached.
                if (String.IsNullOrEmpty(Image))
                    return String.Empty;
                // Built once from GetUrlForFileAttribute(1515) and Image, for example base + "/" +
                // "a.jpg". Later changes to Image do not rebuild it on this object.
                if (_ImageUrl == null)
                    _ImageUrl = String.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1515), Image);
                return _ImageUrl;
            }
        }

        private string _ImageUrl;
        public string ImageUploadPath
        {
            get
            {
                // Fetched on first read and reused on later reads of this object.
                if (_ImageUploadPath == null)
                    _ImageUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1515);
                return _ImageUploadPath;
            }
        }

        private string _ImageUploadPath;
        #endregion
    }
}
