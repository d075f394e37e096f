/*
 * Maps four LINQ to SQL link tables to classes that join two entity keys into a composite primary
 * key and keep those keys, the referenced entities and change notifications in step. In each class
 * the two int key fields are the shared state. The ID properties write them directly, the
 * entity-reference setters derive them from the assigned entity's Id, and ITEM_ID and
 * LINKED_ITEM_ID read them back as decimals. Each change raises PropertyChanging before the write
 * and PropertyChanged after it, which is how LINQ to SQL change tracking sees edits.
 * RemovingInstruction builds an sp_executesql delete for the pair against item_to_item on first
 * read, then caches it; each class passes its own fixed link number.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using DataLayer;
using DataLayer.Models;

    #region Engine-Model

    /// <summary>
    /// Both mapped columns are primary-key columns, so a row is identified only by the pair of IDs,
    /// and two instances with the same pair stand for the same link row.
    /// </summary>
    [Table(Name="dbo.LINK_31")]
    public class EngineToModel : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Backing store for the ITEM_ID column; written by Engine_ID and by the Engine setter, and
        /// read by the decimal ITEM_ID property.
        /// </summary>
        private int _ITEM_ID;
        
        /// <summary>
        /// Backing store for the LINKED_ITEM_ID column; written by CarModel_ID and by the CarModel
        /// setter.
        /// </summary>
        private int _LINKED_ITEM_ID;
        
        /// <summary>
        /// Lazy holder for the engine on the ITEM_ID side; its HasLoadedOrAssignedValue flag stays
        /// false until something is loaded or assigned.
        /// </summary>
        private EntityRef<Engine> _Engine1;

        private EntityRef<CarModel> _CarModel1;

        public EngineToModel()
        {
            // A default EntityRef starts with no loaded or assigned value, which lets the first
            // Engine or CarModel assignment pass the setter guard even when the value is null.
            this._Engine1 = default(EntityRef<Engine>);
            this._CarModel1 = default(EntityRef<CarModel>);
        }
        
        /// <summary>
        /// The column is Decimal(18,0) in the database but held as int here, so keys are limited to
        /// the Int32 range.
        /// </summary>
        [Column(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int Engine_ID
        {
            get
            {
                return this._ITEM_ID;
            }
            set
            {
                // Writing the same value again raises no events, so change tracking records no
                // edit.
                if ((this._ITEM_ID != value))
                {
                    // PropertyChanging must fire before the field changes so that a listening
                    // change tracker can capture the old value first.
                    this.SendPropertyChanging();
                    this._ITEM_ID = value;
                    this.SendPropertyChanged("Engine_ID");
                }
            }
        }
        
        /// <summary>
        /// Writing this ID directly does not update or clear the CarModel reference; only the
        /// CarModel setter keeps both in step.
        /// </summary>
        [Column(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int CarModel_ID
        {
            get
            {
                return this._LINKED_ITEM_ID;
            }
            set
            {
                if ((this._LINKED_ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._LINKED_ITEM_ID = value;
                    this.SendPropertyChanged("CarModel_ID");
                }
            }
        }
        
        /// <summary>
        /// ThisKey ties this reference to Engine_ID, so the setter below must copy the engine's Id
        /// into _ITEM_ID to keep key and reference in agreement.
        /// </summary>
        [Association(Name="Engine_31", Storage="_Engine1", ThisKey="Engine_ID", OtherKey="Id", IsForeignKey=true)]
        public Engine Engine
        {
            get
            {
                return this._Engine1.Entity;
            }
            set
            {
                // The old engine is captured first so that it can be detached from its
                // EngineToModels collection after the reference changes.
                Engine previousValue = this._Engine1.Entity;
                // The second test lets a first assignment through even when it equals the current
                // Entity, for example setting null on a fresh instance whose reference has never
                // been assigned.
                if (((previousValue != value) 
                            || (this._Engine1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove, so any handler on the collection
                        // that reads Engine during removal already sees null and does not loop
                        // back through this setter.
                        this._Engine1.Entity = null;
                        previousValue.EngineToModels.Remove(this);
                    }
                    // Assigning Entity also marks the reference as assigned, so a later repeat of
                    // the same value is caught by the guard above.
                    this._Engine1.Entity = value;
                    if ((value != null))
                    {
                        // The link is added to the new engine's collection so that both sides of
                        // the association agree without a second call.
                        value.EngineToModels.Add(this);
                        // Example: assigning an engine whose Id is 7 sets ITEM_ID to 7 without
                        // raising Engine_ID notifications, since the field is written directly.
                        this._ITEM_ID = value.Id;
                    }
                    else
                    {
                        // Clearing the engine resets the key to 0 rather than leaving the old
                        // engine's Id behind.
                        this._ITEM_ID = default(int);
                    }
                    this.SendPropertyChanged("Engine");
                }
            }
        }
        
        [Association(Name="CarModel_31", Storage="_CarModel1", ThisKey="CarModel_ID", OtherKey="Id", IsForeignKey=true)]
        public CarModel CarModel
        {
            get
            {
                return this._CarModel1.Entity;
            }
            set
            {
                CarModel previousValue = this._CarModel1.Entity;
                // Same guard as the Engine setter: a real change, or the first assignment on a
                // fresh reference, passes.
                if (((previousValue != value) 
                            || (this._CarModel1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The CarModel side also keeps its list in EngineToModels, so the link is
                        // taken out of the old model's collection and added to the new one.
                        this._CarModel1.Entity = null;
                        previousValue.EngineToModels.Remove(this);
                    }
                    this._CarModel1.Entity = value;
                    if ((value != null))
                    {
                        value.EngineToModels.Add(this);
                        // The model's Id becomes LINKED_ITEM_ID; with a null model it falls back
                        // to 0 below.
                        this._LINKED_ITEM_ID = value.Id;
                    }
                    else
                    {
                        this._LINKED_ITEM_ID = default(int);
                    }
                    this.SendPropertyChanged("CarModel");
                }
            }
        }

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Virtual, so a subclass can intercept every pre-change notification raised by the
        /// setters.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Copying the delegate to a local means a handler unsubscribing between the null test
            // and the call cannot cause a null invocation.
            PropertyChangingEventHandler h = this.PropertyChanging;
            if ((h != null))
            {
                // The shared empty-name args tell listeners only that something will change, not
                // which property.
                h(this, emptyChangingEventArgs);
            }
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called after each successful write with the name of the property that changed, which for
        /// the reference setters is the reference name and not the key it updated.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler h = this.PropertyChanged;
            if ((h != null))
            {
                // A new args object is made per call because the name differs between properties.
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Read-only decimal view of the ITEM_ID key; it has no Column attribute, so it is not
        /// mapped separately, and it feeds the delete text.
        /// </summary>
        public decimal ITEM_ID
        {
            get { return this._ITEM_ID; }
        }

        /// <summary>
        /// Decimal view of LINKED_ITEM_ID; for an int value such as 12 it formats as 12 with no
        /// fractional part.
        /// </summary>
        public decimal LINKED_ITEM_ID 
        { 
            get { return this._LINKED_ITEM_ID; }
        }
        #region RemovingInstruction Members

        /// <summary>
        /// Cache for the delete text; stays null until RemovingInstruction is read or
        /// SaveRemovingInstruction is called.
        /// </summary>
        private string _removingInstruction;
        
        public string RemovingInstruction
        {
            get 
            {
                // The text is built only once; keys changed afterwards are not reflected unless
                // SaveRemovingInstruction is called again.
                if (string.IsNullOrEmpty(this._removingInstruction))
                    SaveRemovingInstruction();
                return this._removingInstruction;
            }
        }

        /// <summary>
        /// Создание и сохранение sql-инструкции удаления данной ассоциации в строке _removingInstruction
        /// </summary>
        public void SaveRemovingInstruction() 
        {
            // The delete matches the pair in either direction: with ITEM_ID 5 and LINKED_ITEM_ID
            // 12 it removes rows where l_item_id is 5 and r_item_id is 12, or l_item_id is 12 and
            // r_item_id is 5, restricted to link_id 31.
            this._removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " +
                                                     "N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
                                                     31, this.ITEM_ID,this.LINKED_ITEM_ID);
        }
        #endregion

        /// <summary>
        /// One shared args instance serves all pre-change events of this class, so raising them
        /// allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
    #endregion
    #region Office-Service
    /// <summary>
    /// Same pattern as the engine link, but only the Office reference maintains a collection on the
    /// other side.
    /// </summary>
    [Table(Name="dbo.LINK_37")]
    public class OfficeToService : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        private int _ITEM_ID;
        
        private int _LINKED_ITEM_ID;
        
        /// <summary>
        /// Holder for the office on the ITEM_ID side; starts unassigned, like the other references.
        /// </summary>
        private EntityRef<Office> _Office1;
        
        /// <summary>
        /// Holder for the service on the LINKED_ITEM_ID side.
        /// </summary>
        private EntityRef<Service> _Service1;

        public OfficeToService()
        {
            this._Office1 = default(EntityRef<Office>);
            this._Service1 = default(EntityRef<Service>);
        }
        
        /// <summary>
        /// Part of the two-column primary key; changing it directly leaves the Office reference as
        /// it was.
        /// </summary>
        [Column(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int Office_ID
        {
            get
            {
                return this._ITEM_ID;
            }
            set
            {
                if ((this._ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._ITEM_ID = value;
                    this.SendPropertyChanged("Office_ID");
                }
            }
        }
        
        [Column(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int Service_ID
        {
            get
            {
                return this._LINKED_ITEM_ID;
            }
            set
            {
                if ((this._LINKED_ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._LINKED_ITEM_ID = value;
                    this.SendPropertyChanged("Service_ID");
                }
            }
        }
        
        /// <summary>
        /// The Office reference keeps Office.OfficeToServices in step: it leaves the old office's
        /// list and joins the new one.
        /// </summary>
        [Association(Name="Office_37", Storage="_Office1", ThisKey="Office_ID", OtherKey="Id", IsForeignKey=true)]
        public Office Office
        {
            get
            {
                return this._Office1.Entity;
            }
            set
            {
                Office previousValue = this._Office1.Entity;
                if (((previousValue != value) 
                            || (this._Office1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Office1.Entity = null;
                        // The reference is already null at this point, so code reacting to the
                        // removal sees the link as detached.
                        previousValue.OfficeToServices.Remove(this);
                    }
                    this._Office1.Entity = value;
                    if ((value != null))
                    {
                        value.OfficeToServices.Add(this);
                        // The office Id becomes ITEM_ID; a null office resets it to 0 below.
                        this._ITEM_ID = value.Id;
                    }
                    else
                    {
                        this._ITEM_ID = default(int);
                    }
                    this.SendPropertyChanged("Office");
                }
            }
        }
        
        /// <summary>
        /// Unlike the Office setter, this guard has no HasLoadedOrAssignedValue test, so assigning
        /// null to a fresh instance raises no events.
        /// </summary>
        [Association(Name="Service_37", Storage="_Service1", ThisKey="Service_ID", OtherKey="Id", IsForeignKey=true)]
        public Service Service
        {
            get
            {
                return this._Service1.Entity;
            }
            set
            {
                // Service_ID follows the reference; no collection on Service is touched.
                if ((this._Service1.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._Service1.Entity = value;
                    // Example: a service with Id 4 sets LINKED_ITEM_ID to 4; null sets it to 0.
                    this._LINKED_ITEM_ID = value != null ? value.Id : 0;
                    this.SendPropertyChanged("Service");
                }
            }
        }

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler h = this.PropertyChanging;
            if ((h != null))
            {
                h(this, emptyChangingEventArgs);
            }
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler h = this.PropertyChanged;
            if ((h != null))
            {
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Decimal read of the office key used when building the delete text.
        /// </summary>
        public decimal ITEM_ID
        {
            get { return this._ITEM_ID; }
        }

        /// <summary>
        /// Decimal read of the service key, formatted into the linkedItemId argument.
        /// </summary>
        public decimal LINKED_ITEM_ID 
        { 
            get { return this._LINKED_ITEM_ID; }
        }

        #region RemovingInstruction Members
        /// <summary>
        /// Cached delete statement for this office-service pair.
        /// </summary>
        private string _removingInstruction;
        
        public string RemovingInstruction
        {
            get
            {
                // An empty or null cache triggers a rebuild from the current keys; otherwise the
                // earlier text is returned unchanged.
                if (string.IsNullOrEmpty(this._removingInstruction))
                    SaveRemovingInstruction();
                return this._removingInstruction;
            }
        }

        /// <summary>
        /// Создание и сохранение sql-инструкции удаления данной ассоциации в строке _removingInstruction
        /// </summary>
        public void SaveRemovingInstruction() 
        {
            // Same delete as the other classes but with link_id 37, the number also used in this
            // class's table and association names.
            this._removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " +
                                                     "N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
                                                     37, this.ITEM_ID, this.LINKED_ITEM_ID);
        }
        #endregion

        /// <summary>
        /// Shared empty-name args for this class's pre-change notifications.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
    #endregion
    #region Office-AutoServiceBrand
    /// <summary>
    /// Links an office to a CarBrand; the Office side keeps OfficeToAutoServiceBrands in step,
    /// while the CarBrand side only updates the key.
    /// </summary>
    [Table(Name="dbo.LINK_38")]
    public class OfficeToAutoServiceBrand : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        private int _ITEM_ID;
        
        private int _LINKED_ITEM_ID;
        
        /// <summary>
        /// Holder for the office whose Id fills ITEM_ID.
        /// </summary>
        private EntityRef<Office> _Office1;

        /// <summary>
        /// Holder for the brand whose Id fills LINKED_ITEM_ID.
        /// </summary>
        private EntityRef<CarBrand> _CarBrand1;

        public OfficeToAutoServiceBrand()
        {
            this._Office1 = default(EntityRef<Office>);
            this._CarBrand1 = default(EntityRef<CarBrand>);
        }
        
        /// <summary>
        /// First half of the composite key; a direct write does not touch the Office reference.
        /// </summary>
        [Column(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int Office_ID
        {
            get
            {
                return this._ITEM_ID;
            }
            set
            {
                if ((this._ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._ITEM_ID = value;
                    this.SendPropertyChanged("Office_ID");
                }
            }
        }
        
        /// <summary>
        /// Second half of the composite key; a direct write does not touch the CarBrand reference.
        /// </summary>
        [Column(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int CarBrand_ID
        {
            get
            {
                return this._LINKED_ITEM_ID;
            }
            set
            {
                if ((this._LINKED_ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._LINKED_ITEM_ID = value;
                    this.SendPropertyChanged("CarBrand_ID");
                }
            }
        }
        
        /// <summary>
        /// The setter moves this link from the old office's OfficeToAutoServiceBrands to the new
        /// one's and copies the new Id into ITEM_ID.
        /// </summary>
        [Association(Name="Office_38", Storage="_Office1", ThisKey="Office_ID", OtherKey="Id", IsForeignKey=true)]
        public Office Office
        {
            get
            {
                return this._Office1.Entity;
            }
            set
            {
                Office previousValue = this._Office1.Entity;
                // Passes on a real change or on the first assignment of a fresh reference.
                if (((previousValue != value) 
                            || (this._Office1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Office1.Entity = null;
                        previousValue.OfficeToAutoServiceBrands.Remove(this);
                    }
                    this._Office1.Entity = value;
                    if ((value != null))
                    {
                        value.OfficeToAutoServiceBrands.Add(this);
                        this._ITEM_ID = value.Id;
                    }
                    else
                    {
                        this._ITEM_ID = default(int);
                    }
                    this.SendPropertyChanged("Office");
                }
            }
        }
        
        /// <summary>
        /// This association and the one in OfficeAutoPartsBrand both point at CarBrand, told apart
        /// only by table and link number.
        /// </summary>
        [Association(Name="CarBrand_38", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
        public CarBrand CarBrand
        {
            get
            {
                return this._CarBrand1.Entity;
            }
            set
            {
                // CarBrand_ID follows the reference.
                if ((this._CarBrand1.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._CarBrand1.Entity = value;
                    // Example: a brand with Id 9 sets LINKED_ITEM_ID to 9; null sets it to 0.
                    this._LINKED_ITEM_ID = value != null ? value.Id : 0;
                    this.SendPropertyChanged("CarBrand");
                }
            }
        }

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler h = this.PropertyChanging;
            if ((h != null))
            {
                h(this, emptyChangingEventArgs);
            }
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler h = this.PropertyChanged;
            if ((h != null))
            {
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public decimal ITEM_ID
        {
            get { return this._ITEM_ID; }
        }

        public decimal LINKED_ITEM_ID 
        { 
            get { return this._LINKED_ITEM_ID; }
        }
        #region RemovingInstruction Members

        private string _removingInstruction;
        
        /// <summary>
        /// Lazily built the first time it is read; later reads return the cached text.
        /// </summary>
        public string RemovingInstruction
        {
            get
            {
                if (string.IsNullOrEmpty(this._removingInstruction))
                    SaveRemovingInstruction();
                return this._removingInstruction;
            }
        }

        /// <summary>
        /// Создание и сохранение sql-инструкции удаления данной ассоциации в строке _removingInstruction
        /// </summary>
        public void SaveRemovingInstruction()
        {
            // Uses link_id 38, so only rows of this link kind are deleted, matched in either
            // column order.
            this._removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " +
                                                     "N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
                                                     38, this.ITEM_ID, this.LINKED_ITEM_ID);
        }
        #endregion

        /// <summary>
        /// Shared args for pre-change events, as in the other link classes.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
    #endregion
    #region Office-AutoPartsBrand

    /// <summary>
    /// Ассоциация между офисом и брендом запчастей
    /// </summary>
    [Table(Name="dbo.LINK_39")]
    public class OfficeAutoPartsBrand : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// ITEM_ID key store, written by Office_ID and by the Office setter.
        /// </summary>
        private int _ITEM_ID;
        
        /// <summary>
        /// LINKED_ITEM_ID key store, written by CarBrand_ID and by the CarBrand setter.
        /// </summary>
        private int _LINKED_ITEM_ID;
        
        private EntityRef<Office> _Office1;
        
        private EntityRef<CarBrand> _CarBrand1;

        public OfficeAutoPartsBrand()
        {
            this._Office1 = default(EntityRef<Office>);
            this._CarBrand1 = default(EntityRef<CarBrand>);
        }
        
        [Column(Name="ITEM_ID", Storage="_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int Office_ID
        {
            get
            {
                return this._ITEM_ID;
            }
            set
            {
                if ((this._ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._ITEM_ID = value;
                    this.SendPropertyChanged("Office_ID");
                }
            }
        }
        
        [Column(Name="LINKED_ITEM_ID", Storage="_LINKED_ITEM_ID", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
        public int CarBrand_ID
        {
            get
            {
                return this._LINKED_ITEM_ID;
            }
            set
            {
                if ((this._LINKED_ITEM_ID != value))
                {
                    this.SendPropertyChanging();
                    this._LINKED_ITEM_ID = value;
                    this.SendPropertyChanged("CarBrand_ID");
                }
            }
        }
        
        /// <summary>
        /// The Office setter keeps OfficeAutoPartsBrands on both the old and new office in step
        /// with this reference.
        /// </summary>
        [Association(Name="Office_39", Storage="_Office1", ThisKey="Office_ID", OtherKey="Id", IsForeignKey=true)]
        public Office Office
        {
            get
            {
                return this._Office1.Entity;
            }
            set
            {
                Office previousValue = this._Office1.Entity;
                if (((previousValue != value)
                            || (this._Office1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Office1.Entity = null;
                        // The link leaves the previous office's collection only after its
                        // reference is cleared.
                        previousValue.OfficeAutoPartsBrands.Remove(this);
                    }
                    this._Office1.Entity = value;
                    if ((value != null))
                    {
                        value.OfficeAutoPartsBrands.Add(this);
                        // Example: an office with Id 3 sets ITEM_ID to 3, so the delete text built
                        // afterwards carries @itemId = 3.
                        this._ITEM_ID = value.Id;
                    }
                    else
                    {
                        this._ITEM_ID = default(int);
                    }
                    this.SendPropertyChanged("Office");
                }
            }
        }
        
        /// <summary>
        /// Maps to the same CarBrand type as the brand link in OfficeToAutoServiceBrand, but
        /// through LINK_39 and link number 39.
        /// </summary>
        [Association(Name="CarBrand_39", Storage="_CarBrand1", ThisKey="CarBrand_ID", OtherKey="Id", IsForeignKey=true)]
        public CarBrand CarBrand
        {
            get
            {
                return this._CarBrand1.Entity;
            }
            set
            {
                // CarBrand_ID follows the reference; no collection on CarBrand is updated.
                if ((this._CarBrand1.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._CarBrand1.Entity = value;
                    // The null case writes 0, the same value default(int) gives in the Office
                    // setter.
                    this._LINKED_ITEM_ID = value != null ? value.Id : 0;
                    this.SendPropertyChanged("CarBrand");
                }
            }
        }

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler h = this.PropertyChanging;
            if ((h != null))
            {
                h(this, emptyChangingEventArgs);
            }
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler h = this.PropertyChanged;
            if ((h != null))
            {
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Decimal view of the office key, read by SaveRemovingInstruction.
        /// </summary>
        public decimal ITEM_ID
        {
            get { return this._ITEM_ID; }
        }

        public decimal LINKED_ITEM_ID 
        { 
            get { return this._LINKED_ITEM_ID; }
        }
        #region RemovingInstruction Members
        
        private string _removingInstruction;
        
        /// <summary>
        /// Returns cached text when present; an empty cache is filled from the current keys.
        /// </summary>
        public string RemovingInstruction
        {
            get
            {
                if (string.IsNullOrEmpty(this._removingInstruction))
                    SaveRemovingInstruction();
                return this._removingInstruction;
            }
        }

        /// <summary>
        /// Создание и сохранение sql-инструкции удаления данной ассоциации в строке _removingInstruction
        /// </summary>
        public void SaveRemovingInstruction() 
        {
            // With ITEM_ID 3 and LINKED_ITEM_ID 8 the arguments read @linkId = 39, @itemId = 3,
            // @linkedItemId = 8, and both orders of the pair are deleted.
            this._removingInstruction = string.Format("EXEC sp_executesql N'delete from item_to_item where link_id = @linkId and ((l_item_id = @itemId  and r_item_id = @linkedItemId) or (l_item_id = @linkedItemId  and r_item_id = @itemId))', " +
                                                     "N'@linkId NUMERIC, @itemId NUMERIC, @linkedItemId NUMERIC', @linkId = {0}, @itemId = {1}, @linkedItemId = {2}",
                                                     39, this.ITEM_ID, this.LINKED_ITEM_ID);
        }
        #endregion

        /// <summary>
        /// Static args shared by every instance of this class for PropertyChanging events.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
    #endregion
