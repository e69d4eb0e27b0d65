namespace n3rConverter
{
    /// <summary>
    /// Background bitmap of the converted video, as handed to UserPsapi.BitmapOperationEx:
    /// command 1 sets fileName at (xPosition, yPosition) with the mask colour and transparency
    /// (0-100), command 0 clears it.
    /// </summary>
    public class BitmapOpe
    {
        public int id;
        public int command;
        public string fileName;
        public int xPosition;
        public int yPosition;
        public int maskColor;
        public int transparency;

        /// <summary>
        /// Copies the values of src into this object.
        /// </summary>
        public void SetMember(BitmapOpe src)
        {
            if (src != null)
            {
                id = src.id;
                command = src.command;
                fileName = src.fileName;
                xPosition = src.xPosition;
                yPosition = src.yPosition;
                maskColor = src.maskColor;
                transparency = src.transparency;
            }
        }

        /// <summary>
        /// Copies the values of this object into dst (made when null).
        /// </summary>
        public void GetMember(ref BitmapOpe dst)
        {
            if (dst == null)
            {
                dst = new BitmapOpe();
            }
            dst.SetMember(this);
        }
    }

    /// <summary>
    /// Title text of the converted video.
    /// </summary>
    public class TitleOpe
    {
        public string textString;

        public void SetMember(TitleOpe src)
        {
            if (src != null)
            {
                textString = src.textString;
            }
        }

        public void GetMember(ref TitleOpe dst)
        {
            if (dst == null)
            {
                dst = new TitleOpe();
            }
            dst.SetMember(this);
        }
    }
}
