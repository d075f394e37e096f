/*
 * Partial data-mapped entity for a message board photo: on creation it sets default flags and
 * attaches a status entity fetched from the shared context. Three path properties return a set
 * override or else a default under the configured image root and Message_ID. DeletePhoto removes
 * the three files, then the database row, and logs each stage's failure on its own.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;

public partial class MessageBoardPhoto
{
    /// <summary>
    /// Override paths: when null or empty, the matching getter builds the default path instead.
    /// </summary>
    private string _Path_47_70;

    private string _Path_208_290;

    private string _Path_Original;

    partial void OnLoaded()
    {
    }

    partial void OnCreated()
    {
        _Visible = true;
        _Archive = false;
        _StatusTypeId = Common.Consts.WephSiteStatusId;
        // Single throws if no StatusType, or more than one, has this Id.
        _StatusType.Entity = LinqHelper.Context.StatusTypes.Single(n => n.Id == _StatusTypeId);
    }

    public string Path_47_70
    {
        get
        {
            // Example: root "/img/", Message_ID 5 and Preview_47_70 "a.jpg" give "/img/5/a.jpg".
            return String.IsNullOrEmpty(_Path_47_70) ? Common.Config.MessageBoardImages + Message_ID + "/" + Preview_47_70 : _Path_47_70;
        }
        set
        {
            _Path_47_70 = value;
        }
    }

    public string Path_208_290
    {
        get
        {
            return String.IsNullOrEmpty(_Path_208_290) ? Common.Config.MessageBoardImages + Message_ID + "/" + Preview_208_290 : _Path_208_290;
        }
        set
        {
            _Path_208_290 = value;
        }
    }

    public string Path_Original
    {
        get
        {
            return String.IsNullOrEmpty(_Path_Original) ? Common.Config.MessageBoardImages + Message_ID + "/" + Original : _Path_Original;
        }
        set
        {
            _Path_Original = value;
        }
    }

    public static void DeletePhoto(int photoId)
    {
        MessageBoardPhoto photo = LinqHelper.Context.MessageBoardPhotos.SingleOrDefault(x => x.Id == photoId);
        // An unknown id does nothing and logs nothing.
        if (photo != null)
        {
            try
            {
                string pathOriginal = System.Web.HttpContext.Current.Server.MapPath(photo.Path_Original);
                string path208 = System.Web.HttpContext.Current.Server.MapPath(photo.Path_208_290);
                string path70 = System.Web.HttpContext.Current.Server.MapPath(photo.Path_47_70);
                // Deletes run in order, so an exception stops the later ones. A null
                // HttpContext.Current outside a request also lands in the catch.
                System.IO.File.Delete(pathOriginal);
                System.IO.File.Delete(path208);
                System.IO.File.Delete(path70);
            }
            catch (Exception ex)
            {
                Common.Logger.WriteLog("не удалось удалить файлы для messageboardphoto=" + photo.Id,
                    ex, Common.LogType.FILE);
            }
            // Runs even after a file failure, so the row can go while files stay on disk.
            try
            {
                LinqHelper.Context.MessageBoardPhotos.DeleteOnSubmit(photo);
                LinqHelper.Context.SubmitChanges();
            }
            catch (Exception ex)
            {
                Common.Logger.WriteLog("не удалось удалить запись для messageboardphoto=" + photo.Id,
                    ex, Common.LogType.FILE);
            }
        }
    }
}
