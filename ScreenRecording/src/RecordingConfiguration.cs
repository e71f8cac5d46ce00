using System.Drawing;

namespace ScreenRecording
{
    /// <summary>
    /// Store the configuration for video creating.
    /// </summary>
    public class RecordingConfiguration
    {
        private readonly Rectangle regionSelection;

        private readonly long imagequality;
        private readonly bool allScreens;
        
        private readonly bool recordMouse;
        private readonly bool recordColor;
        private readonly bool pixelateTaskbarActive;

        private readonly bool recordMousetrack;
        private readonly Color mousetrackColor;
        private readonly int mousetrackThickness;

        /// <summary>
        /// Creates an object for storing the preferences
        /// of recording a new video.
        /// </summary>
        /// <param name="framerate">Screenshots per second</param>
        /// <param name="imagequality">Quality from 0 to 100 (Integer).
        /// 100 is the best possible quality</param>
        public RecordingConfiguration(int framerate, long imagequality, ApplicationList applicationList, 
            bool allScreens, Rectangle selectedRegion, bool recordMouse, bool recordColor, bool pixelateTaskbarActive,
            bool recordMousetrack, Color mousetrackColor, int mousetrackThickness)
        {
            this.applicationList = applicationList;
            this.allScreens = allScreens;
            this.recordMouse = recordMouse;
            this.recordColor = recordColor;
            this.pixelateTaskbarActive = pixelateTaskbarActive;
            this.recordMousetrack = recordMousetrack;
            this.mousetrackColor = mousetrackColor;
            this.mousetrackThickness = mousetrackThickness;
            this.framerate = framerate;
            this.imagequality = imagequality;

            // A region with any negative coordinate or size is ignored and the default empty
            // rectangle is kept, so RegionSelection is all zeros.
            if (selectedRegion.X >= 0 && selectedRegion.Y >= 0
                && selectedRegion.Width >= 0 && selectedRegion.Height >= 0)
            {
                this.regionSelection = selectedRegion;
            }
        }

        readonly ApplicationList applicationList;
        internal ApplicationList ApplicationList
        {
            get { return this.applicationList; }
        }

        internal Rectangle RegionSelection
        {
            get { return this.regionSelection; }
        }

        internal long Imagequality
        {
            get { return this.imagequality; }
        }

        internal bool AllScreens
        {
            get { return this.allScreens; }
        }

        internal bool RecordMouse
        {
            get { return this.recordMouse; }
        }

        internal bool RecordColor
        {
            get { return this.recordColor; }
        }

        internal bool PixelateTaskbarActive
        {
            get { return this.pixelateTaskbarActive; }
        }

        internal bool RecordMousetrack
        {
            get { return this.recordMousetrack; }
        }

        internal Color MousetrackColor
        {
            get { return this.mousetrackColor; }
        }

        internal int MousetrackThickness
        {
            get { return this.mousetrackThickness; }
        }

        int framerate;
        /// <summary>
        /// A rate below 1 is raised to 1 on first read and stored, so the screenshot interval is
        /// never a division by zero. Example: 0 becomes 1, which gives 1000 ms between frames.
        /// </summary>
        internal int Framerate
        {
            get
            {
                if (this.framerate < 1)
                {
                    this.framerate = 1;
                }
                return this.framerate;
            }
        }
    }
}
