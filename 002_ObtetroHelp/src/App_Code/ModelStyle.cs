/*
 * Holds the five values of one style record in private fields, exposed through plain get/set
 * properties with no validation. Until a property is set, its numbers read as 0 and its strings as
 * null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obtetro.Help.App_Code
{
    public class ModelStyle
    {
        #region variable define
        private int m_ModelStyleID;
        private int m_WebItemID;
        /// <summary>
        /// Declared as a byte, so StyleNo can hold only 0 to 255; a larger number must be cast
        /// explicitly and wraps when it is.
        /// </summary>
        private byte m_StyleNo;
        private string m_StyleCode;
        private string m_TableColumn;
        #endregion

        public ModelStyle()
        {
        }

        public int ModelStyleID
        {
            get { return m_ModelStyleID; }
            set { m_ModelStyleID = value; }
        }
        public int WebItemID
        {
            get { return m_WebItemID; }
            set { m_WebItemID = value; }
        }
        public byte StyleNo
        {
            get { return m_StyleNo; }
            set { m_StyleNo = value; }
        }
        public string StyleCode
        {
            get { return m_StyleCode; }
            set { m_StyleCode = value; }
        }
        public string TableColumn
        {
            get { return m_TableColumn; }
            set { m_TableColumn = value; }
        }
    }
}
