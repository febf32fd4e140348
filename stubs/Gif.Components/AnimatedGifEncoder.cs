/*
 * Small working replacement for the Gif.Components animated GIF encoder, written for running AViD
 * under Mono. It keeps only the members AViD calls and hands the GIF encoding to
 * SixLabors.ImageSharp.
 */
using System;
using System.Drawing;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Gif;
using SixLabors.ImageSharp.PixelFormats;

namespace Gif.Components
{
    /// <summary>
    /// Writes the frames it is given into one animated GIF file.
    /// </summary>
    public class AnimatedGifEncoder
    {
        #region Fields

        /// <summary>
        /// The open output file, or null before Start and after Finish.
        /// </summary>
        private Stream m_stmOutput;

        /// <summary>
        /// The animation built so far; its root frame is the first frame added.
        /// </summary>
        private Image<Rgba32> m_Image;

        /// <summary>
        /// The delay between frames, in hundredths of a second.
        /// </summary>
        private int m_intDelay;

        /// <summary>
        /// The number of times the animation repeats; 0 loops for ever.
        /// </summary>
        private ushort m_intRepeat;

        #endregion

        #region Methods

        /// <summary>
        /// Opens the output file.
        /// </summary>
        /// <param name="file">The name of the GIF file to write.</param>
        public void Start(string file)
        {
            m_stmOutput = new FileStream(file, FileMode.Create, FileAccess.Write);
        }

        /// <summary>
        /// Sets the delay between frames.
        /// </summary>
        /// <param name="ms">The delay in milliseconds.</param>
        public void SetDelay(int ms)
        {
            m_intDelay = (int)Math.Round(ms / 10.0f);
        }

        /// <summary>
        /// Sets how often the animation repeats.
        /// </summary>
        /// <param name="iter">The repeat count; 0 loops for ever.</param>
        public void SetRepeat(int iter)
        {
            m_intRepeat = (ushort)Math.Max(0, iter);
        }

        /// <summary>
        /// Adds a copy of the image as the next frame.
        /// </summary>
        /// <param name="im">The frame to add.</param>
        public void AddFrame(System.Drawing.Image im)
        {
            Image<Rgba32> frame;
            using (MemoryStream stream = new MemoryStream())
            {
                im.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                frame = SixLabors.ImageSharp.Image.Load<Rgba32>(stream);
            }
            frame.Frames.RootFrame.Metadata.GetGifMetadata().FrameDelay = m_intDelay;

            if (m_Image == null)
            {
                m_Image = frame;
            }
            else
            {
                using (frame)
                {
                    m_Image.Frames.AddFrame(frame.Frames.RootFrame);
                }
            }
        }

        /// <summary>
        /// Writes the animation and closes the file. Does nothing when Start failed.
        /// </summary>
        public void Finish()
        {
            try
            {
                if (m_stmOutput != null && m_Image != null)
                {
                    m_Image.Metadata.GetGifMetadata().RepeatCount = m_intRepeat;
                    m_Image.SaveAsGif(m_stmOutput, new GifEncoder { ColorTableMode = GifColorTableMode.Local });
                }
            }
            finally
            {
                if (m_stmOutput != null)
                {
                    m_stmOutput.Dispose();
                    m_stmOutput = null;
                }
                if (m_Image != null)
                {
                    m_Image.Dispose();
                    m_Image = null;
                }
            }
        }

        #endregion
    }
}
