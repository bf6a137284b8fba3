/*
 * Serves and stores video files for media libraries. Stream finds a saved item's file under its
 * library's collection path and returns it. Upload and Edit check size and extension against the
 * video service settings, pick a free name in the library directory, save the file and persist a
 * VideoItem. Upload also unpacks zip archives and registers each acceptable entry. Both answer
 * JSON 1 on success, or status 415 with a list of ErrorModel entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Mvc;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Video;
using Solnoro.Cms.Users.Core;
using Solnoro.Framework.Extensions;
using Solnoro.Framework.IO;
using Solnoro.WebApp.Areas.Solnoro.Models.Videos;
using Solnoro.WebApp.Areas.Solnoro.Models.Validation;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
    public class VideoController : Controller
    {

        private readonly LibraryService _libraryService;
        private readonly UserService _userService;
        private readonly Cms.Classifications.Core.LabelService _labelService;
        private readonly VideoService _videoService;


        public VideoController(VideoService videoService, LibraryService libraryService, UserService userService, Cms.Classifications.Core.LabelService labelService)
        {
            _videoService = videoService;
            _libraryService = libraryService;
            _userService = userService;
            _labelService = labelService;
        }

        /// <summary>
        /// The full path joins the library's collection directory and the item's stored FilePath;
        /// the stored extension picks the MIME type, and FileName becomes the download name.
        /// </summary>
        public FileResult Stream(Guid id)
        {
            VideoItem videoItem = _videoService.GetById(id);
            string directory = MediaService.GetCollectionPath(videoItem.Library);
            string path = Path.Combine(directory, videoItem.FilePath);
            Response.Headers.Add("Content-Type", "video/mp4");
            return File(path, MimeType.GetMimeType(videoItem.Extension), videoItem.FileName);
        }
        [HttpPost]
        public ActionResult Upload(VideoUploadModel model)
        {
            var errorList = new List<ErrorModel>();
            // A missing file skips the size check but still fails the extension check below, since
            // no extension can match, so an empty post gets a 415.
            if(model.File != null && model.File.ContentLength > _videoService.Settings.MaxAllowedSize)
                errorList.Add(new ErrorModel { Key = "MaxSize", Value = "This file is larger then is allowed!" });

            // Settings hold extensions as one comma-separated string, and each piece is matched
            // with EndsWith against the lower-cased file name, so an entry ".mp4" matches
            // "Clip.MP4".
            string[] allowedExtensions=_videoService.Settings.AllowedExtensions.Split(',');

            bool isValidExtensions = false;
            foreach (var extension in allowedExtensions)
            {
                if (model.File != null && model.File.FileName.ToLower().EndsWith(extension))
                    isValidExtensions = true;
            }

            if (!isValidExtensions)
            {
                errorList.Add(new ErrorModel { Key = "Video", Value = "This is not image!" });
            }
            if (errorList.Count == 0)
            {
                if (model.File != null)
                {
                    Library library = _libraryService.GetById(model.LibraryID);
                    int i = 1;
                    // Path.GetFileName drops any directory part sent with the posted name and
                    // keeps only the name.
                    string filePath = Path.Combine(library.Directory(), Path.GetFileName(model.File.FileName));

                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                    string extension = Path.GetExtension(filePath);
                    // Counts up until a name is free: with clip.mp4 and clip(1).mp4 present, the
                    // loop tries clip(1).mp4, then settles on clip(2).mp4.
                    while (System.IO.File.Exists(filePath))
                    {
                        string tempFileName = String.Format("{0}({1})", fileName, i++);
                        filePath = Path.Combine(library.Directory(), tempFileName + extension);

                    }
                    model.File.SaveAs(filePath);

                    // A .zip upload is saved first and then extracted into the same library
                    // directory, and its entries, not the archive, become video items.
                    if (extension.ToLower() == ".zip")
                    {
                        IList<string> files = ArchiveHelper.Extract(filePath, library.Directory());
                        foreach (var file in files)
                        {
                            // Each extracted entry is checked again against the extension list and
                            // size limit; a failing entry is deleted from disk and skipped instead
                            // of failing the whole upload.
                            if (!Array.Exists(allowedExtensions, x => file.ToLower().EndsWith(x)) || new FileInfo(file).Length > _videoService.Settings.MaxAllowedSize)
                            {
                                System.IO.File.Delete(file);
                                continue;
                            }

                            VideoItem videoItem = new VideoItem { FileName = Path.GetFileName(file), Title = Path.GetFileName(file).TitleFromFileName(), Extension = Path.GetExtension(file), CreatedBy = User.Identity.Name, Library = library };
                            _videoService.Save(videoItem);

                        }
                    }
                    else
                    {
                        // FileName is the saved, possibly renamed file, while Title and Extension
                        // come from the posted name, so clip(2).mp4 still gets the title built
                        // from clip.mp4.
                        VideoItem videoItem = new VideoItem { FileName = Path.GetFileName(filePath), Title = model.File.FileName.TitleFromFileName(), Extension = Path.GetExtension(model.File.FileName), CreatedBy = User.Identity.Name, Library = library };
                        _videoService.Save(videoItem);
                    }
                }

                return Json(1);
            }

            Response.StatusCode = (int)HttpStatusCode.UnsupportedMediaType;
            return Json(errorList);
        }

        /// <summary>
        /// Changes the title, labels and optionally the file of an existing item. Only the size
        /// check can send the request to the 415 at the end; an extension failure returns early
        /// inside the file branch.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(VideoEditInput model)
        {
            var errorList = new List<ErrorModel>();
            if (model.File != null && model.File.ContentLength > _videoService.Settings.MaxAllowedSize)
                errorList.Add(new ErrorModel { Key = "MaxSize", Value = "The video must be less than 3MB" });

            string[] allowedExtensions = _videoService.Settings.AllowedExtensions.Split(',');


            if (errorList.Count == 0)
            {
            VideoItem videoItem = _videoService.GetById(model.ID);
            videoItem.Title = model.Title;
                // A null Labels list keeps the current labels, and an empty list clears them. Each
                // id must be a Guid string, because new Guid throws on any other format.
                if (model.Labels != null)
                {
                    videoItem.Labels.Clear();
                    foreach (var labelId in model.Labels)
                    {
                        videoItem.Labels.Add(_labelService.GetById(new Guid(labelId)));
                    }
                }
            if (model.File != null)
            {
                bool isValidExtensions=false;
                foreach (var allowedExtension in allowedExtensions)
                {
                    if (model.File.FileName.ToLower().EndsWith(allowedExtension))
                        isValidExtensions = true;
                }

                // This return comes before DeleteFile and Save, so the old file stays, and the
                // title and label changes made above are not saved.
                if (!isValidExtensions)
                {
                    errorList.Add(new ErrorModel { Key = "NoVideo", Value = "This is not video!" });
                    Response.StatusCode = (int) HttpStatusCode.UnsupportedMediaType;
                    return Json(errorList);
                }

                _videoService.DeleteFile(videoItem);

                //save new file
                int i = 1;
                string filePath = Path.Combine(videoItem.Library.Directory(), Path.GetFileName(model.File.FileName));

                string fileName = Path.GetFileNameWithoutExtension(filePath);
                string extension = Path.GetExtension(filePath);
                // Uses the same counter naming as Upload, in the item's own library directory.
                while (System.IO.File.Exists(filePath))
                {
                    string tempFileName = String.Format("{0}({1})", fileName, i++);
                    filePath = Path.Combine(videoItem.Library.Directory(), tempFileName + extension);

                }
                    model.File.SaveAs(filePath);
                videoItem.FileName = Path.GetFileName(filePath);
                    videoItem.Title = model.Title;
                    videoItem.Extension = Path.GetExtension(model.File.FileName);
                }

                // One Save persists the title, labels and any new file name together.
                _videoService.Save(videoItem);

                return Json(1);
            }

            Response.StatusCode = (int)HttpStatusCode.UnsupportedMediaType;
            return Json(errorList);
        }
    }
}
