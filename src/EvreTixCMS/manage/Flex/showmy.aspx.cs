/*
 * Loads an album page by its "id" query value, then loads its class and template. When the page's
 * stored U_PageUrl contains "|", the preview image shows the path after it, relative to the site
 * root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;


public partial class manage_Flex_span : CustomerPageAction
{
    protected EvreTix.BLL.B_MuPage tll=new EvreTix.BLL.B_MuPage();
    protected EvreTix.BLL.B_MuClass cll=new EvreTix.BLL.B_MuClass();
    protected EvreTix.BLL.B_MuTemp temp=new EvreTix.BLL.B_MuTemp();
    protected void Page_Load(object sender, EventArgs e)
    {
        function.AccessRulo();
        B_Admin adminBll = new B_Admin();
        adminBll.CheckIsLogin();
        if (Request.QueryString["id"] != null)
        {
            int ID = DataConverter.CLng(Request.QueryString["id"]);
            EvreTix.Model.M_MuPage mu = tll.GetSelect(ID);
            int U_Class = mu.U_Class;
            cll.GetSelect(U_Class);
            EvreTix.Model.M_MuTemp mut=temp.GetSelect(mu.U_Tid);
            string Mu_Guige = mut.Mu_Guige;
            string U_PageUrl = mu.U_PageUrl;
            string[] Array2;
            if (U_PageUrl != "" && U_PageUrl.IndexOf("|") > -1)
            {
                Array2 = U_PageUrl.Split('|');
                Image1.ImageUrl = "../../" + Array2[1];
            }
        }
    }
}
