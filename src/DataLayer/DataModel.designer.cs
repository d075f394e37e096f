#pragma warning disable 1591

namespace DataLayer
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_57")]
	public partial class GameToCompany : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ITEM_ID;

		private int _LINKED_ITEM_ID;

		global::System.Data.Linq.EntityRef<PddGame> _PddGame1;

		global::System.Data.Linq.EntityRef<Company> _Company1;

 		
		public GameToCompany()
		{
			this._PddGame1 = default(EntityRef<PddGame>);
			this._Company1 = default(EntityRef<Company>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int PddGame_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				if ((this._ITEM_ID != value))
				{
					this.OnPddGame_IDChanging(value);
					this.SendPropertyChanging();
					this._ITEM_ID = value;
					this.SendPropertyChanged("PddGame_ID");
					this.OnPddGame_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int Company_ID
		{
			get
			{
				return this._LINKED_ITEM_ID;
			}
			set
			{
				if ((this._LINKED_ITEM_ID != value))
				{
					this.OnCompany_IDChanging(value);
					this.SendPropertyChanging();
					this._LINKED_ITEM_ID = value;
					this.SendPropertyChanged("Company_ID");
					this.OnCompany_IDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PddGame_57", Storage="_PddGame1", ThisKey="PddGame_ID", OtherKey="Id", IsForeignKey=true)]
		public PddGame PddGame
		{
			get
			{
				return this._PddGame1.Entity;
			}
			set
			{
				PddGame previousValue = this._PddGame1.Entity;
				if (((previousValue != value) 
							|| (this._PddGame1.HasLoadedOrAssignedValue == false)))
				{
					this.OnPddGameChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PddGame1.Entity = null;
						previousValue.GameToCompanies.Remove(this);
					}
					this._PddGame1.Entity = value;
					if ((value != null))
					{
						value.GameToCompanies.Add(this);
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
					this.SendPropertyChanged("PddGame");
					this.OnPddGameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Company_57", Storage="_Company1", ThisKey="Company_ID", OtherKey="Id", IsForeignKey=true)]
		public Company Company
		{
			get
			{
				return this._Company1.Entity;
			}
			set
			{
				Company previousValue = this._Company1.Entity;
				if ((previousValue != value))
				{
					this.OnCompanyChanging(value);
					this.SendPropertyChanging();
					this._Company1.Entity = value;
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
					this.SendPropertyChanged("Company");
					this.OnCompanyChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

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
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnPddGame_IDChanging(int value);
		partial void OnPddGame_IDChanged();
		partial void OnCompany_IDChanging(int value);
		partial void OnCompany_IDChanged();
		partial void OnPddGameChanging(PddGame value);
		partial void OnPddGameChanged();
		partial void OnCompanyChanging(Company value);
		partial void OnCompanyChanged();
		#endregion
		
		public decimal ITEM_ID
		{
			get { return _ITEM_ID; }
		}
		
		public decimal LINKED_ITEM_ID
		{
			get { return _LINKED_ITEM_ID; }
		}
		
		private string _removingInstruction;
		public string RemovingInstruction
		{
			get
			{
				if (String.IsNullOrEmpty(_removingInstruction))
					SaveRemovingInstruction();
				return _removingInstruction;
			}
		}

		public void SaveRemovingInstruction()
		{
			_removingInstruction = 
				String.Format(@"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " + 
								@"N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', " + 
								@"@linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
								57, ITEM_ID, LINKED_ITEM_ID);
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_58")]
	public partial class SubscriptionToNewsArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ITEM_ID;

		private int _LINKED_ITEM_ID;

		global::System.Data.Linq.EntityRef<Subscription> _Subscription1;

		global::System.Data.Linq.EntityRef<NewsArticle> _NewsArticle1;

 		
		public SubscriptionToNewsArticle()
		{
			this._Subscription1 = default(EntityRef<Subscription>);
			this._NewsArticle1 = default(EntityRef<NewsArticle>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int Subscription_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				if ((this._ITEM_ID != value))
				{
					this.OnSubscription_IDChanging(value);
					this.SendPropertyChanging();
					this._ITEM_ID = value;
					this.SendPropertyChanged("Subscription_ID");
					this.OnSubscription_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int NewsArticle_ID
		{
			get
			{
				return this._LINKED_ITEM_ID;
			}
			set
			{
				if ((this._LINKED_ITEM_ID != value))
				{
					this.OnNewsArticle_IDChanging(value);
					this.SendPropertyChanging();
					this._LINKED_ITEM_ID = value;
					this.SendPropertyChanged("NewsArticle_ID");
					this.OnNewsArticle_IDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Subscription_58", Storage="_Subscription1", ThisKey="Subscription_ID", OtherKey="Id", IsForeignKey=true)]
		public Subscription Subscription
		{
			get
			{
				return this._Subscription1.Entity;
			}
			set
			{
				Subscription previousValue = this._Subscription1.Entity;
				if (((previousValue != value) 
							|| (this._Subscription1.HasLoadedOrAssignedValue == false)))
				{
					this.OnSubscriptionChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Subscription1.Entity = null;
						previousValue.SubscriptionToNewsArticles.Remove(this);
					}
					this._Subscription1.Entity = value;
					if ((value != null))
					{
						value.SubscriptionToNewsArticles.Add(this);
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
					this.SendPropertyChanged("Subscription");
					this.OnSubscriptionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="NewsArticle_58", Storage="_NewsArticle1", ThisKey="NewsArticle_ID", OtherKey="Id", IsForeignKey=true)]
		public NewsArticle NewsArticle
		{
			get
			{
				return this._NewsArticle1.Entity;
			}
			set
			{
				NewsArticle previousValue = this._NewsArticle1.Entity;
				if ((previousValue != value))
				{
					this.OnNewsArticleChanging(value);
					this.SendPropertyChanging();
					this._NewsArticle1.Entity = value;
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
					this.SendPropertyChanged("NewsArticle");
					this.OnNewsArticleChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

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
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnSubscription_IDChanging(int value);
		partial void OnSubscription_IDChanged();
		partial void OnNewsArticle_IDChanging(int value);
		partial void OnNewsArticle_IDChanged();
		partial void OnSubscriptionChanging(Subscription value);
		partial void OnSubscriptionChanged();
		partial void OnNewsArticleChanging(NewsArticle value);
		partial void OnNewsArticleChanged();
		#endregion
		
		public decimal ITEM_ID
		{
			get { return _ITEM_ID; }
		}
		
		public decimal LINKED_ITEM_ID
		{
			get { return _LINKED_ITEM_ID; }
		}
		
		private string _removingInstruction;
		public string RemovingInstruction
		{
			get
			{
				if (String.IsNullOrEmpty(_removingInstruction))
					SaveRemovingInstruction();
				return _removingInstruction;
			}
		}

		public void SaveRemovingInstruction()
		{
			_removingInstruction = 
				String.Format(@"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " + 
								@"N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', " + 
								@"@linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
								58, ITEM_ID, LINKED_ITEM_ID);
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_59")]
	public partial class SubscriptionToArticleAndReviewArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ITEM_ID;

		private int _LINKED_ITEM_ID;

		global::System.Data.Linq.EntityRef<Subscription> _Subscription1;

		global::System.Data.Linq.EntityRef<ArticleAndReview> _ArticleAndReview1;

 		
		public SubscriptionToArticleAndReviewArticle()
		{
			this._Subscription1 = default(EntityRef<Subscription>);
			this._ArticleAndReview1 = default(EntityRef<ArticleAndReview>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int Subscription_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				if ((this._ITEM_ID != value))
				{
					this.OnSubscription_IDChanging(value);
					this.SendPropertyChanging();
					this._ITEM_ID = value;
					this.SendPropertyChanged("Subscription_ID");
					this.OnSubscription_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int ArticleAndReview_ID
		{
			get
			{
				return this._LINKED_ITEM_ID;
			}
			set
			{
				if ((this._LINKED_ITEM_ID != value))
				{
					this.OnArticleAndReview_IDChanging(value);
					this.SendPropertyChanging();
					this._LINKED_ITEM_ID = value;
					this.SendPropertyChanged("ArticleAndReview_ID");
					this.OnArticleAndReview_IDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Subscription_59", Storage="_Subscription1", ThisKey="Subscription_ID", OtherKey="Id", IsForeignKey=true)]
		public Subscription Subscription
		{
			get
			{
				return this._Subscription1.Entity;
			}
			set
			{
				Subscription previousValue = this._Subscription1.Entity;
				if (((previousValue != value) 
							|| (this._Subscription1.HasLoadedOrAssignedValue == false)))
				{
					this.OnSubscriptionChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Subscription1.Entity = null;
						previousValue.SubscriptionToArticleAndReviewArticles.Remove(this);
					}
					this._Subscription1.Entity = value;
					if ((value != null))
					{
						value.SubscriptionToArticleAndReviewArticles.Add(this);
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
					this.SendPropertyChanged("Subscription");
					this.OnSubscriptionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ArticleAndReview_59", Storage="_ArticleAndReview1", ThisKey="ArticleAndReview_ID", OtherKey="Id", IsForeignKey=true)]
		public ArticleAndReview ArticleAndReview
		{
			get
			{
				return this._ArticleAndReview1.Entity;
			}
			set
			{
				ArticleAndReview previousValue = this._ArticleAndReview1.Entity;
				if ((previousValue != value))
				{
					this.OnArticleAndReviewChanging(value);
					this.SendPropertyChanging();
					this._ArticleAndReview1.Entity = value;
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
					this.SendPropertyChanged("ArticleAndReview");
					this.OnArticleAndReviewChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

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
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnSubscription_IDChanging(int value);
		partial void OnSubscription_IDChanged();
		partial void OnArticleAndReview_IDChanging(int value);
		partial void OnArticleAndReview_IDChanged();
		partial void OnSubscriptionChanging(Subscription value);
		partial void OnSubscriptionChanged();
		partial void OnArticleAndReviewChanging(ArticleAndReview value);
		partial void OnArticleAndReviewChanged();
		#endregion
		
		public decimal ITEM_ID
		{
			get { return _ITEM_ID; }
		}
		
		public decimal LINKED_ITEM_ID
		{
			get { return _LINKED_ITEM_ID; }
		}
		
		private string _removingInstruction;
		public string RemovingInstruction
		{
			get
			{
				if (String.IsNullOrEmpty(_removingInstruction))
					SaveRemovingInstruction();
				return _removingInstruction;
			}
		}

		public void SaveRemovingInstruction()
		{
			_removingInstruction = 
				String.Format(@"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " + 
								@"N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', " + 
								@"@linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
								59, ITEM_ID, LINKED_ITEM_ID);
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LINK_60")]
	public partial class SubscriptionToExpertsCouncilArticle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ITEM_ID;

		private int _LINKED_ITEM_ID;

		global::System.Data.Linq.EntityRef<Subscription> _Subscription1;

		global::System.Data.Linq.EntityRef<ExpertsCouncil> _ExpertsCouncil1;

 		
		public SubscriptionToExpertsCouncilArticle()
		{
			this._Subscription1 = default(EntityRef<Subscription>);
			this._ExpertsCouncil1 = default(EntityRef<ExpertsCouncil>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int Subscription_ID
		{
			get
			{
				return this._ITEM_ID;
			}
			set
			{
				if ((this._ITEM_ID != value))
				{
					this.OnSubscription_IDChanging(value);
					this.SendPropertyChanging();
					this._ITEM_ID = value;
					this.SendPropertyChanged("Subscription_ID");
					this.OnSubscription_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public int ExpertsCouncil_ID
		{
			get
			{
				return this._LINKED_ITEM_ID;
			}
			set
			{
				if ((this._LINKED_ITEM_ID != value))
				{
					this.OnExpertsCouncil_IDChanging(value);
					this.SendPropertyChanging();
					this._LINKED_ITEM_ID = value;
					this.SendPropertyChanged("ExpertsCouncil_ID");
					this.OnExpertsCouncil_IDChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Subscription_60", Storage="_Subscription1", ThisKey="Subscription_ID", OtherKey="Id", IsForeignKey=true)]
		public Subscription Subscription
		{
			get
			{
				return this._Subscription1.Entity;
			}
			set
			{
				Subscription previousValue = this._Subscription1.Entity;
				if (((previousValue != value) 
							|| (this._Subscription1.HasLoadedOrAssignedValue == false)))
				{
					this.OnSubscriptionChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Subscription1.Entity = null;
						previousValue.SubscriptionToExpertsCouncilArticles.Remove(this);
					}
					this._Subscription1.Entity = value;
					if ((value != null))
					{
						value.SubscriptionToExpertsCouncilArticles.Add(this);
						this._ITEM_ID = value.Id;
					}
					else
					{
						this._ITEM_ID = default(int);
					}
					this.SendPropertyChanged("Subscription");
					this.OnSubscriptionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ExpertsCouncil_60", Storage="_ExpertsCouncil1", ThisKey="ExpertsCouncil_ID", OtherKey="Id", IsForeignKey=true)]
		public ExpertsCouncil ExpertsCouncil
		{
			get
			{
				return this._ExpertsCouncil1.Entity;
			}
			set
			{
				ExpertsCouncil previousValue = this._ExpertsCouncil1.Entity;
				if ((previousValue != value))
				{
					this.OnExpertsCouncilChanging(value);
					this.SendPropertyChanging();
					this._ExpertsCouncil1.Entity = value;
					this._LINKED_ITEM_ID = value != null ? value.Id : 0;
					this.SendPropertyChanged("ExpertsCouncil");
					this.OnExpertsCouncilChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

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
		#region Extensibility Method Declarations
		partial void OnCreated();
		partial void OnSubscription_IDChanging(int value);
		partial void OnSubscription_IDChanged();
		partial void OnExpertsCouncil_IDChanging(int value);
		partial void OnExpertsCouncil_IDChanged();
		partial void OnSubscriptionChanging(Subscription value);
		partial void OnSubscriptionChanged();
		partial void OnExpertsCouncilChanging(ExpertsCouncil value);
		partial void OnExpertsCouncilChanged();
		#endregion
		
		public decimal ITEM_ID
		{
			get { return _ITEM_ID; }
		}
		
		public decimal LINKED_ITEM_ID
		{
			get { return _LINKED_ITEM_ID; }
		}
		
		private string _removingInstruction;
		public string RemovingInstruction
		{
			get
			{
				if (String.IsNullOrEmpty(_removingInstruction))
					SaveRemovingInstruction();
				return _removingInstruction;
			}
		}

		public void SaveRemovingInstruction()
		{
			_removingInstruction = 
				String.Format(@"EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " + 
								@"N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', " + 
								@"@linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
								60, ITEM_ID, LINKED_ITEM_ID);
		}
	}
}
#pragma warning restore 1591
