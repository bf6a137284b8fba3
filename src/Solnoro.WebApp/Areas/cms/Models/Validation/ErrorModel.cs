/*
 * Pairs a key with a text value, one per validation error.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Validation
{
    public class ErrorModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
