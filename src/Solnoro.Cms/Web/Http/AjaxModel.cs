/*
 * Wraps a value of any type as Data, which only the constructor sets.
 */
namespace Solnoro.Cms.Web.Http
{
    public class AjaxModel<T>
    {
        public AjaxModel(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
