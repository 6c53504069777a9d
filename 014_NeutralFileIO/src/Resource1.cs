namespace NeutralFileIO
{
    using System.Drawing;
    using System.Resources;

    /// <summary>The images of Resource1.resx: the arrows that expand and collapse the coordinate rows.</summary>
    internal class Resource1
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("NeutralFileIO.Resource1", typeof(Resource1).Assembly);

        internal static Bitmap up
        {
            get { return (Bitmap)ResourceManager.GetObject("up"); }
        }

        internal static Bitmap down
        {
            get { return (Bitmap)ResourceManager.GetObject("down"); }
        }
    }
}
