/*
 * Serializable snapshot of a form's normal size, location and window state. The form constructor
 * reads them and ApplySettings writes them back. The public properties and the parameterless
 * constructor let a serializer rebuild an instance. A zero size or a zero location means not set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AgentClient.App.Forms;
using AgentClient.Core.Annotations;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App
{
    [Serializable]
    public class WindowSetting
    {
        private Size size;
        private Point location;
        private FormWindowState formWindowState;

        [UsedImplicitly]
        public WindowSetting()
        {
            size = new Size( 0, 0 );
            location = new Point( 0, 0 );
            formWindowState = FormWindowState.Normal;
        }

        internal WindowSetting( Form form )
        {
            ReadSettings( form );
        }

        private void ReadSettings( Form form )
        {
            formWindowState = form.WindowState;

            switch ( formWindowState )
            {
                case FormWindowState.Normal:
                {
                    location = form.Location;
                    size = form.Size;
                    break;
                }
                default:
                {
                    // For a maximized or minimized form, the normal bounds come from
                    // RestoreBounds. If RestoreBounds is empty, the state is kept but size and
                    // location stay zero.
                    var normalBounds = form.RestoreBounds;

                    if ( normalBounds == Rectangle.Empty ) return;

                    location = normalBounds.Location;
                    size = normalBounds.Size;

                    break;
                }
            }
        }

        internal void ApplySettings( Form form )
        {
            // A zero size, such as one from the parameterless constructor or an empty
            // RestoreBounds, leaves the form's current size.
            if ( size != new Size( 0, 0 ) ) 
            {
                form.Size = size;
            }

            bool isFormOnScreen = FormHelper.IsFormOnScreen( new Rectangle(location, size ) );

            // A location is applied only when it is non-zero and on screen, so a window saved
            // exactly at (0,0) also keeps the form's own start position.
            if ( location != new Point( 0, 0 ) && isFormOnScreen ) 
            {
                form.Location = location;
            }
            else
            {
                Logger.InfoM("Form moved from offscreen to primary screen: {0}", form.Name);
            }

            form.WindowState = formWindowState;
        }

        public Size Size
        {
            set
            {
                size = value;
            }
            get
            {
                return size;
            }
        }

        public Point Location
        {
            set
            {
                location = value;
            }
            get
            {
                return location;
            }
        }

        public FormWindowState FormWindowState
        {
            set
            {
                formWindowState = value;
            }
            get
            {
                return formWindowState;
            }
        }
    }
}
