/*
 * Maps rows of dbo.CONTENT_344 to PddQuestion objects for LINQ to SQL, and adds the Text column
 * and link-row set to PddAnswer. Each mapped setter compares the new value with the stored one.
 * Only when they differ does it raise PropertyChanging, write the field and raise PropertyChanged,
 * and a DataContext relies on these events to track edits. Rows of type PDDVoprosyPDDOtvetyArticle
 * connect questions with answers, and the attach and detach callbacks keep each row's
 * back-reference pointing at the owner whose set holds it.
 */
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Web;
using System.Web.UI;

#pragma warning disable 1591

namespace DataLayer
{
	[Table(Name="dbo.CONTENT_344")]
	public partial class PddQuestion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every PropertyChanging raise, so no new event args object is allocated per
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _StatusTypeId;
		
		private bool _Visible;
		
		private bool _Archive;
		
		private System.DateTime _Created;
		
		private System.DateTime _Modified;
		
		private int _LastModifiedBy;
		
		private System.Nullable<int> _Number;
		
		private string _Question;
		
		private string _Image;
		
		private System.Nullable<int> _TicketNumber;
		
		private System.Nullable<int> _CorrectAnswer;
		
		private string _Comment;
		
		/// <summary>
		/// Link rows whose PddQuestion_ID equals this question's Id. The set is created in the
		/// constructor with callbacks that run when rows are added to it or removed from it.
		/// </summary>
		private EntitySet<PDDVoprosyPDDOtvetyArticle> _PDDVoprosyPDDOtvetyArticles;
		
		/// <summary>
		/// Reference to the status row whose Id equals StatusTypeId; the default value holds no
		/// entity until one is loaded or assigned.
		/// </summary>
		private EntityRef<StatusType> _StatusType;
		
		public PddQuestion()
		{
			// The set must exist before OnCreated runs, and the callbacks bound here are what set
			// or clear each link row's PddQuestion.
			this._PDDVoprosyPDDOtvetyArticles = new EntitySet<PDDVoprosyPDDOtvetyArticle>(new Action<PDDVoprosyPDDOtvetyArticle>(this.attach_PDDVoprosyPDDOtvetyArticles), new Action<PDDVoprosyPDDOtvetyArticle>(this.detach_PDDVoprosyPDDOtvetyArticles));
			this._StatusType = default(EntityRef<StatusType>);
			// Partial hook, called last so both relation holders exist when it runs. It runs for
			// every construction, including objects materialized from query results, whose loaded
			// column values then replace its defaults.
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database; AutoSync.OnInsert copies the generated value
		/// back after an insert, so a new object's Id stays 0 until SubmitChanges runs.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, Name="CONTENT_ITEM_ID")]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Equal values are ignored, so reassigning the current value raises no events and
				// does not mark the entity as changed; every mapped setter below follows the same
				// pattern.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL", Name="STATUS_TYPE_ID")]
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
		/// The column is Decimal(18,0) but the property is bool; LINQ to SQL converts between the
		/// two when reading and writing.
		/// </summary>
		[Column(Storage="_Visible", DbType="Decimal(18,0) NOT NULL", Name="VISIBLE")]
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
		
		[Column(Storage="_Archive", DbType="Decimal(18,0) NOT NULL", Name="ARCHIVE")]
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
		
		[Column(Storage="_Created", DbType="DateTime NOT NULL", Name="CREATED")]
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
		
		[Column(Storage="_Modified", DbType="DateTime NOT NULL", Name="MODIFIED")]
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
		
		[Column(Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL", Name="LAST_MODIFIED_BY")]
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
		/// Decimal(38,0) column read into int?; a NULL in the column gives null here, so a filter
		/// such as Number == 3 never matches that row.
		/// </summary>
		[Column(Storage="_Number", DbType="Decimal(38,0)", Name="[Номер вопроса]")]
		public System.Nullable<int> Number
		{
			get
			{
				return this._Number;
			}
			set
			{
				if ((this._Number != value))
				{
					this.SendPropertyChanging();
					this._Number = value;
					this.SendPropertyChanged("Number");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this NText column out of the optimistic concurrency check that
		/// LINQ to SQL adds to UPDATE statements, because NText values cannot be compared there.
		/// </summary>
		[Column(Storage="_Question", DbType="NText", Name="[Вопрос]", UpdateCheck=UpdateCheck.Never)]
		public string Question
		{
			get
			{
				return this._Question;
			}
			set
			{
				if ((this._Question != value))
				{
					this.SendPropertyChanging();
					this._Question = value;
					this.SendPropertyChanged("Question");
				}
			}
		}
		
		[Column(Storage="_Image", DbType="NVarChar(255)", Name="[Изображение]")]
		public string Image
		{
			get
			{
				return this._Image;
			}
			set
			{
				if ((this._Image != value))
				{
					this.SendPropertyChanging();
					this._Image = value;
					this.SendPropertyChanged("Image");
				}
			}
		}
		
		[Column(Storage="_TicketNumber", DbType="Decimal(38,0)", Name="[Номер билета]")]
		public System.Nullable<int> TicketNumber
		{
			get
			{
				return this._TicketNumber;
			}
			set
			{
				if ((this._TicketNumber != value))
				{
					this.SendPropertyChanging();
					this._TicketNumber = value;
					this.SendPropertyChanged("TicketNumber");
				}
			}
		}
		
		[Column(Storage="_CorrectAnswer", DbType="Decimal(38,0)", Name="[Правильный ответ]")]
		public System.Nullable<int> CorrectAnswer
		{
			get
			{
				return this._CorrectAnswer;
			}
			set
			{
				if ((this._CorrectAnswer != value))
				{
					this.SendPropertyChanging();
					this._CorrectAnswer = value;
					this.SendPropertyChanged("CorrectAnswer");
				}
			}
		}
		
		/// <summary>
		/// Excluded from the concurrency check for the same reason as Question.
		/// </summary>
		[Column(Storage="_Comment", DbType="NText", Name="[Комментарий]", UpdateCheck=UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}
		
		/// <summary>
		/// One-to-many relation: the link rows whose PddQuestion_ID matches this question's Id.
		/// </summary>
		[Association(Name="PddQuestion_54", Storage="_PDDVoprosyPDDOtvetyArticles", ThisKey="Id", OtherKey="PddQuestion_ID")]
		public EntitySet<PDDVoprosyPDDOtvetyArticle> PDDVoprosyPDDOtvetyArticles
		{
			get
			{
				return this._PDDVoprosyPDDOtvetyArticles;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// reference, so the attach and detach callbacks run for rows moved in and out.
				this._PDDVoprosyPDDOtvetyArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key side of the relation: StatusTypeId holds the key, and this property exposes
		/// the referenced row.
		/// </summary>
		[Association(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				// Compares references, so assigning the same StatusType object again raises no
				// events.
				if ((this._StatusType.Entity != value))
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
		/// Raised before a field changes; the DataContext listens to it to keep the original values
		/// of the entity.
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
				// Unlike the changing event, this one carries the property name, so listeners know
				// which value to refresh.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a link row is added. It raises changing on this question
		/// first, then points the row's PddQuestion at it so both sides of the relation agree.
		/// </summary>
		private void attach_PDDVoprosyPDDOtvetyArticles(PDDVoprosyPDDOtvetyArticle entity)
		{
			this.SendPropertyChanging();
			entity.PddQuestion = this;
		}
		
		private void detach_PDDVoprosyPDDOtvetyArticles(PDDVoprosyPDDOtvetyArticle entity)
		{
			// Called when a link row leaves the set; clearing PddQuestion detaches the row from
			// this question.
			this.SendPropertyChanging();
			entity.PddQuestion = null;
		}
	}
	
	public partial class PddAnswer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Text is kept out of the concurrency check of UPDATE statements, like the question's
		/// NText columns.
		/// </summary>
		[Column(Storage="_Text", DbType="NText", Name="[Текст]", UpdateCheck=UpdateCheck.Never)]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		/// <summary>
		/// The answer's side of the same link rows, matched by PddAnswer_ID.
		/// </summary>
		[Association(Name="PddAnswer_54", Storage="_PDDVoprosyPDDOtvetyArticles", ThisKey="Id", OtherKey="PddAnswer_ID")]
		public EntitySet<PDDVoprosyPDDOtvetyArticle> PDDVoprosyPDDOtvetyArticles
		{
			get
			{
				return this._PDDVoprosyPDDOtvetyArticles;
			}
			set
			{
				this._PDDVoprosyPDDOtvetyArticles.Assign(value);
			}
		}
		
		/// <summary>
		/// Mirrors the question's callbacks: adding a link row to this set makes this answer its
		/// PddAnswer, and removing it sets PddAnswer to null.
		/// </summary>
		private void attach_PDDVoprosyPDDOtvetyArticles(PDDVoprosyPDDOtvetyArticle entity)
		{
			this.SendPropertyChanging();
			entity.PddAnswer = this;
		}
		
		private void detach_PDDVoprosyPDDOtvetyArticles(PDDVoprosyPDDOtvetyArticle entity)
		{
			this.SendPropertyChanging();
			entity.PddAnswer = null;
		}
	}
}
#pragma warning restore 1591
