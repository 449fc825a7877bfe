/*
 * Extends the untyped presenter with AddShopEvent, so a subclass can announce a ShopPlatform to
 * listeners. AddShopCommand receives that platform as its parameter.
 */
using System;
using ZENRIREN.DoMain.Presentation.Model;

namespace ZENRIREN.DoMain.Presentation.Shop
{
    /// <summary>
    /// Wraps the ShopPlatform handed to OnAddShopComplate so AddShopEvent handlers can read it.
    /// </summary>
    public class AddShopEventArgs : EventArgs
    {
        public AddShopEventArgs(ShopPlatform shopPlatform)
        {
            this.ShopPlatform = shopPlatform;
        }
        public ShopPlatform ShopPlatform { get; set; }
    }
    public abstract class ShopListBasePresenter : Presenter
    {
        public event EventHandler<AddShopEventArgs> AddShopEvent;
        /// <summary>
        /// Raises AddShopEvent only when a handler is attached; otherwise the call does nothing.
        /// </summary>
        public virtual void OnAddShopComplate(ShopPlatform shopPlatform)
        {
            if (this.AddShopEvent != null)
            {
                AddShopEvent(this, new AddShopEventArgs(shopPlatform));
            }
        }
        public PPCommand<ShopPlatform> AddShopCommand { get; set; }
        public PPCommand<string> OrderShopCommand { get; set; }
        public PPCommand ExitCommand { get; set; }
    }
}
