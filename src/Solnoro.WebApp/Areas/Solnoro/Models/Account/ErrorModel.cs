namespace Solnoro.WebApp.Areas.Solnoro.Models.Account
{
    /// <summary>
    /// The errors of an input that failed validation.
    /// </summary>
    public class ErrorModel<T>
    {
        public ErrorModel(T errors)
        {
            Errors = errors;
        }

        public T Errors { get; private set; }
    }
}
