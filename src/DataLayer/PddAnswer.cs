using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using QA.Core.DataLayer;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace DataLayer
{
    public partial class PddAnswer
    {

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
            LinqHelper.Context.PddAnswers.InsertOnSubmit(answer);
            LinqHelper.Context.SubmitChanges();
        }

        partial void OnLoaded()
        {

        }

        partial void OnCreated()
        {

        }

        #region DBML compatibility

        [Column(Name = "CONTENT_ITEM_ID")]
        public decimal CONTENT_ITEM_ID { get { return Id; } set { Id = Convert.ToInt32(value); } }
        [Column(Name = "MODIFIED")]
        public DateTime MODIFIED { get { return Modified; } set { Modified = value; } }
        [Column(Name = "CREATED")]
        public DateTime CREATED { get { return Created; } set { Created = value; } }
        [Column(Name = "ARCHIVE")]
        public decimal ARCHIVE { get { return Archive ? (decimal)1 : (decimal)0; } set { Archive = value == 1 ? true : false; } }
        [Column(Name = "VISIBLE")]
        public decimal VISIBLE { get { return Visible ? (decimal)1 : (decimal)0; } set { Visible = value == 1 ? true : false; } }

        #endregion
    }

}
