/*
 * Hands a Bitmap to event handlers; the args keep the reference passed in and expose it read-only,
 * without copying the image.
 */
using System;
using System.Drawing;

namespace AgentClient.Core.CustomEventArgs
{
    public class BitmapEventArgs : EventArgs
    {
        private readonly Bitmap bitmap;

        public BitmapEventArgs(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public Bitmap Bitmap
        {
            get {
                return bitmap;
            }
        }
    }
}
