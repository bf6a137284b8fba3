namespace Solnoro.Cms.Router.Tree
{
    /// <summary>
    /// A result wrapped in an object.
    /// </summary>
    public class d<T>
    {
        public d(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
