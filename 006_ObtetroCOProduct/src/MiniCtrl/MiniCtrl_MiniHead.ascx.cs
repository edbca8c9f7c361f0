/*
 * Header user control; its load handler is empty and runs nothing.
 */
using System;
using System.Web.UI;

namespace Obtetro.COProduct.MiniCtrl
{
    public class MiniCtrl_MiniHead : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
