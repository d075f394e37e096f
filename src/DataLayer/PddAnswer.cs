/*
 * Static helpers that read and insert answer rows through the shared LinqHelper.Context.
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
    public partial class PddAnswer
    {

        /// <summary>
        /// Returns null when no answer has this Id; SingleOrDefault throws if more than one does.
        /// </summary>
        public static PddAnswer GetById(int id)
        {
            return LinqHelper.Context.PddAnswers.SingleOrDefault(item => item.Id == id);
        }
        /// <summary>
        /// Выборка всех ответов вопроса
        /// </summary>
        public static List<PddAnswer> GetAll()
        {
            return LinqHelper.Context.PddAnswers.ToList();
        }

        public static void Save(PddAnswer answer)
        {
            // SubmitChanges sends every pending change of the shared context, not only this
            // insert.
            LinqHelper.Context.PddAnswers.InsertOnSubmit(answer);
            LinqHelper.Context.SubmitChanges();
        }

        partial void OnLoaded()
        {

        }
    }

}
