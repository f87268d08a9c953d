/*
 * Lists all album pages ten at a time, sorted by U_Pagenum descending, and deletes them singly or
 * in bulk. Page_Load applies a "menu=del" delete from the query string before reading the table,
 * so the deleted row is already missing from the list it binds. Page_list works out the current
 * page from the posted drop-down or the query string. It then binds the repeater and builds the
 * first, previous, next and last links. GetClass and GetPClass turn stored class and product ids
 * into names.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.DALFactory;

public partial class manage_Flex_FlexItemManage :CustomerPageAction
{
    protected EvreTix.BLL.B_MuPage pll=new EvreTix.BLL.B_MuPage();
    protected EvreTix.BLL.B_MuClass cll=new EvreTix.BLL.B_MuClass();
    protected EvreTix.BLL.B_MuProduct ppll=new EvreTix.BLL.B_MuProduct();
    protected void Page_Load(object sender, EventArgs e)
    {
        function.AccessRulo();
        B_Admin adminBll = new B_Admin();
        adminBll.CheckIsLogin();
        int ID = DataConverter.CLng(Request.QueryString["id"]);
        if (Request.QueryString["menu"] == "del")
        {
            pll.GetDelete(ID);
        }
        DataTable dt = pll.Select_All();
        Page_list(dt, "U_Pagenum desc");
    }
    //分页程序
    public void Page_list(DataTable Cll, string order)
    {
        int Currentpage;
        int GotoPage = 0;
        if (Request.Form["DropDownList1"] != null)
        {
            // A posted drop-down choice takes precedence. Otherwise the query value is used, and
            // Convert.ToInt32 turns a missing value into 0.
            GotoPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            GotoPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }

        Currentpage = GotoPage;
        // Page 0 or less becomes page 1, which is why the first-page link can pass Currentpage=0.
        if (Currentpage <= 0)
        {
            Currentpage = 1;
        }
        PagedDataSource pds = new PagedDataSource();
        Cll.DefaultView.Sort = order;
        pds.DataSource = Cll.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 10;
        pds.CurrentPageIndex = Currentpage - 1;
        Repeater1.DataSource = pds;
        Repeater1.DataBind();
        Allnum.Text = Cll.DefaultView.Count.ToString();
        int pagess = pds.PageCount;
        int Uppagess = Currentpage - 1;
        int Downpagess = Currentpage + 1;
        int endpage = pagess;
        // With 25 rows there are 3 pages. On page 3 the next link stays at 3 and is disabled; on
        // page 1 the link held in Nextpage, which is the previous-page link, is clamped to 0 and
        // disabled.
        if (pagess <= Currentpage)
        {
            Downpagess = pagess;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (Uppagess <= 0)
        {
            Uppagess = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        Toppage.Text = "<a href=?Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + Uppagess.ToString() + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + Downpagess.ToString() + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + endpage.ToString() + ">尾页</a>";
        Nowpage.Text = Currentpage.ToString();
       
        PageSize.Text = pagess.ToString();
        this.pagess.Text = pds.PageSize.ToString();
        
        int I;
        if (!Page.IsPostBack)
        {
            // The drop-down is filled only on the first request. On postback its items come back
            // from view state, so they are not added twice.
            for (I = 1; I <= pagess; I++)
            {
                DropDownList1.Items.Add(I.ToString());
            }
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string ids = Request.Form["Item"];
        if (!string.IsNullOrEmpty(ids))
        {
            // The posted ids are comma-separated checkbox values, and each one is deleted by its
            // own call.
            string[] arr = ids.Split(',');
            foreach (string s in arr)
            {
                int ID = DataConverter.CLng(s);
                pll.GetDelete(ID);

            }
            // The click handler runs after Page_Load has already bound the list. The redirect
            // reloads the page so the deleted rows are gone from the view.
            Response.Redirect("FlexItemManage.aspx");

        }
    }
    protected string GetClass(object Mu_Class)
    {
        int Cl_ID = DataConverter.CLng(Mu_Class);
        return cll.GetSelect(Cl_ID).cl_Name;
    }
    protected string GetPClass(object Mu_PClass)
    {
        int p_ID = DataConverter.CLng(Mu_PClass);
        return ppll.GetSelect(p_ID).p_Name;
    }
}
