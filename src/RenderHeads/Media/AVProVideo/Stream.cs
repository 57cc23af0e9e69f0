/*
 * Abstract description of a media stream: its width, height, bandwidth and URL, plus lists of
 * chunks and of child streams in both "All" and plain forms. Chunk carries only a name. The
 * protected constructor limits creation to subclasses.
 */
namespace RenderHeads.Media.AVProVideo
{
    public abstract class Stream
    {
        public struct Chunk
        {
            public string name;
        }

        protected Stream()
        {
        }

        public abstract int Width { get; }

        public abstract int Height { get; }

        public abstract int Bandwidth { get; }

        public abstract string URL { get; }

        public abstract System.Collections.Generic.List<Chunk> GetAllChunks();

        public abstract System.Collections.Generic.List<Chunk> GetChunks();

        public abstract System.Collections.Generic.List<Stream> GetAllStreams();

        public abstract System.Collections.Generic.List<Stream> GetStreams();
    }
}
