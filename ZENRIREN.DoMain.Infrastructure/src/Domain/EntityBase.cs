namespace ZENRIREN.DoMain.Infrastructure.Domain
{
    /// <summary>
    /// Entity keyed by an Id of type T. Validate passes unless a subclass says otherwise.
    /// </summary>
    public abstract class EntityBase<T>
    {
        public T Id { get; set; }

        protected virtual bool Validate()
        {
            return true;
        }
    }
}
