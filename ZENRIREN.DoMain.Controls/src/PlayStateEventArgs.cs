/*
 * Event data for PlayButton.Play, carrying the IsPlay value after the click.
 */
using System;

namespace ZENRIREN.DoMain.Controls
{
    public class PlayStateEventArgs : EventArgs
    {
        public bool IsPlay { get; set; }
    }
}
