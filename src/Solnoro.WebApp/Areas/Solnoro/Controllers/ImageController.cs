/*
 * Serves library images at a requested width and handles image uploads, image edits and profile
 * photo changes. Each write path checks the file's size and extension against the image service
 * settings. It then writes the file into its library's directory under a free name and reads the
 * pixel size from the upload. Finally it stores an ImageItem through the image service. Upload and
 * Edit then rebuild a JSON listing of every image with WriteJson and reply with JSON 1. A failed
 * check replies with a dictionary of errors and status 415.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using Newtonsoft.Json;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Images;
using Solnoro.Cms.Users.Core;
using Solnoro.Framework.Extensions;
using Solnoro.Framework.IO;
using Solnoro.WebApp.Areas.Solnoro.Models.Images;
using Solnoro.WebApp.Areas.Solnoro.Models.Users;
using System.Drawing;
using Ranslant.JSON.Linq;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
	public class ImageController : Controller
	{
		private readonly ImageService _imageService;
		private readonly LabelService _labelService;
		private readonly LibraryService _libraryService;
		private readonly UserService _userService;

		public ImageController( ImageService imageService, LibraryService libraryService, UserService userService, LabelService labelService )
		{
			_imageService = imageService;
			_libraryService = libraryService;
			_userService = userService;
			_labelService = labelService;
		}

		public WebImage Thumb( Guid id, int? width )
		{
			// Without a width, the thumbnail uses 150 pixels, so Thumb(id, null) serves the same
			// cached copy as Photo(id, 150).
			return Photo( id, width ?? 150 );
		}

		public WebImage Photo( Guid id, int width )
		{
			var item = _imageService.GetById( id );

			// The service turns the item and width into the path of a cached copy, and the image
			// is loaded from that path.
			var url = _imageService.GetCachedImagePath( item, width );
			var image = new WebImage( url );
			// Write(null) sends the image to the response without naming a format, and the same
			// WebImage is returned from the action.
			return image.Write( null );
		}
		[HttpPost]
		public ActionResult Upload( ImageUploadModel model )
		{
			var errors = new Dictionary<string, string>();

			// A missing file adds no size error here; it is rejected below, because no extension
			// can match a null file.
			if( model.File != null && model.File.ContentLength > _imageService.Settings.MaxAllowedSize )
				errors.Add( "MaxSize", "This file is larger then is allowed!" );

			// AllowedExtensions is a comma-separated list. Each entry is tested with EndsWith
			// against the lower-cased file name, so an entry with upper-case letters or a leading
			// space never matches.
			var extensionsArray = _imageService.Settings.AllowedExtensions.Split( ',' );
			var isValidExtension = false;

			foreach( var allowedExtension in extensionsArray )
			{
				if( model.File != null && model.File.FileName.ToLower().EndsWith( allowedExtension ) )
					isValidExtension = true;
			}

			// Also reached when model.File is null, so a request without a file gets the NoImage
			// error.
			if( !isValidExtension )
			{
				errors.Add( "NoImage", "This is not image!" );
			}

			if( errors.Count == 0 )
			{
				if( model.File != null )
				{
					var library = _libraryService.GetById( model.LibraryID );
					var iterator = 1;

					// Only the file name part of the posted name is kept, so any directory part
					// sent by the browser is dropped.
					var path = Path.Combine( library.Directory(), Path.GetFileName( model.File.FileName ) );
					var fileNameWithoutExtension = Path.GetFileNameWithoutExtension( path );
					var extension = Path.GetExtension( path );

					// Example: if cat.png exists, the loop tries cat(1).png, then cat(2).png, and
					// stops at the first name not on disk. Every candidate is built from the
					// original base name, so names never become cat(1)(2).png.
					while( System.IO.File.Exists( path ) )
					{
						var newFileName = String.Format( "{0}({1})", fileNameWithoutExtension, iterator++ );
						path = Path.Combine( library.Directory(), newFileName + extension );
					}

					model.File.SaveAs( path );
					// A .zip upload is saved and then unpacked into the same library directory.
					// Each extracted file becomes its own ImageItem, and the archive itself gets
					// no item.
					if( extension.ToLower() == ".zip" )
				{
					var files = ArchiveHelper.Extract( path, library.Directory(), null, true );
					foreach( var file in  files )
					{
						// Each extracted file is opened only to read its dimensions. It is
						// disposed before the item is saved, which releases the file.
						var image = Image.FromFile(file);
						var item = new ImageItem
							{
								FileName = Path.GetFileName( file ),
								Title = Path.GetFileName( file ).TitleFromFileName( ),
								Extension = Path.GetExtension( file ),
								CreatedBy = User.Identity.Name,
								Width = image.Width,
								Height = image.Height,
								Library = library
							};
						image.Dispose();
						_imageService.Save( item );
					}
					}
								else
					{
						// Width and height come from decoding the posted stream. The stored
						// FileName is the possibly renamed name on disk, while Title and Extension
						// come from the name the client sent.
						var image =Image.FromStream(model.File.InputStream);
						var item = new ImageItem
						{
							FileName = Path.GetFileName( path ),
							Title = model.File.FileName.TitleFromFileName( ),
							Extension = Path.GetExtension( model.File.FileName ),
							CreatedBy = User.Identity.Name,
							Width =image.Width,
							Height = image.Height,
							Library = library
						};
						image.Dispose();
						_imageService.Save( item );
					}
				}

				// Rewrites the images data.json so the listing includes the new items; the action
				// itself returns only the number 1.
				WriteJson();

				return Json( 1 );
			}
			
			// Every validation failure, including an oversized file, is reported as 415
			// Unsupported Media Type, with the keys MaxSize and/or NoImage.
			Response.StatusCode = ( int )HttpStatusCode.UnsupportedMediaType;
			return Json( errors );
		}

		[HttpPost]
		public ActionResult Edit( ImageEditModel model )
		{
			var errors = new Dictionary<string, string>();

			if( model.File != null && model.File.ContentLength > _imageService.Settings.MaxAllowedSize )
				errors.Add( "MaxSize", "The image is larger than the allowed size." );
			var extensionsArray = _imageService.Settings.AllowedExtensions.Split( ',' );
			if( errors.Count == 0 )
			{
				// Title and labels are changed even when no new file is posted.
				var item = _imageService.GetById( model.ID );

				item.Title = model.Title;

				// A null label list leaves the existing labels alone, while an empty list clears
				// them. Each entry must be a GUID string, or the Guid constructor throws.
				if( model.Labels != null )
				{
					item.Labels.Clear();
					foreach( var label in model.Labels )
						item.Labels.Add( _labelService.GetById( new Guid( label ) ) );
				}

				if( model.File != null )
				{
					var isValidExtension = false;
					foreach( var allowedExtension in extensionsArray )
					{
						if( model.File.FileName.ToLower().EndsWith( allowedExtension ) )
							isValidExtension = true;
					}

					// An extension failure returns here, before anything is deleted or written, so
					// the title and label changes above never reach _imageService.Save.
					if( !isValidExtension )
					{
						errors.Add( "NoImage", "This is not image!" );
						Response.StatusCode = ( int )HttpStatusCode.UnsupportedMediaType;
						return Json( errors );
					}

					_imageService.DeleteFile( item );

					var iterator = 1;

					var path = Path.Combine( item.Library.Directory(), Path.GetFileName( model.File.FileName ) );
					var fileNameWithoutExtension = Path.GetFileNameWithoutExtension( path );
					var extension = Path.GetExtension( path );

					while( System.IO.File.Exists( path ) )
					{
						var newFileName = String.Format( "{0}({1})", fileNameWithoutExtension, iterator++ );
						path = Path.Combine( item.Library.Directory(), newFileName + extension );
					}

					model.File.SaveAs( path );


					var image = Image.FromStream( model.File.InputStream );
					item.Width = image.Width;
					item.Height = image.Height;

					item.FileName = Path.GetFileName( path );
					// A replacement file also replaces the Title taken from the model earlier with
					// one derived from the uploaded file name.
					item.Title = model.File.FileName.TitleFromFileName( );
					item.Extension = Path.GetExtension( model.File.FileName );
					image.Dispose();
				}

				_imageService.Save( item );

				WriteJson( );
				return Json( 1 );
			}
			
			Response.StatusCode = ( int )HttpStatusCode.UnsupportedMediaType;
			return Json( errors );
		}

		public ActionResult ChangePhoto( ProfileImageInput input )
		{
			var user = _userService.GetById( input.ID );
			var errors = new Dictionary<string, string>( );
			// Only the profile's owner, or a member of either administrator role name, may change
			// the photo. An unknown ID or any other caller falls through to an empty error
			// dictionary with status 415.
			if( user != null && ( user.UserName == User.Identity.Name || User.IsInRole( "Administrator" ) || User.IsInRole( "Administrators" ) ) )
			{
				// Each user's photos go into a library titled with their user name. That library
				// is created on first use with application scope.
				var library = _libraryService.GetByTitleForUser( user.UserName );
				if( library == null )
				{
					library = new Library( )
					{
						ApplicationName = "solnoro/Users",
						Title = user.UserName,
						LibraryScope = LibraryScope.eApplication,
						Type = MediaType.eImage
					};
					_libraryService.Save( library );
				}

				// Photo is read without a null check, so the request must include a file.
				if( input.Photo.ContentLength > _imageService.Settings.MaxAllowedSize )
					errors.Add( "MaxSize", "This file is larger then is allowed!" );
				var extensionsArray = _imageService.Settings.AllowedExtensions.Split( ',' );
				var isValidExtension = false;

				foreach( var allowedExtension in extensionsArray )
				{
					if( input.Photo.FileName.ToLower().EndsWith( allowedExtension ) )
						isValidExtension = true;
				}

				if( !isValidExtension )
				{
					errors.Add( "NoImage", "This is not image!" );
				}

				if( errors.Count == 0 )
				{
					var iterator = 1;

					var path = Path.Combine( library.Directory( ), Path.GetFileName( input.Photo.FileName ) );
					var fileNameWithoutExtension = Path.GetFileNameWithoutExtension( path );
					var extension = Path.GetExtension( path );

					while( System.IO.File.Exists( path ) )
					{
						var newFileName = String.Format( "{0}({1})", fileNameWithoutExtension, iterator++ );
						path = Path.Combine( library.Directory( ), newFileName + extension );
					}

					input.Photo.SaveAs( path );

					Image image = Image.FromStream( input.Photo.InputStream );
					var item = new ImageItem
					{
						FileName = Path.GetFileName( path ),
						Title = input.Photo.FileName.TitleFromFileName( ),
						Extension = Path.GetExtension( input.Photo.FileName ),
						CreatedBy = User.Identity.Name,
						Width = image.Width,
						Height = image.Height,
						Library = library
					};
					image.Dispose();
					_imageService.Save( item );
					// Once the item is saved, it becomes the user's avatar. The reply carries
					// item.ID as src, and WriteJson is not called on this path.
					user.Avatar = item;
					_userService.Save( user );

					return Json( new { src = item.ID } );
				}
			}
			Response.StatusCode = ( int )HttpStatusCode.UnsupportedMediaType;
			return Json( errors );
		}

		/// <summary>
		/// The role check applies only when WriteJson is requested as an action. Calls from Upload
		/// and Edit are plain method calls and bypass the attribute.
		/// </summary>
		[Authorize( Roles = "Administrator,Administrators,Radnik" )]
		public JDocument WriteJson( )
		{
			// The path is fixed relative to the site root. The null and empty checks below return
			// null without writing anything.
			var path = Server.MapPath( "/Areas/Solnoro/Scripts/App/images/json/data.json" );
			if( path == null ) return null;
			if( path.Length == 0 )
			{
				return null;
			}
			else
			{
				var images = _imageService.GetAll();
				var json = new JDocument();

				foreach( var image in images )
				{
					// Each image becomes one member keyed by its GuidID. Thumb and image both
					// point at the original file under the library's ID folder, for example
					// ../../_content/_media/{libraryId}/cat.png. The member also holds the title
					// and, as folder, the library title.
					var jsonObject =
						new JObject( new[]
						{
							new JObjectMember( "thumb", new JString( "../../_content/_media/" + image.Library.ID + "/" + image.FileName ) ),
							new JObjectMember( "image", new JString( "../../_content/_media/" + image.Library.ID + "/" + image.FileName ) ),
							new JObjectMember( "title", new JString( image.Title ) ),
							new JObjectMember( "folder", new JString( image.Library.Title ) )
						} );

					json.Add( image.GuidID.ToString( ), jsonObject );
				}

				// The whole file is rebuilt from GetAll on every call, so its size follows the
				// total number of images.
				json.Save( path );
			
				return json;
			}
		}
	}
}
