/*
 * Detail library model, with the same members as LibraryListModel.
 */
using Solnoro.Cms.Media;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Libraries
{
    public class LibraryModel : LibraryListModel
    {
    }
}
