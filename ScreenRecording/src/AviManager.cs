using AgentClient.CrossCutting.DllImports;
using System;
using System.Collections;
using System.Drawing;

namespace ScreenRecording
{
    internal class AviManager
    {
        /// <summary>
        /// Open modes passed to AVIFileOpen: read-write for an existing file, create-and-write for
        /// a new one.
        /// </summary>
        private const int OfReadwrite = 2;
        private const int OfCreatewrite = 4097;

        internal AviManager(string fileName, bool open)
        {
            this.streams = new ArrayList();
            // Initialised before the name check, so even an instance without a file needs Close to
            // balance this call.
            DllImportAvifil32.AVIFileInit();

            // With no file name no file is opened and aviFile stays 0.
            if (string.IsNullOrEmpty(fileName)) return;
            
            int hr = (open) ? DllImportAvifil32.AVIFileOpen(ref aviFile, fileName, OfReadwrite, 0) : DllImportAvifil32.AVIFileOpen(ref aviFile, fileName, OfCreatewrite, 0);
            
            // A nonzero HRESULT is reported with its raw value in the message.
            if (hr != 0) 
                throw new Exception("Exception in AVIFileOpen: "+hr);
        }

        internal VideoStream AddVideoStream(bool isCompressed, Double frameRate, Bitmap firstFrame)
        {
            VideoStream aviStream = new VideoStream( aviFile, isCompressed, frameRate, firstFrame );
            this.streams.Add(aviStream);
            return aviStream;
        }

        /// <summary>
        /// Releases every stream before the file, then ends the library session; any failure during
        /// this is swallowed.
        /// </summary>
        internal void Close()
        {
            try
            {
                foreach (object current in this.streams)
                {
                    AviStream aviStream = (AviStream)current;
                    aviStream.Close();
                }
                DllImportAvifil32.AVIFileRelease(aviFile);
                DllImportAvifil32.AVIFileExit();
            }
            catch (Exception){}
        }

        readonly int aviFile;
        private readonly ArrayList streams;
    }

    public abstract class AviStream
    {
        protected AviStream()
        {
            this.WriteCompressed = false;
        }

        protected int AviFile;
        protected IntPtr AviStream2;
        protected IntPtr CompressedStream;
        public bool WriteCompressed;

        internal void Close()
        {
            // The compressed stream exists only when writing compressed, so it is released only
            // then; the base stream is always released.
            if( this.WriteCompressed )
                DllImportAvifil32.AVIStreamRelease( this.CompressedStream );
            DllImportAvifil32.AVIStreamRelease( this.AviStream2 );
        }
    }
}
