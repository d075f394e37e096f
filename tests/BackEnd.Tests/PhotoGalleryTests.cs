/*
 * Exercises the photo-album and photo data calls against the database and the site's image folder.
 * Helpers create albums and photos through the same PhotoGallery calls the site uses, map paths
 * under /Images/ through the current HttpContext, and write empty image files into album folders.
 * Each test writes its rows first, then calls WebHost.BeginRequest before the reads and removals
 * it asserts on. The expectations cover paging by offset, counts that leave out hidden albums,
 * LIKE searches, newest-first lists, tag links and their counts, and which files each removal
 * deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using DataLayer;
using SELBEVAN.Verticals.Infinity.Entities;
using Xunit;

namespace BackEnd.Tests
{
	public class PhotoGalleryTests : Hosted
	{
		public PhotoGalleryTests()
		{
			// Album folders are named by id, and ids start over with each fresh database.
			if (Directory.Exists(Images("PhotoAlbums")))
				Directory.Delete(Images("PhotoAlbums"), true);
		}

		/// <summary>
		/// Creates an album, visible by default, owned by a member, a company or both; CreateAlbum
		/// also makes its folder, which the first test checks through ServerPath. Callers then use
		/// album.Id to build photo paths and queries.
		/// </summary>
		private static Album AddAlbum(string name, int? userId, int? companyId = null, string details = null, bool visible = true)
		{
			var album = new Album { Name = name, Details = details, User_ID = userId, Company_ID = companyId, IsPhotoAlbum = true, IsVisible = visible };
			PhotoGallery.CreateAlbum(album);
			return album;
		}

		/// <summary>
		/// Saves a photo whose Photo path is PhotoAlbums/{album id}/{name}.jpg, the same relative
		/// form Images() maps, and whose ChangeDate is daysAgo days before now; a negative daysAgo
		/// dates it ahead, so -2 gives two days in the future.
		/// </summary>
		private static PhotoGallery AddPhoto(Album album, string name, double daysAgo, string description = null)
		{
			var photo = new PhotoGallery { Name = name, Description = description, Photo = "PhotoAlbums/" + album.Id + "/" + name + ".jpg", Album_ID = album.Id, ChangeDate = DateTime.Now.AddDays(-daysAgo) };
			PhotoGallery.SavePhotoGallery(photo);
			return photo;
		}

		/// <summary>
		/// Turns a path relative to /Images/ into a server file path; it reads HttpContext.Current,
		/// so it fails when there is no current context.
		/// </summary>
		private static string Images(string path)
		{
			return HttpContext.Current.Server.MapPath("/Images/" + path);
		}

		/// <summary>
		/// Creates any missing folders, then writes an empty file at the path, overwriting one
		/// already there.
		/// </summary>
		private static void Touch(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, "");
		}

		private static string[] Names(System.Collections.Generic.IEnumerable<PhotoGallery> photos)
		{
			return photos.Select(p => p.Name).ToArray();
		}

		[Fact]
		public void Albums_OfAMemberOrACompany_AreCreatedWithAFolder_PagedCountedAndFoundByLike()
		{
			Member ivan = AddMember("ivan");
			var firm = new Company { Login = "firm" };
			LinqHelper.Context.Companies.InsertOnSubmit(firm);
			LinqHelper.Context.SubmitChanges();
			Album sea = AddAlbum("Море", ivan.Id, details: "Лето на море"), car = AddAlbum("Машина", ivan.Id), shop = AddAlbum("Машина фирмы", null, firm.Id);
			// A hidden album of ivan's: the counts of 2 below and the null from
			// GetAlbumByNameAndUser show that hidden albums are left out.
			AddAlbum("Скрытый", ivan.Id, visible: false);
			Assert.True(Directory.Exists(sea.ServerPath));

			WebHost.BeginRequest(null);
			// Offset 1 of ivan's two visible albums skips Море and leaves Машина.
			Assert.Equal(new[] { "Машина" }, Album.SelectPhotoAlbums(1, 5, ivan.Id).Select(a => a.Name).ToArray());
			Assert.Equal(2, Album.SelectPhotoAlbumsCount(ivan.Id));
			Assert.Equal(2, Album.GetAlbumsCountByUserId(ivan.Id));
			Assert.Equal(2, PhotoGallery.GetLatesAlbumsByUserId(ivan.Id, 5).Count);
			// The true flag makes the id a company id, so only the firm's album comes back.
			Assert.Equal(new[] { "Машина фирмы" }, Album.SelectPhotoAlbums(0, 5, firm.Id, true).Select(a => a.Name).ToArray());
			Assert.Equal(1, Album.SelectPhotoAlbumsCount(firm.Id, true));
			Assert.Equal(1, Album.GetAlbumsCountByCompanyId(firm.Id));
			// the caller's wildcards; name or details; member albums only
			Assert.Equal(new[] { "Море" }, Album.SelectPhotoAlbums(0, 5, "%ЛЕТО%").Select(a => a.Name).ToArray());
			// %на% matches Море through its details and Машина through its name; Машина фирмы also
			// matches but belongs to a company, so the count is 2.
			Assert.Equal(2, Album.SelectPhotoAlbumsCount("%на%"));
			// The caller's text is the whole pattern, so лето with no % matches no name or details
			// exactly.
			Assert.Equal(0, Album.SelectPhotoAlbumsCount("лето"));
			Assert.Equal(sea.Id, PhotoGallery.GetAlbumByNameAndUser("Море", ivan.Id).Id);
			Assert.Null(PhotoGallery.GetAlbumByNameAndUser("Скрытый", ivan.Id));
			Assert.Equal("Машина", PhotoGallery.GetAlbumByID(car.Id).Name);
			Assert.Equal("Море", Album.GetAlbum(sea.Id).Name);
			Assert.NotNull(Album.GetUserAlbum(ivan.Id, sea.Id));
			Assert.Null(Album.GetUserAlbum(ivan.Id, shop.Id));
			Assert.NotNull(Album.GetCompanyAlbum(firm.Id, shop.Id));
			Assert.Null(Album.GetCompanyAlbum(firm.Id, sea.Id));
			// GetMemberByAlbum takes the album id as a string and gives null for an album with no
			// member owner.
			Assert.Equal("ivan", Member.GetMemberByAlbum(sea.Id.ToString()).Login);
			Assert.Null(Member.GetMemberByAlbum(shop.Id.ToString()));
		}

		[Fact]
		public void Photos_ArePagedPerAlbum_ListedNewestFirst_AndFoundByNameDescriptionOrTag()
		{
			Member petr = AddMember("petr");
			var firm = new Company { Login = "shop" };
			LinqHelper.Context.Companies.InsertOnSubmit(firm);
			LinqHelper.Context.SubmitChanges();
			Album sea = AddAlbum("Пляж", petr.Id), hidden = AddAlbum("Личное", petr.Id, visible: false), shop = AddAlbum("Витрина", null, firm.Id);
			// dated ahead of the other tests' photos, which may be in the database too
			PhotoGallery wave = AddPhoto(sea, "wave", -1, "Большая волна"), beach = AddPhoto(sea, "beach", -2, "Песок и волны"), sun = AddPhoto(sea, "sun", -3);
			// A photo in a hidden album dated newest of all, so its absence from the latest lists
			// and searches below shows hidden albums are filtered.
			AddPhoto(hidden, "secret", -4);
			AddPhoto(shop, "window", -0.5);
			var tags = Tags.AddComaSeparatedTagsByContentType("Photos", "Прибой");
			// The same tags are added twice; the Single read below requires that the photo still
			// ends up with one tag.
			wave.Tags.Add(tags);
			wave.Tags.Add(tags);
			PhotoGallery.UpdatePhotoGallery();

			WebHost.BeginRequest(null);
			// Offset 1 of the album's three photos skips wave and returns beach then sun, while
			// the count of 3 is the whole album, not the page.
			Assert.Equal(new[] { "beach", "sun" }, Names(PhotoGallery.GetPhotoGallery(1, 5, sea.Id)));
			Assert.Equal(3, PhotoGallery.GetCount(sea.Id));
			Assert.Equal(3, PhotoGallery.GetPhotoGalleryByAlbumID(sea.Id).Count);
			// Newest first over petr's visible albums: sun (3 days ahead) before beach (2);
			// secret, 4 days ahead, is left out. The two overloads take the count and the user id
			// in opposite order.
			Assert.Equal(new[] { "sun", "beach" }, Names(PhotoGallery.GetLatesPhotosByUserID(petr.Id, 2)));
			Assert.Equal(new[] { "sun", "beach" }, Names(PhotoGallery.GetLatestPhotoByUserId(2, petr.Id)));
			// Over all owners: sun, beach, wave (1 day ahead), then the company's window (half a
			// day ahead).
			Assert.Equal(new[] { "sun", "beach", "wave", "window" }, Names(PhotoGallery.GetLatestPhoto(4)));
			Assert.Equal(new[] { "window" }, Names(PhotoGallery.GetLatesPhotosByCompanyID(firm.Id, 5)));
			Assert.Equal(3, PhotoGallery.GetPhotoCountByUserId(petr.Id));
			Assert.Equal(1, PhotoGallery.GetPhotoCountByCompanyId(firm.Id));
			// волн matches the descriptions of wave and beach; offset 1 leaves beach.
			Assert.Equal(new[] { "beach" }, Names(PhotoGallery.Search("волн", 1, 5)));
			Assert.Equal(1, PhotoGallery.SearchCount("su"));
			// secret lies only in a hidden album, so Search does not count it.
			Assert.Equal(0, PhotoGallery.SearchCount("secret"));
			// The pattern also matches tag names regardless of case: прибо% finds wave through its
			// Прибой tag.
			Assert.Equal(new[] { "wave" }, Names(PhotoGallery.SelectPhotoGallery(0, 5, "прибо%")));
			Assert.Equal(1, PhotoGallery.SelectPhotoGalleryCount("%ea%"));
			// A pattern of wildcards alone and an empty string give no rows and a count of 0
			// rather than every photo.
			Assert.Empty(PhotoGallery.SelectPhotoGallery(0, 5, "%%"));
			Assert.Equal(0, PhotoGallery.SelectPhotoGalleryCount(""));
			PhotoGallery read = PhotoGallery.GetPhotoGalleryById(wave.Id);
			Assert.Equal("Прибой", read.Tags.Single().Name);
			// PhotoUrl prefixes the stored relative Photo path with /upload/contents/324/.
			Assert.Equal("/upload/contents/324/" + wave.Photo, read.PhotoUrl);
			Assert.Equal("beach", PhotoGallery.GetPhotoGalleryByPath(beach.Photo).Name);
		}

		[Fact]
		public void RemovingAPhoto_DeletesItsRowRatingsViewsAndTagLinks_ThenItsFileAndThumbnails()
		{
			Member olga = AddMember("olga");
			Album garden = AddAlbum("Сад", olga.Id);
			PhotoGallery rose = AddPhoto(garden, "rose", 1), tulip = AddPhoto(garden, "tulip", 0);
			var tags = Tags.AddComaSeparatedTagsByContentType("Photos", "цветы, лето, сад");
			// цветы is set to 2 so that a single decrement shows as 2 -> 1.
			tags[0].Count = 2;
			rose.Tags.Add(tags);
			// tulip shares only цветы, so its link must outlive rose's removal.
			tulip.Tags.Add(tags[0]);
			LinqHelper.Context.SubmitChanges();
			Rating.AddRating(new Rating { ContentID = 324, ArticleID = rose.Id, Value = 5 });
			ViewCount.StoreUserView(olga.Id, ViewCount.ViewableContentType.Photo, rose.Id);
			// Files for rose, its thumb_ and thumb1_ thumbnails, and tulip; only tulip.jpg may be
			// left afterwards.
			foreach (string name in new[] { "rose", "thumb_rose", "thumb1_rose", "tulip" })
				Touch(Images("PhotoAlbums/" + garden.Id + "/" + name + ".jpg"));

			WebHost.BeginRequest(null);
			// The string lists the tags to keep, spaces trimmed: rose loses цветы and keeps лето
			// and сад.
			PhotoGallery.RemoveAndDecrementNotUsedTags(" лето , сад ", rose.Id);
			PhotoGallery.UpdatePhotoGallery();
			WebHost.BeginRequest(null);
			Assert.Equal(new[] { "лето", "сад" }, PhotoGallery.GetPhotoGalleryById(rose.Id).Tags.Select(t => t.Name).ToArray());
			// Expected to delete the row with its ratings, views and remaining tag links, and
			// rose.jpg with both thumbnails.
			PhotoGallery.RemovePhotoById(rose.Id);

			WebHost.BeginRequest(null);
			Assert.Null(PhotoGallery.GetPhotoGalleryById(rose.Id));
			Assert.Empty(Rating.GetAllByContentAndArticle(324, rose.Id));
			Assert.Empty(ViewCount.GetAllByContentAndArticle(ViewCount.ViewableContentType.Photo, rose.Id));
			// each unlink takes one off the count, never below 0: цветы 2 -> 1, лето and сад stay 0
			Assert.Equal(new int?[] { 1, 0, 0 }, tags.Select(t => LinqHelper.Context.Tags.Single(x => x.Id == t.Id).Count).ToArray());
			Assert.Equal(0, LinqHelper.Context.PhotoGalleryToTags.Count(l => l.PhotoGallery_ID == rose.Id));
			Assert.Equal(1, LinqHelper.Context.PhotoGalleryToTags.Count(l => l.PhotoGallery_ID == tulip.Id));
			Assert.Equal(new[] { "tulip.jpg" }, Directory.GetFiles(garden.ServerPath).Select(Path.GetFileName).ToArray());
		}

		[Fact]
		public void RemovingByPath_DeletesTheCallersThumbnailOnlyInsideTheImagesFolder()
		{
			Member anna = AddMember("anna");
			Album home = AddAlbum("Дом", anna.Id);
			PhotoGallery cat = AddPhoto(home, "cat", 1), dog = AddPhoto(home, "dog", 0);
			foreach (string name in new[] { "cat", "small_cat", "thumb1_cat", "dog", "small_dog" })
				Touch(Images("PhotoAlbums/" + home.Id + "/" + name + ".jpg"));
			// A file one level above the Images folder, passed below as a thumbnail path.
			Touch(Images("../outside.jpg"));

			WebHost.BeginRequest(null);
			// Removes cat's row and file, the small_cat thumbnail passed in, and thumb1_cat, which
			// is not passed.
			PhotoGallery.RemovePhotoByPhotoWithThumbByPath(cat.Photo, "PhotoAlbums/" + home.Id + "/small_cat.jpg");
			// The thumbnail path points outside Images, so outside.jpg stays; dog.jpg goes but
			// small_dog.jpg, never named, stays.
			PhotoGallery.RemovePhotoByPhotoWithThumbByPath(dog.Photo, "../outside.jpg");

			WebHost.BeginRequest(null);
			Assert.Equal(0, PhotoGallery.GetCount(home.Id));
			Assert.Equal(new[] { "small_dog.jpg" }, Directory.GetFiles(home.ServerPath).Select(Path.GetFileName).ToArray());
			Assert.True(File.Exists(Images("../outside.jpg")));
		}

		[Fact]
		public void RemovingAnAlbum_DeletesItsPhotosAndThenItsFolder()
		{
			Member oleg = AddMember("oleg");
			Album trip = AddAlbum("Поездка", oleg.Id), road = AddAlbum("Дорога", oleg.Id);
			AddPhoto(trip, "hill", 0);
			AddPhoto(road, "bridge", 0);
			Touch(Images("PhotoAlbums/" + trip.Id + "/hill.jpg"));
			Touch(Images("PhotoAlbums/" + road.Id + "/bridge.jpg"));

			WebHost.BeginRequest(null);
			// Both calls are expected to remove an album, its photo rows and then its folder with
			// the files in it.
			PhotoGallery.RemoveAlbumAndPhotosByAlbumID(trip.Id, true);
			Album.DeleteAlbum(road.Id);

			WebHost.BeginRequest(null);
			Assert.Null(Album.GetAlbum(trip.Id));
			Assert.Null(Album.GetAlbum(road.Id));
			Assert.Equal(0, PhotoGallery.GetCount(trip.Id) + PhotoGallery.GetCount(road.Id));
			Assert.False(Directory.Exists(trip.ServerPath));
			Assert.False(Directory.Exists(road.ServerPath));
		}
	}
}
