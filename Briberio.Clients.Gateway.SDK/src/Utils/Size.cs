namespace Briberio.Clients.Gateway.SDK.Utils
{
    /// <summary>
    /// Width and height in pixels
    /// </summary>
    public struct Size
    {
        public Size(int aWidth, int aHeight)
        {
            Width = aWidth;
            Height = aHeight;
        }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
