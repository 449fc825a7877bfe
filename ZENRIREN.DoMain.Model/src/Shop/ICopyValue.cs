namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// Copies the values of another instance into this one.
    /// </summary>
    public interface ICopyValue<T>
    {
        void CopyValue(T value);
    }
}
