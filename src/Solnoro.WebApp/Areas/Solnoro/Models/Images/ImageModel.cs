/*
 * Image detail model that adds nothing to the list model's members.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageModel : ImageListModel
    {

    }
}
