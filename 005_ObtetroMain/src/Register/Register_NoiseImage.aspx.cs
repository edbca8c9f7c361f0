/*
 * Serves the captcha image. Each request makes a new four-character code and stores its lower-case
 * form in Session["ImgCode"], where the registration and sign-in handlers compare it. The code is
 * drawn onto the Noise.png background, and the PNG bytes are written as the whole response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace Obtetro.Main.Register
{
    public partial class Register_NoiseImage : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strRndNum;
            strRndNum = RndNum(4);
            // Storing the code lower-cased lets the checks compare it case-insensitively against
            // lower-cased input.
            Session["ImgCode"] = strRndNum.ToLower();
            CreatImage(strRndNum);
        }

        private void CreatImage(string strRndNum)
        {
            // The background file sits in the Register folder under the /Main application path,
            // and backslashes are turned into forward slashes before loading.
            string fname = Server.MapPath("/Main\\")+"\\Register\\" + "Noise.png";
            Bitmap img = new Bitmap(fname.Replace("\\", "/"), true);
            Graphics g = Graphics.FromImage(img);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            g.DrawString(strRndNum, new Font("Arial", 15, FontStyle.Regular, GraphicsUnit.Pixel), new SolidBrush(Color.FromArgb(100, 100, 100)), new PointF(3, 2));
            //输出客户端流
            MemoryStream ms = new MemoryStream();
            img.Save(ms, ImageFormat.Png);
            Response.ClearContent();
            Response.ContentType = "image/Png";
            Response.BinaryWrite(ms.ToArray());
            g.Dispose();
            img.Dispose();
        }
        private string RndNum(int VcodeNum)
        {
            // The 31 symbols leave out 0, 1, I, O and V.
            string Vchar = "2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,J,K,L,M,N,P,Q,R,S,T,U,W,X,Y,Z";
            string[] VcArray = Vchar.Split(',');
            string VNum = "";
            int temp = -1;

            for (int i = 1; i < VcodeNum + 1; i++)
            {
                int t = RndIndex(VcArray.Length);
                // When two neighbouring picks are the same, the whole code is thrown away and
                // rebuilt by recursion, so no symbol ever appears twice in a row.
                if (temp != -1 && temp == t)
                {
                    return RndNum(VcodeNum);
                }
                temp = t;
                VNum += VcArray[t];
            }
            return VNum;
        }
        private int RndIndex(int Max)
        {
            byte[] buf = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(buf);
            }
            // Four random bytes are read as an unsigned 32-bit number, and the remainder by Max
            // gives an index from 0 to Max-1.
            return (int)(BitConverter.ToUInt32(buf, 0) % (uint)Max);
        }
    }
}
