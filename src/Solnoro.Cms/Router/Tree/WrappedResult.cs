namespace Solnoro.Cms.Router.Tree
{
    /// <summary>
    /// A result wrapped in an object.
    /// </summary>
    public class WrappedResult<T>
    {
        public WrappedResult(T value)
        {
            Value = value;
        }

        /// <summary>
        /// Set only by the constructor, so the value never changes after creation.
        /// </summary>
        public T Value { get; private set; }
    }
}
