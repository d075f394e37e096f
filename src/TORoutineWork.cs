/*
 * Adds a find-or-create helper, defaults for new instances, and decimal aliases for several mapped
 * columns to the entity. GetTORoutineWork matches a work by its name and its category's name,
 * ignoring case, and when createNew is set queues a new work, and a new category if none matches,
 * on LinqHelper.Context. Nothing is written until that context submits its changes. OnCreated runs
 * from the constructor, so each new instance reads its status from the context.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Data.Linq.Mapping;
using DataLayer;

public partial class TORoutineWork
{
    public string DisplayMode { get; set; }

    public static TORoutineWork GetTORoutineWork(string workName, string workCategory, bool createNew)
    {
        TORoutineWork torr = LinqHelper.Context.TORoutineWorks.FirstOrDefault(item =>
                item.Name.ToLower() == workName.ToLower()
             && item.Category.Name.ToLower() == workCategory.ToLower());

        if (torr == null && createNew)
        {
            TORoutineWorkCategory torrc = LinqHelper.Context.TORoutineWorkCategories.FirstOrDefault(item =>
                item.Name.ToLower() == workCategory.ToLower());

            if (torrc == null)
            {
                torrc = new TORoutineWorkCategory
                {
                    Name = workCategory
                };
                // The new category is queued first. Assigning it to Category below also adds the
                // work to the category's TORoutineWorks and copies the category Id into
                // Category_ID.
                LinqHelper.Context.TORoutineWorkCategories.InsertOnSubmit(torrc);
            }
            torr = new TORoutineWork
            {
                Name = workName,
                Category = torrc
            };
            LinqHelper.Context.TORoutineWorks.InsertOnSubmit(torr);
        }

        // Returns null when no match exists and createNew is false.
        return torr;
    }

    partial void OnLoaded()
    {

    }

    partial void OnCreated()
    {
        Visible = true;
        Archive = false;
        StatusTypeId = Common.Consts.WephSiteStatusId;
        // Single throws if no status row or more than one has this Id, so constructing any
        // TORoutineWork needs a reachable context.
        StatusType =
            LinqHelper.Context.StatusTypes.Single(n => n.Id == StatusTypeId);
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CONTENT_ITEM_ID")]
    public decimal CONTENT_ITEM_ID
    {
        get
        {
            return this.Id;
        }
        set
        {
            // The cast drops any fractional part: 5.7 becomes 5.
            this.Id = (int)value;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MODIFIED")]
    public System.DateTime MODIFIED
    {
        get
        {
            return this.Modified;
        }
        set
        {
            this.Modified = value;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "CREATED")]
    public System.DateTime CREATED
    {
        get
        {
            return this.Created;
        }
        set
        {
            this.Created = value;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ARCHIVE")]
    public decimal ARCHIVE
    {
        get
        {
            return this.Archive ? 1m : 0m;
        }
        set
        {
            // Only exactly 1 gives true, so 2 gives false.
            this.Archive = value == 1m ? true : false;
        }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "VISIBLE")]
    public decimal VISIBLE
    {
        get
        {
            return this.Visible ? 1m : 0m;
        }
        set
        {
            this.Visible = value == 1m ? true : false;
        }
    }

}
