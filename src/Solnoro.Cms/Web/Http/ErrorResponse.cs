/*
 * Wraps errors of any type as Errors, which only the constructor sets.
 */
namespace Solnoro.Cms.Web.Http
{
    public class ErrorResponse<T>
    {
        public ErrorResponse(T errors)
        {
            Errors = errors;
        }

        public T Errors { get; private set; }
    }
}
