#pragma warning disable 1591

using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System;
using DataLayer;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CONTENT_307_LIVE")]
	public class Action : INotifyPropertyChanging, INotifyPropertyChanged, IRssArticle
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _StatusTypeId;

		private bool _Visible;

		private bool _Archive;

        private System.DateTime _Created;

        private System.DateTime _Modified;

		private int _LastModifiedBy;
		
		private string _Title;
		
		private System.Nullable<System.DateTime> _DateEnds;
		
		private string _ShortText;
		
		private string _Text;
		
		private string _PicturePreview;
		
		private string _Picture;
		
		private System.Nullable<int> _Discount;
		
		private EntitySet<ActionToCity> _ActionsToCities;
		
		private EntitySet<ActionToBrand> _ActionsToBrands;
		
		private EntitySet<ActionToCategory> _ActionToCategories;
		
		private EntityRef<StatusType> _StatusType;

		public Action()
        {
			this._ActionsToCities = new EntitySet<ActionToCity>(new Action<ActionToCity>(this.attach_ActionsToCities), new Action<ActionToCity>(this.detach_ActionsToCities));
			this._ActionsToBrands = new EntitySet<ActionToBrand>(new Action<ActionToBrand>(this.attach_ActionsToBrands), new Action<ActionToBrand>(this.detach_ActionsToBrands));
			this._ActionToCategories = new EntitySet<ActionToCategory>(new Action<ActionToCategory>(this.attach_ActionToCategories), new Action<ActionToCategory>(this.detach_ActionToCategories));
			this._StatusType = default(EntityRef<StatusType>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CONTENT_ITEM_ID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) IDENTITY NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
                    this.SendPropertyChanging();
					this._Id = value;
                    this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="STATUS_TYPE_ID", Storage="_StatusTypeId", DbType="Decimal(18,0) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="VISIBLE", Storage="_Visible", DbType="Decimal(18,0) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ARCHIVE", Storage="_Archive", DbType="Decimal(18,0) NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="CREATED", Storage="_Created", DbType="DateTime NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="MODIFIED", Storage="_Modified", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LAST_MODIFIED_BY", Storage="_LastModifiedBy", DbType="Decimal(18,0) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Заголовок]", Storage="_Title", DbType="NVarChar(255)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
                    this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Срок действия]", Storage="_DateEnds", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateEnds
		{
			get
			{
				return this._DateEnds;
			}
			set
			{
				if ((this._DateEnds != value))
				{
                    this.SendPropertyChanging();
					this._DateEnds = value;
                    this.SendPropertyChanged("DateEnds");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Краткое описание]", Storage="_ShortText", DbType="NVarChar(255)")]
		public string ShortText
		{
			get
			{
				return this._ShortText;
			}
			set
			{
				if ((this._ShortText != value))
				{
                    this.SendPropertyChanging();
					this._ShortText = value;
					this.SendPropertyChanged("ShortText");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Текст]", Storage="_Text", DbType="NText", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Изображение превью]", Storage="_PicturePreview", DbType="NVarChar(255)")]
		public string PicturePreview
		{
			get
			{
				return this._PicturePreview;
			}
			set
			{
				if ((this._PicturePreview != value))
				{
                    this.SendPropertyChanging();
					this._PicturePreview = value;
					this.SendPropertyChanged("PicturePreview");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Изображение]", Storage="_Picture", DbType="NVarChar(255)")]
		public string Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				if ((this._Picture != value))
				{
                    this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Скидка]", Storage="_Discount", DbType="Decimal(38,0)")]
		public System.Nullable<int> Discount
		{
			get
			{
				return this._Discount;
			}
			set
			{
				if ((this._Discount != value))
				{
                    this.SendPropertyChanging();
					this._Discount = value;
					this.SendPropertyChanged("Discount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Action_17", Storage="_ActionsToCities", ThisKey="Id", OtherKey="Action_ID")]
		public EntitySet<ActionToCity> ActionsToCities
		{
			get
			{
				return this._ActionsToCities;
			}
			set
			{
				this._ActionsToCities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Action_18", Storage="_ActionsToBrands", ThisKey="Id", OtherKey="Action_ID")]
		public EntitySet<ActionToBrand> ActionsToBrands
		{
			get
			{
				return this._ActionsToBrands;
			}
			set
			{
				this._ActionsToBrands.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Action_19", Storage="_ActionToCategories", ThisKey="Id", OtherKey="Action_ID")]
		public EntitySet<ActionToCategory> ActionToCategories
		{
			get
			{
				return this._ActionToCategories;
			}
			set
			{
				this._ActionToCategories.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StatusType_ContentItem", Storage="_StatusType", ThisKey="StatusTypeId", OtherKey="Id", IsForeignKey=true)]
		public StatusType StatusType
		{
			get
			{
				return this._StatusType.Entity;
			}
			set
			{
				if (((object)this._StatusType.Entity != (object)value))
				{
					this.SendPropertyChanging();
					this._StatusType.Entity = value;
					this.SendPropertyChanged("StatusType");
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
		
		private void attach_ActionsToCities(ActionToCity entity)
		{
			this.SendPropertyChanging();
			entity.Action = this;
		}
		
		private void detach_ActionsToCities(ActionToCity entity)
		{
			this.SendPropertyChanging();
			entity.Action = null;
		}
		
		private void attach_ActionsToBrands(ActionToBrand entity)
		{
			this.SendPropertyChanging();
			entity.Action = this;
		}
		
		private void detach_ActionsToBrands(ActionToBrand entity)
		{
			this.SendPropertyChanging();
			entity.Action = null;
		}
		
		private void attach_ActionToCategories(ActionToCategory entity)
		{
			this.SendPropertyChanging();
			entity.Action = this;
		}
		
		private void detach_ActionToCategories(ActionToCategory entity)
		{
			this.SendPropertyChanging();
			entity.Action = null;
		}

        private ListSelector<ActionToCity, City> _Cities = null;

        public ListSelector<ActionToCity, City> Cities
        {
            get
            {
                if (_Cities == null)
                    _Cities = ActionsToCities.GetNewBindingList().AsListSelector<ActionToCity, City>(od => od.City, (ods, p) =>
                    {
                        if (ods.Where(od => od.City_ID == p.Id).Count() == 0)
                        {
                            Modified = DateTime.Now;

                            ods.Add(new ActionToCity {
                                Action_ID = Id,
                                City = p
                            });
                        }
                    }, (ods, p) =>
                        {
                            var s = ods.Where(od => od.City_ID == p.Id);
                            if (s.Count() > 0)
                            {
                                Modified = DateTime.Now;
                                var od = s.Single();
                                LinqHelper.Context.ActionsToCities.DeleteOnSubmit(od);

                                od.SaveRemovingInstruction();
                                ods.Remove(od);
                            }
                        });
                return _Cities;
            }
        }

        public string[] CitiesIDs
        {
            get
            {
                return Cities.Select(n => n.Id.ToString()).ToArray();
            }
        }

        public string CitiesString
        {
            get
            {
                return string.Join(",", CitiesIDs.ToArray());
            }
        }


        private ListSelector<ActionToBrand, CarBrand> _Brands = null;

        public ListSelector<ActionToBrand, CarBrand> Brands
        {
            get
            {
                if (_Brands == null)
                    _Brands = ActionsToBrands.GetNewBindingList().AsListSelector<ActionToBrand, CarBrand>(od => od.CarBrand, (ods, p) =>
                    {
                        if (ods.Where(od => od.CarBrand_ID == p.Id).Count() == 0)
                        {
                            Modified = DateTime.Now;

                            ods.Add(new ActionToBrand
                            {
                                Action_ID = Id,
                                CarBrand = p
                            });
                        }
                    }, (ods, p) =>
                    {
                        var s = ods.Where(od => od.CarBrand_ID == p.Id);
                        if (s.Count() > 0)
                        {
                            Modified = DateTime.Now;
                            var od = s.Single();
                            LinqHelper.Context.ActionsToBrands.DeleteOnSubmit(od);

                            od.SaveRemovingInstruction();
                            ods.Remove(od);
                        }
                    });
                return _Brands;
            }
        }

        public string[] BrandsIDs
        {
            get
            {
                return Brands.Select(n => n.Id.ToString()).ToArray();
            }
        }

        public string BrandsString
        {
            get
            {
                return string.Join(",", BrandsIDs.ToArray());
            }
        }


        private ListSelector<ActionToCategory, ActionsCategory> _Categories = null;

        public ListSelector<ActionToCategory, ActionsCategory> Categories
        {
            get
            {
                if (_Categories == null)
                    _Categories = ActionToCategories.GetNewBindingList().AsListSelector<ActionToCategory, ActionsCategory>(od => od.ActionsCategory, (ods, p) =>
                    {
                        if (ods.Where(od => od.ActionsCategory_ID == p.Id).Count() == 0)
                        {
                            Modified = DateTime.Now;

                            ods.Add(new ActionToCategory
                            {
                                Action_ID = Id,
                                ActionsCategory = p
                            });
                        }
                    }, (ods, p) =>
                    {
                        var s = ods.Where(od => od.ActionsCategory_ID == p.Id);
                        if (s.Count() > 0)
                        {
                            Modified = DateTime.Now;
                            var od = s.Single();
                            LinqHelper.Context.ActionToCategories.DeleteOnSubmit(od);

                            od.SaveRemovingInstruction();
                            ods.Remove(od);
                        }
                    });
                return _Categories;
            }
        }

        public string[] CategoriesIDs
        {
            get
            {
                return Categories.Select(n => n.Id.ToString()).ToArray();
            }
        }

        public string CategoriesString
        {
            get
            {
                return string.Join(",", CategoriesIDs.ToArray());
            }
        }
                       
        private void OnLoaded()
        {
        }

        private void OnCreated()
        {
            Visible = true;
            Archive = false;
            StatusTypeId = Common.Consts.WephSiteStatusId;
            StatusType = LinqHelper.Context.StatusTypes.Single(n => n.Id == StatusTypeId);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
        public  decimal CONTENT_ITEM_ID
        {
            get { return (decimal)Id; }
            set { Id = (int)value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
        public  System.DateTime MODIFIED
        {
            get { return Modified; }
            set { Modified = value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
        public  System.DateTime CREATED
        {
            get { return Created; }
            set { Created = value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
        public  decimal ARCHIVE
        {
            get { return Archive ? (decimal)1 : (decimal)0; }
            set { Archive = value == 1 ? true : false; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
        public  decimal VISIBLE
        {
            get { return Visible ? (decimal)1 : (decimal)0; }
            set { Visible = value == 1 ? true : false; }
        }


        private string _PicturePreviewUrl;
        public string PicturePreviewUrl
        {
            get { return string.IsNullOrEmpty(PicturePreview) ? string.Empty : _PicturePreviewUrl == null ? _PicturePreviewUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1233), PicturePreview) : _PicturePreviewUrl; }
        }

        private string _PicturePreviewUploadPath;
        public string PicturePreviewUploadPath
        {
            get { return _PicturePreviewUploadPath == null ? _PicturePreviewUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1233) : _PicturePreviewUploadPath ; }
        }


        private string _PictureUrl;
        public string PictureUrl
        {
            get { return string.IsNullOrEmpty(Picture) ? string.Empty : _PictureUrl == null ? _PictureUrl = string.Format("{0}/{1}", LinqHelper.Context.Cnn.GetUrlForFileAttribute(1298), Picture) : _PictureUrl; }
        }

        private string _PictureUploadPath;
        public string PictureUploadPath
        {
            get { return _PictureUploadPath == null ? _PictureUploadPath = LinqHelper.Context.Cnn.GetDirectoryForFileAttribute(1298) : _PictureUploadPath; }
        }

        #region IRssArticle Members

        public string Category
        {
            get { return "Акции"; }
        }

        public string PDALinkTemplate
        {
            get { return "/pda/discounts/{0}/"; }
        }

        public string LinkTemplate
        {
            get { return "/actionsdiscount/item/{0}/"; }
        }

        public string CategoryLink
        {
            get { return "/actionsdiscount/"; }
        }

        public string PreviewImage
        {
            get { return !string.IsNullOrEmpty(PicturePreviewUrl) ? PicturePreviewUrl : string.Empty; }
        }

        public string Description
        {
            get { return ShortText; }
        }

        public global::ArticleType ArticleType
        {
            get { return global::ArticleType.Action; }
        }

        public System.DateTime PubDate
        {
            get { return Modified; }
        }
        #endregion
    }
#pragma warning restore 1591
