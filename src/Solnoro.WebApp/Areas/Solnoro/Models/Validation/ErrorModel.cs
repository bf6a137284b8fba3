/*
 * Holds one validation error as a key and value pair.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Validation
{
    public class ErrorModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
