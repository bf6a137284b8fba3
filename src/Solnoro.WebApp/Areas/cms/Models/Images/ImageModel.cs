/*
 * Detail image model, identical to ImageListModel but kept as its own mapping target.
 */
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageModel : ImageListModel
    {
    }
}
