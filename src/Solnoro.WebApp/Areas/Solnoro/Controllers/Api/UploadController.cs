/*
 * Accepts multipart uploads and hands the parts to CmsMultipartFormDataStreamProvider, which is
 * rooted at the _content folder under the application's base directory. Requests that are not
 * multipart are rejected with 415 before anything is read.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.Framework.Extensions;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    public class UploadController : ApiController
    {
        private readonly DocumentService _documentService;
        private readonly ImageService _imageService;
        private readonly LibraryService _libraryService;

        public UploadController(LibraryService libraryService, ImageService imageService, DocumentService documentService)
        {
            _libraryService = libraryService;
            _imageService = imageService;
            _documentService = documentService;
        }

        public Task<HttpResponseMessage> Upload(Guid? libraryId = null)
        {
            if (!Request.Content.IsMimeMultipartContent())
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

            var root = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_content");
            var provider = new CmsMultipartFormDataStreamProvider(root);
            // The continuation runs after the provider has consumed the whole body, so the
            // response is only built once reading ends.
            var task = Request.Content.ReadAsMultipartAsync(provider)
                .ContinueWith(t =>
                {

                    // A faulted or cancelled read becomes a 500 instead of falling through to the
                    // 200 response, which carries no body.
                    if (t.IsFaulted || t.IsCanceled)
                        throw new HttpResponseException(HttpStatusCode.InternalServerError);

                    return Request.CreateResponse(HttpStatusCode.OK);
                });

            return task;
        }
    }
}
