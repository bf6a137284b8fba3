/*
 * Handles document files for libraries: downloading a stored file, uploading new ones and
 * replacing or relabelling existing ones. Uploads are checked against the size limit and
 * comma-separated extension list in DocumentService settings, written into the library's directory
 * under a name that does not collide, and recorded through DocumentService; a .zip upload is
 * unpacked and each entry recorded separately. Validation failures return status 415 with a JSON
 * list of key/value errors, and success returns JSON 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Mvc;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Documents;
using Solnoro.Framework.Extensions;
using Solnoro.Framework.IO;
using Solnoro.WebApp.Areas.Solnoro.Models.Documents;
using Solnoro.WebApp.Areas.Solnoro.Models.Validation;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
  public class DocumentController : Controller
  {

    private readonly LibraryService _libraryService;
    private readonly LabelService _labelService;
    private readonly DocumentService _service;

    public DocumentController(DocumentService service, LibraryService libraryService, LabelService labelService)
    {
      _service = service;
      _libraryService = libraryService;
      _labelService = labelService;
    }

    public FileResult Download(Guid id)
    {
      var doc = _service.GetById(id);

      // The stored path is relative to the library's collection folder; the download name sent to
      // the browser is the document's FileName and the content type comes from its extension.
      var path = MediaService.GetCollectionPath(doc.Library);
      var filePath = Path.Combine(path, doc.FilePath);

      return File(filePath, MimeType.GetMimeType(doc.Extension), doc.FileName);
    }

    [HttpPost]
    public ActionResult Upload(DocumentUploadModel model)
    {
      List<ErrorModel> errors = new List<ErrorModel>();
      // Size and extension checks both run, so one request can collect both errors.
      if (model.File != null && model.File.ContentLength > _service.Settings.MaxAllowedSize)
      {
        errors.Add(new ErrorModel
        {
          Key = "MaxSize",
          Value = "This file is larger then is allowed!"
        });
      }

      var allowedExtensions = _service.Settings.AllowedExtensions.Split(',');
      var bo = false;
      // Each setting entry is a plain suffix test on the uploaded name; with a setting of pdf,docx
      // the name a.pdf passes. When no file is posted, bo stays false and the NoDoc error is
      // added.
      foreach (var item in allowedExtensions)
      {
        if (model.File != null && model.File.FileName.EndsWith(item))
          bo = true;
      }
      if (!bo)
      {
        errors.Add(new ErrorModel
        {
          Key = "NoDoc",
          Value = "This is not document!"
        });
      }
      if (errors.Count == 0)
      {
        if (model.File != null)
        {
          var library = _libraryService.GetById(model.LibraryID);
          
          var count = 1;
          var fileName = Path.Combine(library.Directory(), Path.GetFileName(model.File.FileName));
          var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
          var extension = Path.GetExtension(fileName);
          // Appends a counter until the name is free: if report.pdf exists it tries report(1).pdf,
          // then report(2).pdf, always building from the original base name.
          while (System.IO.File.Exists(fileName))
          {
            var tempFileName = string.Format("{0}({1})", fileNameWithoutExtension, count++);
            fileName = Path.Combine(library.Directory(), tempFileName + extension);
          }
          model.File.SaveAs(fileName);

          // Only an exact lower-case .zip extension is unpacked; the archive is saved first and
          // extracted into the same library directory.
          if (extension == ".zip")
          {
            var zipFiles = ArchiveHelper.Extract(fileName, library.Directory(), null, true);
            DocumentItem document;
            foreach (var zipFile in zipFiles)
            {
              var zipFileExtension  = Path.GetExtension(zipFile);
              var zipFileName = Path.GetFileName(zipFile);
              document = new DocumentItem
              {
                FileName = zipFileName,
                Title = zipFileName.TitleFromFileName(),
                Extension = zipFileExtension,
                CreatedBy = User.Identity.Name,
                Library = library
              };

              // Each extracted entry is saved as a document only if it matches an allowed
              // extension.
              bo = true;
              foreach (var item in allowedExtensions)
              {
                if (zipFile.EndsWith(item))
                {
                  bo = false;
                  _service.Save(document);
                  break;
                }
              }
              // A non-matching entry has its file and record removed and the request stops with
              // 415; entries processed earlier in the loop stay saved.
              if (bo)
              {
                _service.DeleteFile(document);
                _service.DeleteDocument(document);
                errors.Add(new ErrorModel
                {
                  Key = "NoDoc",
                  Value = "This is not document!"
                });

                Response.StatusCode = (int)HttpStatusCode.UnsupportedMediaType;
                return Json(errors);
              }
            }
           }
          else
          {
            var document = new DocumentItem
            {
              FileName = Path.GetFileName(fileName),
              Title = model.File.FileName.TitleFromFileName(),
              Extension = Path.GetExtension(model.File.FileName),
              CreatedBy = User.Identity.Name,
              Library = library
            };
            _service.Save(document);
          }
          
      }
        return Json(1);
      }
      Response.StatusCode = (int)HttpStatusCode.UnsupportedMediaType;
      return Json(errors);
    }

    [HttpPost]
    public ActionResult Edit(DocumentEditModel model)
    {
      List<ErrorModel> errors = new List<ErrorModel>();
      // The size check applies only when a replacement file is posted; title and labels can be
      // edited without one.
      if (model.File != null)
      if (model.File.ContentLength > _service.Settings.MaxAllowedSize)
        errors.Add(new ErrorModel { Key = "MaxSize", Value = "The image must be less than 3MB" });
      var allowedExtensions = _service.Settings.AllowedExtensions.Split(',');

      if (errors.Count == 0)
      {
        var document = _service.GetById(model.ID);
        document.Title = model.Title;

        // A null Labels list leaves existing labels untouched; any other list, even an empty one,
        // replaces them, with each id parsed as a Guid.
        if (model.Labels != null)
        {
          document.Labels.Clear();
          foreach (var label in model.Labels)
            document.Labels.Add(_labelService.GetById(new Guid(label)));
        }

        if (model.File != null)
        {
          var bo = false;
          foreach (var item in allowedExtensions)
          {
            if (model.File.FileName.EndsWith(item))
              bo = true;
          }
          if (!bo)
          {
            errors.Add(new ErrorModel
            {
              Key = "NoDoc",
              Value = "This is not document!"
            });

            Response.StatusCode = (int)HttpStatusCode.UnsupportedMediaType;
            return Json(errors);
          }

          // The old file is deleted only after the new name passes the extension check, and before
          // the new file is written.
          _service.DeleteFile(document);

          var count = 1;
          var fileName = Path.Combine(document.Library.Directory(), Path.GetFileName(model.File.FileName));
          var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
          var extension = Path.GetExtension(fileName);
          while (System.IO.File.Exists(fileName))
          {
            var tempFileName = string.Format("{0}({1})", fileNameWithoutExtension, count++);
            fileName = Path.Combine(document.Library.Directory(), tempFileName + extension);
          }
          model.File.SaveAs(fileName);

          // The stored name may carry a (n) suffix, while Title and Extension come from the name
          // the client sent.
          document.FileName = Path.GetFileName(fileName);
          document.Title = model.File.FileName.TitleFromFileName();
          document.Extension = Path.GetExtension(model.File.FileName);
        }
        _service.Save(document);

        return Json(1);
      }
      Response.StatusCode = (int)HttpStatusCode.UnsupportedMediaType;
      return Json(errors);
    }
  }
}
