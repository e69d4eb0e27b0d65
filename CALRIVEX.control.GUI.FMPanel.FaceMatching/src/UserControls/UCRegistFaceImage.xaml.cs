using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// Registers a face picked on a monitor window (as a comparison source, screenClass 0, or from
    /// the face list, screenClass 3): the face is kept as a JPEG under the entered name in the
    /// controller's face folder, with the face matching JPEG quality setting.
    /// </summary>
    public partial class UCRegistFaceImage : Window
    {
        public UCRegistFaceImage()
        {
            InitializeComponent();
        }

        public int screenClass { get; set; }
        public ImageSource imgSrc { get; set; }
        /// <summary>The face comes from a list of faces.</summary>
        public bool bFaceSelectList { get; set; }

        /// <summary>Folder of the registered faces.</summary>
        public static string FaceFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ASM970", "Face"); }
        }

        public void initializeWindow()
        {
            imgFace.Source = imgSrc;
            Title = bFaceSelectList || screenClass == 3 ? "Register face (face list)" : "Register face";
            lblResult.Text = "";
        }

        private void btnRegist_Click(object sender, RoutedEventArgs e)
        {
            string name = txtName.Text.Trim();
            BitmapSource bmp = imgSrc as BitmapSource;
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || bmp == null)
            {
                lblResult.Text = "Enter a name (no \\ / : * ? \" < > |).";
                return;
            }
            try
            {
                Directory.CreateDirectory(FaceFolder);
                string file = Path.Combine(FaceFolder, name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg");
                JpegBitmapEncoder enc = new JpegBitmapEncoder();
                enc.QualityLevel = Math.Max(1, new ClsRegAccess().getRegData(ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_FACE, ClsRegAccess.STR_REG_FACE_JPEGQUAL, 100, 0, 100));
                enc.Frames.Add(BitmapFrame.Create(bmp));
                using (FileStream fs = File.Create(file))
                {
                    enc.Save(fs);
                }
                lblResult.Text = "Registered: " + Path.GetFileName(file);
            }
            catch (Exception ex)
            {
                lblResult.Text = ex.Message;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
