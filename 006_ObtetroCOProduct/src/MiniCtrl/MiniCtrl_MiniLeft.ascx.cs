/*
 * Left-side user control; its load handler is empty and runs nothing.
 */
using System;
using System.Web.UI;

namespace Obtetro.COProduct.MiniCtrl
{
    public class MiniCtrl_MiniLeft : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
