/*
 * Gives each new ServiceBookLink its default flags and status, and exposes the entity's values
 * again under upper-case column names as decimals, with the flags stored as 1 or 0.
 */
using System.Linq;
using QPModel.Data;
using System.Data.Linq;

namespace QPModel.Data
{
	partial class ServiceBookLink
	{
		#region Обработчики событий сущности

		/*
		  Для добавления обработчиков событий сущности используйте методы On<Имя свойства>Changing и On<Имя свойства>Changed,
		  где <Имя свойства> — имя свойства, обработчик события для которого необходимо определить.
	    */

		partial void OnLoaded()
		{
			
		}

		partial void OnCreated()
		{
		    _Visible = true;
		    _Archive = false;
		    _StatusTypeId = Common.Consts.WephSiteStatusId;
            // Single throws unless exactly one status type has this id; the field is set directly,
            // so no change events are raised.
            _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
		}

		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
		public decimal CONTENT_ITEM_ID
		{
			get { return Id; }
			// The cast throws OverflowException outside the int range and drops any fraction.
			set { Id = (int)value; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
		public System.DateTime MODIFIED
		{
			get { return Modified; }
			set { Modified = value; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
		public System.DateTime CREATED
		{
			get { return Created; }
			set { Created = value; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
		public decimal ARCHIVE
		{
			get { return Archive ? 1 : 0; }
			// Any value other than 1, such as 2, reads as false.
			set { Archive = value == 1; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
		public decimal VISIBLE
		{
			get { return Visible ? 1 : 0; }
			set { Visible = value == 1; }
		}
	}
}
#pragma warning restore 1591
