/*
 * Plain holder for one site file record: its id, image name, file extension and the id of the web
 * item it belongs to. Properties read and write the backing fields directly with no checks, so an
 * unset instance has zero ids and null strings.
 */
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Obtetro.SiteStats.HelperCode;

namespace Obtetro.SiteStats.SysCode
{
    public class SiteFile
    {
        #region Variables
        private int m_SiteFileID;
        private string m_ImgName;
        private string m_FileExt;
        private int m_WebItemID;
        #endregion


        public SiteFile() { }

        #region Properties

        public int SiteFileID
        {
            get { return m_SiteFileID; }
            set { m_SiteFileID = value; }
        }

        public string ImgName
        {
            get { return m_ImgName; }
            set { m_ImgName = value; }
        }

        public string FileExt
        {
            get { return m_FileExt; }
            set { m_FileExt = value; }
        }

        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }

        #endregion
    }
}
